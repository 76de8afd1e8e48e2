using System;
using Microsoft.Win32;
using System.IO;
using System.Linq;
using System.Windows;
using System.Management;
using System.Windows.Controls;

namespace IDW
{
    /// <summary>
    /// Static helpers shared by the dialogs: window placement stored per user, date strings,
    /// message boxes, path splitting, registry access under HKEY_CURRENT_USER and number input
    /// checks.
    /// </summary>
    public class Basis
    {

        /**
         * Stellt die Position, Höhe und Breite eines Sub-Windows in Abhängigkeit
         * yon der Grösse des Bildschirms ein
         *  
         * @param dialog
         * @param regadr
         * @param title
         */
        public static void setWindowPositionFromRegistry(Window dialog, string regadr, string title)
        {

            // aus Registry holen
            int top = Basis.ReadRegInt(regadr, title + "_Top1");
            // Each value read falls back to 0 when the key or value is missing or cannot be
            // parsed, so a first start always fails the plausibility test below.
            int left = Basis.ReadRegInt(regadr, title + "_Left1");
            int width = Basis.ReadRegInt(regadr, title + "_Width1");
            int height = Basis.ReadRegInt(regadr, title + "_Height1");

            // The test below works on the virtual screen, which spans all monitors.
            int displayleft = (int)SystemParameters.VirtualScreenLeft;
            int displaywidth = (int)SystemParameters.VirtualScreenWidth;
            int displayheight = (int)SystemParameters.VirtualScreenHeight;

            // wenn Daten aus Registry plausibel sind
            if (top > 0 && (top - (height >> 1)) <= displayheight && (left >= displayleft && left <= (displayleft + displaywidth)) && width > 50)
            {
                dialog.Top = top;
                dialog.Left = left;
                dialog.Width = width;
                dialog.Height = height;
            }
            else
            {
                // On the fallback path only the position is set; width and height keep the values
                // the dialog already had.
                dialog.Top = 100;
                dialog.Left = 20;
            }
        }

        /**
         * Stellt die Position, Höhe und Breite eines Sub-Windows in Abhängigkeit
         * yon der Grösse des Bildschirms ein
         *  
         * @param dialog
         * @param regadr
         * @param title
         **/
        public static void setWindowPositionFromRegistryWidthHeight(Window dialog,string regadr, string title)
        {

            // aus Registry holen
            int width = Basis.ReadRegInt(regadr, title + "_Width1");
            int height = Basis.ReadRegInt(regadr, title + "_Height1");

            // wenn Daten aus Registry plausibel sind
            if (width > 50)
            {
                dialog.Width = width;
                dialog.Height = height;
            }
            else
            {
                // Top and Left are changed only when no usable width was stored, so a restored
                // size keeps the dialog's own position.
                dialog.Top = 100;
                dialog.Left = 20;
            }
        }

        /// <summary>
        /// Writes the four values read back by the two restore methods; the key suffixes must stay
        /// the same on both sides. The double coordinates are cut to int, so fractions are lost.
        /// </summary>
        public static void writeWindowPosition2Registry(Window dialog,string regadr, string title)
        {

            Basis.WriteRegInt(regadr, title + "_Top1", (int)dialog.Top);
            Basis.WriteRegInt(regadr, title + "_Left1", (int)dialog.Left);
            Basis.WriteRegInt(regadr, title + "_Width1", (int)dialog.Width);
            Basis.WriteRegInt(regadr, title + "_Height1", (int)dialog.Height);
        }

        /**
         * Aktuelles Datum holen
         * 
         * @param form
         * @return
         */
        public static int NowDay()
        {
            return DateTime.Now.Day;
        }

        public static int NowMonth()
        {
            return DateTime.Now.Month;
        }

        public static int NowYear()
        {
            return DateTime.Now.Year;
        }

        /**
         * Aktuelles Datum im Format TT.MM.JJJJ holen
         * 
         * @param form
         * @return
         */
        public static string NowDate()
        {
            // Day and month are padded to two digits, e.g. 5 March 2024 gives "05.03.2024".
            // DateTime.Now is read three times, so a call across midnight can mix two dates.
            return DateTime.Now.Day.ToString("00") + "." + DateTime.Now.Month.ToString("00") + "." + DateTime.Now.Year;
        }

        public static string getDatumBackup()
        {
            // Year-month-day order with padding makes the strings sort by date, e.g. "2024-03-05".
            return DateTime.Now.Year + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00");

        }

        public static string getTimeBackup()
        {
            // Hours and minutes only, with "-" rather than ":" so the text can appear in a file
            // name, e.g. "09-07".
            return DateTime.Now.Hour.ToString("00") + "-" + DateTime.Now.Minute.ToString("00");

        }

        /// <summary>
        /// Turns German umlauts, ß and angle brackets into numeric character references; null gives
        /// an empty string. "&amp;" is not replaced, so an existing reference is passed through
        /// unchanged.
        /// </summary>
        public static string UML(string input)
        {
            if (input != null)
                return input
                .Replace("ä", "&#228;")
                .Replace("Ä", "&#196;")
                .Replace("ö", "&#246;")
                .Replace("Ö", "&#214;")
                .Replace("ü", "&#252;")
                .Replace("Ü", "&#220;")
                .Replace("ß", "&#223;")
                .Replace(">", "&#62;")
                .Replace("<", "&#60;");

            else
                return "";
        }

        /**
         * Verzeichnis des Programms holen
         * 
         * @param form
         * @return
         */

        public static string getProgPath()
        {
            string progPath;
            string[] args = Environment.GetCommandLineArgs();

            // The first command line argument is the program path; everything after its last
            // backslash is cut off. With no backslash, pos is -1 and the result becomes just "\".
            progPath = args[0];
            int pos;
            pos = progPath.LastIndexOf("\\");
            progPath = progPath.Substring(0, pos + 1);
            if (!(progPath.EndsWith("\\")))
            {
                progPath = progPath + "\\";
            }

            return progPath;
        }

        /**
         * Meldungsfenster anzeigen, es können die Buttons ja, nein, Abbrechen und die passenden Fragefigur gewählt werden
         * 
         * @param form
         *            Bezugsfenster
         * @param msgTitle
         *            Fenstertitel
         * @param msgStr
         *            	Meldungstext
         * @return	Rückgabe Button
         */
        public static MessageBoxResult readYesNoCancel(string message, string title)
        {

            // Returns which of Yes, No or Cancel was pressed; closing the box can also return
            // Cancel.
            return MessageBox.Show(message, title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
        }

        public static bool readYesNo(string message, string title)
        {

            // Any answer other than Yes, including closing the box, counts as false.
            return MessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        /**
         * Meldungsfenster anzeigen mit OK Button und der passenden Fragefigur
         * 
         * @param text
         *            anzuzeigender Text
         */
        public static void Message(string text, string title)
        {
            MessageBox.Show(text, title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /**
         * Meldungsfenster mit OK Button anzeigen, mit Warnfigur
         * 
         * @param text
         *            anzuzeigender Text
         * @param title
         *            Titel des Meldungsfensters
         */
        public static void ErrorMsg(string text, string title)
        {
            MessageBox.Show(text, title, MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        /**
         * Versuchen, einen Pfad, der nicht existiert neu anzulegen
         * 
         * @param path
         *            Pfad
         * @return true, wenn der Path bereits existiert, oder neu angelegt werden
         *         konnte; false, wenn der Pfad nicht angelegt werden konnte
         */
        public static bool createPath(string path)
        {
            // CreateDirectory succeeds when the folder already exists, so true means the folder is
            // there afterwards. Every exception, including an invalid path, turns into false.
            try
            {
                Directory.CreateDirectory(path);
                return true;

            }
            catch 
            {
                return false;
            }
            

        }

        /// <summary>
        /// Strips every character in the list, leaving no replacement, e.g. "a:b/c" becomes "abc".
        /// A null input throws.
        /// </summary>
        public static string DeleteBadFilenameChars(string input)
        {
            return input.
                Replace(";", "").
                Replace(":", "").
                Replace(",", "").
                Replace("=", "").
                Replace("+", "").
                Replace("<", "").
                Replace(">", "").
                Replace("|", "").
                Replace("\"", "").
                Replace("/", "").
                Replace("\\", "").
                Replace("[", "").
                Replace("]", "").
                Replace("{", "").
                Replace("}", "").
                Replace("*", "").
                Replace("?", "");

        }

        /**
         * filename überprüfen, Doppelpunkt ist illegal, wenn z.B. Dateiname für sqlite übergeben wird
         * 
         * @param filename
         * @return
         */
        public static bool CheckFilename(string filename)
        {
            // An empty name is rejected. Unlike DeleteBadFilenameChars, ; , = + [ ] { } are
            // allowed here.
            if (filename.Length == 0) return false;
            bool result = true;

            // The loop runs to the end even after a bad character has been found; the result can
            // only go from true to false.
            for (int i = 0; i < filename.Length; i++)
            {
                switch (filename.Substring(i, 1))
                {
                    case "\\":
                        result = false;
                        break;

                    case "/":
                        result = false;
                        break;

                    case ":":
                        result = false;
                        break;

                    case "?":
                        result = false;
                        break;

                    case "*":
                        result = false;
                        break;

                    case "\"":
                        result = false;
                        break;

                    case "<":
                        result = false;
                        break;

                    case ">":
                        result = false;
                        break;

                    case "|":
                        result = false;
                        break;
                }
            }


            return result;
        }

        /**
         * Revurnt pathFile = path + "\\" + file
         * 
         * @param pathFile	Rückgabe, enthält den Pfad
         * @param path		Rückgabe, enthält den Dateinamen
         * @param file		in, enthält Pfad+Dateiname
         */

        public static void splitFilename(string pathFilename, out string path, out string filename)
        {
            // The path part keeps its trailing backslash, so path + filename gives the input
            // again. Only "\" counts as a separator, not "/".
            int pos = pathFilename.LastIndexOf("\\");

            if (pos >= 0)
            {
                path = pathFilename.Substring(0, pos + 1);
                filename = pathFilename.Substring(pos + 1);
            }
            else
            {
                filename = pathFilename;
                path = "";
            }
        }

        /**
         * pos ist der Rückgabewert
         * alle nachfolgenden Parameter sind Rückgabewerte
         * 
         * s = in (complete path + title)
         * r1= in+out path = Pfad + "\\"
         * r2 = in title
         * 
         * @param sPathFilename
         * @param path
         * @param name
         */

        public static void splitFilename(string sPathFilename, out string path, out string name, out string ext)
        {

            string s = sPathFilename;
            // The path is split off first, so a dot inside a folder name is never taken as the
            // extension.
            int pos = s.LastIndexOf('\\');

            if (pos >= 0)
            {
                path = s.Substring(0, pos + 1);
                s = s.Substring(pos + 1);
            }
            else
                path = "";

            // The extension keeps its dot and starts at the last one, e.g. "a.tar.gz" gives name
            // "a.tar" and ext ".gz". A name starting with a dot gives an empty name.
            pos = s.LastIndexOf('.');
            if (pos >= 0)
            {
                name = s.Substring(0, pos);
                ext = s.Substring(pos);
            }
            else
            {
                name = s;
                ext = "";
            }
        }

        /**
         * Verzeichnisname Header: wenn Verzeichnis-Tiefe max. zwei ist mit drei Zeichen Laufwerk, dann Verzeichnisname komplett,  
         * ansonsten Laufwerk, 3 Punkte und letztes Verzeichnis 
         * Verzeichnis-Tiefe (Ebenen): 1, wenn das Verzeichnis mit "\" endet, dann ist die Verzeichnis-Tiefe 1
         * Verzeichnis-Tiefe (Ebenen): 2, wenn nach einem "\" noch Zeichen kommen, dann ist die Verzeichnis-Tiefe 2
         * Mit mindestens drei weiteren Zeichen in der ersten Ebene ergibt sich dann die Verzeichnis-Tiefe 3
         * 
         * @param path
         * @return
         */

        public static string HeaderFolder(string path)
        {
            // Three characters or fewer, e.g. "C:\", is returned as is; this also keeps the
            // Substring(0, 3) below in range.
            if (path.Length <= 3) return path;

            // wenn Ordnerpfad das letzte Zeichen ein "\" hat, dann weg damit
            if (path.EndsWith("\\")) path = path.Substring(0, path.Length - 1);

            // letzten Ordnernamen ermitteln
            int pos = path.LastIndexOf("\\");
            if (pos >= 0)
            {
                // wenn Ordnertiefe max. 2  
                char[] delim = { '\\' };
                // Up to two parts after the split, e.g. "C:\Daten", the whole path is shown.
                if (path.Split(delim).Length <= 2) return path;

                // wenn Ordnertiefe größer als 2
                return path.Substring(0, 3) + "..." + path.Substring(pos + 1);
            }
            return path;
        }

        public static string getLastFolder(string path)
        {
            // wenn Gesamtlänge des kompletten Pfades kürzer als
            // 3 Zeichen ist (d.h. es ist nur das Laufwerk ohne Unterpfade 
            // angegeben), dann 
            // unverändert zurückgeben
            if (path.Length <= 3) return path;

            // wenn als letztes Zeichen "\" ist, dann weg damit
            if (path.EndsWith("\\")) path = path.Substring(0, path.Length - 1);

            // letzten Ordnernamen ermitteln
            int pos = path.LastIndexOf("\\");
            if (pos >= 0)
            {
                return path.Substring(pos + 1);
            }
            return path;
        }

        /**
         * getPath extrahiert aus pathFilename den Pfad inklusive letztem "\"
         * 
         * @param pathFilename
         * @return
         */
        public static string getPath(string filename)
        {
            // Same path rule as splitFilename: the result ends with "\", or is empty when there is
            // no backslash.
            int pos = filename.LastIndexOf("\\");
            if (pos >= 0)
            {
                return filename.Substring(0, pos + 1);
            }
            else
                return "";
        }

        public static string getFilename(string sPathFilename)
        {

            int pos = sPathFilename.LastIndexOf('\\');

            if (pos >= 0)
                return sPathFilename.Substring(pos + 1);
            else
                return sPathFilename;
        }

        public static string changeExtension(string filename, string extension)
        {
            // Path.ChangeExtension swaps only the part after the last dot; a null extension
            // removes it.
            return Path.ChangeExtension(filename, extension);

        }

        /**
         * Werte aus Registry holen
         * 		
         * @param KeyName: HIER NUR BIS REGION.
         * @param value
         */

        public static string ReadRegString(string root, string KeyName)
        {

            try
            {
                string rueck;
                // Values live under HKEY_CURRENT_USER, so every setting is stored per Windows
                // user.
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(root);

                // if key is null then no entries yet for this registry
                if (rk == null)
                {
                    // A missing key or value gives "", so callers cannot tell it apart from a
                    // stored empty string.
                    return "";
                }
                // otherwise, get values from key
                if (rk.GetValue(KeyName) == null)
                {
                    rueck = "";
                }
                else
                {
                    // you can get and display the value
                    rueck = rk.GetValue(KeyName).ToString();
                }
                rk.Close();
                return rueck;
            }
            catch (Exception er)
            {
                // Any failure is shown in a message box and "" is returned, so reading never
                // throws to the caller.
                Basis.ErrorMsg(er.ToString(), "Writing registry " + KeyName.ToUpper());
                return "";
            }
        }

        public static long ReadRegLong(string root, string KeyName)
        {

            try
            {
                long rueck;
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(root);

                // if key is null then no entries yet for this registry
                if (rk == null)
                {
                    return 0;
                }
                // otherwise, get values from key
                if (rk.GetValue(KeyName) == null)
                {
                    rueck = 0;
                }
                else
                {
                    // you can get and display the value
                    rueck = (long)Convert.ToUInt64(rk.GetValue(KeyName).ToString());
                }
                rk.Close();
                return rueck;
            }
            catch (Exception er)
            {

                Basis.ErrorMsg(er.ToString(), "Reading registry long" + KeyName.ToUpper());
                return 0;
            }
        }

        public static int ReadRegInt(string root, string KeyName)
        {

            try
            {
                int rueck;
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(root);

                // if key is null then no entries yet for this registry
                if (rk == null)
                {
                    return 0;
                }
                // otherwise, get values from key
                if (rk.GetValue(KeyName) == null)
                {
                    rueck = 0;
                }
                else
                {
                    // you can get and display the value
                    rueck = Convert.ToInt32(rk.GetValue(KeyName).ToString());
                }
                rk.Close();
                return rueck;
            }
            catch (Exception er)
            {

                Basis.ErrorMsg(er.ToString(), "Reading registry int" + KeyName.ToUpper());
                return 0;
            }
        }

        public static ulong ReadRegULong(string root, string KeyName)
        {

            ulong rueck = 0;
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(root);

                // if key is null then no entries yet for this registry
                if (rk == null)
                {
                    return 0;
                }
                // otherwise, get values from key
                if (rk.GetValue(KeyName) == null)
                {
                    rueck = 0;
                }
                else
                {
                    // you can get and display the value
                    rueck = Convert.ToUInt64(rk.GetValue(KeyName).ToString());
                }
                rk.Close();
                return rueck;
            }
            catch (Exception er)
            {

                Basis.ErrorMsg(er.ToString(), "Reading registry double" + KeyName.ToUpper());
                return 0;
            }
        }

        public static double ReadRegDouble(string root, string KeyName)
        {

            double rueck = 0;
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(root);

                // if key is null then no entries yet for this registry
                if (rk == null)
                {
                    return 0;
                }
                // otherwise, get values from key
                if (rk.GetValue(KeyName) == null)
                {
                    rueck = 0;
                }
                else
                {
                    // you can get and display the value
                    rueck = Convert.ToDouble(rk.GetValue(KeyName).ToString());
                }
                rk.Close();
                return rueck;
            }
            catch (Exception er)
            {

                Basis.ErrorMsg(er.ToString(), "Reading registry double" + KeyName.ToUpper());
                return 0;
            }
        }

        public static bool ReadRegBool(string root, string KeyName)
        {


            try
            {
                bool rueck;
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(root);

                // if key is null then no entries yet for this registry
                if (rk == null)
                {
                    return false;
                }
                // otherwise, get values from key
                if (rk.GetValue(KeyName) == null)
                {
                    rueck = false;
                }
                else
                {
                    // you can get and display the value
                    rueck = (int)rk.GetValue(KeyName) == 1;
                }
                rk.Close();
                return rueck;
            }
            catch (Exception er)
            {

                Basis.ErrorMsg(er.ToString(), "Reading registry bool" + KeyName.ToUpper());
                return false;
            }
        }


        /*
         * Somit, to send values from managed code to the registry, you would use the DWORD data type which can hold 
         * approximately 4.29 billion unique values. However because .NET Framework uses signed Int32 values, larger 
         * values are converted to negative numbers. In other words, you cannot send values from managed code into a DWORD key 
         * whose data range is greater than an Int32 unless you convert it to a hexadecimal string.
         * So DWORD can store an unsigned integer, which is in the range 0 to 4,294,967,295 = 2^32 −1), and REG_SZ can store a string value.
         *
         * REG_SZ: respresents all strings
         * DWORD: respresents all unsigned int bytes (unsigned Int32)
         *
         * The code used for writing Operation values in registry
         * 
         * @param KeyName
         * @param Value
         */
        public static bool WriteRegString(string root, string KeyName, string Value)
        {

            try
            {
                // CreateSubKey opens the key or creates it when missing, so writes need no earlier
                // setup.
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(root);
                if (rk == null) return false;
                rk.SetValue(KeyName, Value, RegistryValueKind.String);
                rk.Close();
                return true;

            }
            catch (Exception er)
            {
                Basis.ErrorMsg(er.ToString(), "Writing registry string" + KeyName.ToUpper());
                return false;
            }
        }

        public static bool WriteRegULong(string root, string KeyName, ulong Value)
        {

            try
            {

                RegistryKey rk = Registry.CurrentUser.CreateSubKey(root);
                if (rk == null) return false;
                // The ulong is stored as a DWORD; a value that does not fit in 32 bits makes
                // SetValue throw, which the catch turns into false.
                rk.SetValue(KeyName, Value, RegistryValueKind.DWord);
                rk.Close();
                return true;

            }
            catch (Exception er)
            {

                Basis.ErrorMsg(er.ToString(), "Writing registry long" + KeyName.ToUpper());
                return false;
            }
        }

        public static bool WriteRegInt(string root, string KeyName, int Value)
        {

            try
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(root);
                if (rk == null) return false;
                rk.SetValue(KeyName, Value, RegistryValueKind.DWord);
                rk.Close();
                return true;



            }
            catch (Exception er)
            {

                Basis.ErrorMsg(er.ToString(), "Writing registry int" + KeyName.ToUpper());
                return false;
            }
        }

        public static bool WriteRegDouble(string root, string KeyName, double Value)
        {
            try
            {

                RegistryKey rk = Registry.CurrentUser.CreateSubKey(root);
                if (rk == null) return false;
                // The double is stored as text in the current culture; ReadRegDouble reads it back
                // the same way.
                rk.SetValue(KeyName, Value.ToString(), RegistryValueKind.String);
                rk.Close();
                return true;

            }
            catch (Exception er)
            {

                Basis.ErrorMsg(er.ToString(), "Writing registry double" + KeyName.ToUpper());
                return false;
            }
        }

        public static bool WriteRegBool(string root, string KeyName, bool Value)
        {

            try
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(root);
                if (rk == null) return false;
                // Stored as DWORD 1 or 0, the form ReadRegBool expects.
                if (Value)
                    rk.SetValue(KeyName, 1, RegistryValueKind.DWord);
                else
                    rk.SetValue(KeyName, 0, RegistryValueKind.DWord);
                rk.Close();
                return true;

            }
            catch (Exception er)
            {

                Basis.ErrorMsg(er.ToString(), "Writing registry bool" + KeyName.ToUpper());
                return false;
            }
        }


        public static bool tryDecimal(string error,TextBox tItem, out decimal deci)
        {
            // A comma becomes a dot so both "1,5" and "1.5" parse. Without AllowLeadingSign a
            // minus sign fails to parse, so the negative check below is almost never reached.
            // Thousands separators are rejected.
            if (!decimal.TryParse(tItem.Text.Trim().Replace(',', '.'), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out deci))
            {
                Basis.ErrorMsg(error, Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            if (deci < 0.0M)
            {
                Basis.ErrorMsg("Bitte geben Sie einen positiven Wert ein", Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            return true;

        }

        public static bool tryDecimalPosNeg(string error, TextBox tItem, out decimal deci)
        {
            if (!decimal.TryParse(tItem.Text.Trim().Replace(',', '.'), System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out deci))
            {
                Basis.ErrorMsg(error, Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            return true;
        }

        public static bool tryDouble(string error, TextBox tItem, out double dValue)
        {
            if (!double.TryParse(tItem.Text.Trim().Replace(',', '.'), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out dValue))
            {
                Basis.ErrorMsg(error, Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            if (dValue < 0)
            {
                Basis.ErrorMsg("Bitte geben Sie einen positiven Wert ein", Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            return true;
        }

        public static bool tryInt(string error, TextBox tItem, out int iValue)
        {
            // Parsed with the current culture and default integer style, so a leading minus is
            // accepted and then turned away below.
            if (!int.TryParse(tItem.Text.Trim(), out iValue))
            {
                Basis.ErrorMsg(error, Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            if (iValue < 0)
            {
                Basis.ErrorMsg("Bitte geben Sie einen positiven Wert ein", Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            return true;
        }


    }
}
