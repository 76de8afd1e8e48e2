/*
 * Validates numeric input from plain strings or WPF text boxes. Each method trims the text, turns
 * a comma into a point and parses with the invariant culture. On failure it returns false after a
 * message box titled Global.HINWEIS; tryDouble(string, out double) is the one exception and fails
 * without any message. The TextBox overloads also give focus back to the box so the user can
 * correct it. Callers should use the out value only when true is returned, since on failure it
 * holds whatever TryParse left there.
 */
using System.Globalization;
using System.Windows.Controls;


namespace IDW
{
    public class Check
    {
        
        /// <summary>
        /// mit message auf Fehler hinweisen
        /// </summary>
        /// <param name="text"></param>
        /// <param name="deci"></param>
        /// <returns></returns>
        public static bool tryDecimal(string text, out decimal deci)
        {
            // TryParse leaves deci 0 on failure.
            if (!decimal.TryParse(text.Trim().Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out deci))
            {
                // This branch is reached for blank text, letters, an exponent or a leading minus,
                // because AllowDecimalPoint alone permits no sign. After the comma swap, "1.234,5"
                // becomes "1.234.5" and also fails here.
                Basis.ErrorMsg("Fehlerhafte Eingabe" + Global.crlf + text, Global.HINWEIS);
                return false;
            }
            if (deci < 0.0M)
            {
                Basis.ErrorMsg("Bitte geben Sie einen positiven Wert ein" + Global.crlf + text, Global.HINWEIS);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses the same way as tryDecimal but adds AllowLeadingSign, so "-3,5" yields -3.5, and
        /// no lower bound is checked.
        /// </summary>
        public static bool tryDecimalPosNeg(string text, out decimal deci)
        {
            if (!decimal.TryParse(text.Trim().Replace(',', '.'), NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out deci))
            {
                Basis.ErrorMsg("Fehlerhafte Eingabe" + Global.crlf + text, Global.HINWEIS);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Unlike the string overload, the parse-failure message is the error text passed in by the
        /// caller, while the negative-value message appends the box contents.
        /// </summary>
        public static bool tryDecimal(string error, TextBox tItem, out decimal deci)
        {
            if (!decimal.TryParse(tItem.Text.Trim().Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out deci))
            {
                Basis.ErrorMsg(error, Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            if (deci < 0.0M)
            {
                Basis.ErrorMsg("Bitte geben Sie einen positiven Wert ein" + Global.crlf + tItem.Text, Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            return true;
        }

        public static bool tryDecimalPosNeg(string error, TextBox tItem, out decimal deci)
        {
            if (!decimal.TryParse(tItem.Text.Trim().Replace(',', '.'), NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out deci))
            {
                Basis.ErrorMsg(error, Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns false for unparsable or negative text without showing any message, so the caller
        /// decides how to react.
        /// </summary>
        public static bool tryDouble(string value, out double dValue)
        {
            if (!double.TryParse(value.Trim().Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dValue))
            {
                return false;
            }
            if (dValue < 0.0)
            {
                return false;
            }
            return true;
        }

        public static bool tryDouble(string error, TextBox tItem, out double dValue)
        {
            if (!double.TryParse(tItem.Text.Trim().Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dValue))
            {
                Basis.ErrorMsg(error, Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            if (dValue < 0.0)
            {
                Basis.ErrorMsg("Bitte geben Sie einen posiviten Wert ein" + Global.crlf + tItem.Text, Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            return true;
        }

        public static bool tryInt(string error, TextBox tItem, out int iValue)
        {
            // int.TryParse here uses the current culture and integer style. A leading sign is
            // therefore accepted and "-4" reaches the negative check, while a decimal point, a
            // comma or a value beyond the Int32 range fails.
            if (!int.TryParse(tItem.Text.Trim(), out iValue))
            {
                Basis.ErrorMsg(error, Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            if (iValue < 0)
            {
                Basis.ErrorMsg("Bitte geben Sie einen posiviten Wert ein" + Global.crlf + tItem.Text, Global.HINWEIS);
                tItem.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts 0 without a range check. Any other year must lie from baujahrMin to the current
        /// year inclusive, so 1059 or next year is rejected with the same message as unparsable
        /// text.
        /// </summary>
        public static bool tryBaujahr(TextBox tBaujahr, out int baujahr)
        {
            int baujahrMin = 1060;
            int baujahrMax = System.DateTime.Now.Year;
            if (!int.TryParse(tBaujahr.Text.Trim(), out baujahr))
            {
                Basis.ErrorMsg("Das Baujahr muss entweder 0 sein, oder in den Grenzen " + baujahrMin + " bis " + baujahrMax, Global.HINWEIS);
                tBaujahr.Focus();
                return false;
            }
            if (baujahr != 0)
            {
                if (baujahr < baujahrMin || baujahr > baujahrMax)
                {
                    Basis.ErrorMsg("Das Baujahr muss entweder 0 sein, oder in den Grenzen " + baujahrMin + " bis " + baujahrMax, Global.HINWEIS);
                    tBaujahr.Focus();
                    return false;
                }
            }
            return true;
        }
    }
}
