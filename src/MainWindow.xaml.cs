/*
 * Lets the user open a shapefile, shows its points in an XYGraphic and computes the IDW grid from
 * the spacing and power typed in. Open hands points to the graphic only when FileShp read the file
 * without an exception and found at least one point. Grid hands values to the graphic only when
 * all three inputs are valid. Every change ends with InvalidateVisual so the graphic redraws. The
 * graphic reports back through the IShowData methods at the end, and the window position is
 * restored on load and saved on closing under the same registry key.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace IDW
{
    /// <summary>
    /// Opens a shapefile, shows its points in an XYGraphic, computes the IDW grid and shows the
    /// coordinates and estimates that the graphic reports.
    /// </summary>
    public partial class MainWindow : Window, IShowData
    {
        private XYGraphic graphic;

        public MainWindow()
        {
            InitializeComponent();
            // The graphic gets this window as its IShowData, so setCoords and setIDW below are how
            // it fills the two text lines.
            graphic = new XYGraphic(this);
            graphicArea.Child = graphic;
            setFonts();
        }

        private void setFonts()
        {
            FontSize = IDWregistry.NormalFont;
            tHeader.FontSize = IDWregistry.HeaderFont;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Basis.setWindowPositionFromRegistry(this, IDWregistry.C_REG_ADR, "MainWindow");
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Basis.writeWindowPosition2Registry(this, IDWregistry.C_REG_ADR, "MainWindow");
        }

        private void Open_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Shapefile (*.shp)|*.shp";
            // ShowDialog returns a nullable bool, so both cancelling and closing the dialog leave
            // the current display as it is.
            if (dialog.ShowDialog(this) != true) return;

            FileShp file = new FileShp();
            try
            {
                // The using closes the file even when readFile throws, and every exception, such
                // as one from a file shorter than its header says, is reported while the previous
                // points stay shown.
                using (BinaryReader reader = new BinaryReader(File.OpenRead(dialog.FileName)))
                {
                    file.readFile(reader);
                }
            }
            catch (Exception er)
            {
                Basis.ErrorMsg("Die Datei kann nicht gelesen werden" + Global.crlf + er.Message, Global.HINWEIS);
                return;
            }
            // A file of another shape type, or one holding only null records, reads without error
            // but gives no points, so the header values are shown to let the user see why.
            if (file.points.Count == 0)
            {
                Basis.ErrorMsg("Die Datei enthält keine Punkte mit Messwert" + Global.crlf + file.header.getValues(), Global.HINWEIS);
                return;
            }
            tHeader.Text = Basis.getFilename(dialog.FileName);
            graphic.setList(file.points);
            graphic.InvalidateVisual();
        }

        private void Grid_Click(object sender, RoutedEventArgs e)
        {
            double dx, dy;
            int idwPotenz;
            // Each check returns at its first failure, so the graphic changes only after the two
            // spacings and the power have all been parsed.
            if (!tryGridSpacing("Fehlerhafter Rasterabstand in x", tGridDx, out dx)) return;
            if (!tryGridSpacing("Fehlerhafter Rasterabstand in y", tGridDy, out dy)) return;
            if (!Check.tryInt("Fehlerhafte Potenz", tIdwPotenz, out idwPotenz)) return;

            graphic.setIdwPotenz(idwPotenz);
            graphic.setGridValues(dx, dy);
            graphic.InvalidateVisual();
        }

        /// <summary>
        /// A spacing of 0 passes Check.tryDouble but would never move the grid on, so it is
        /// refused here.
        /// </summary>
        private static bool tryGridSpacing(string error, TextBox tItem, out double spacing)
        {
            if (!Check.tryDouble(error, tItem, out spacing)) return false;
            // The test is "greater than", so negative spacings are refused as well as 0.
            if (spacing > 0) return true;
            Basis.ErrorMsg("Der Rasterabstand muss größer als 0 sein" + Global.crlf + tItem.Text, Global.HINWEIS);
            tItem.Focus();
            return false;
        }

        private void WithValues_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, and the indeterminate state null counts as unchecked.
            graphic.WithValues(cWithValues.IsChecked == true);
            graphic.InvalidateVisual();
        }

        private void Settings_Click(object sender, RoutedEventArgs e)
        {
            SettingsWindow settings = new SettingsWindow();
            settings.Owner = this;
            if (settings.ShowDialog() != true) return;
            // Fonts and grid colours are read again only after OK, because the settings window
            // stores nothing otherwise.
            setFonts();
            graphic.setGridColors();
            graphic.InvalidateVisual();
        }

        public void setCoords(double x, double y)
        {
            // For example, x = 3.14159 is shown as "3.14".
            tCoords.Text = "x: " + x.ToString("0.00") + "   y: " + y.ToString("0.00");
        }

        public void setIDW(double x, double y, double w)
        {
            tIDW.Text = "IDW bei x: " + x.ToString("0.00") + "   y: " + y.ToString("0.00") + "   Wert: " + w.ToString("0.00");
        }
    }
}
