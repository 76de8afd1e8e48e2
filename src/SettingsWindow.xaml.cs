/*
 * Shows the current values kept by IDWregistry in text boxes and writes them back when OK is
 * pressed. OK checks every field in turn and returns at the first bad one, with the focus on that
 * field. Only after all numbers and colours have been parsed does it store anything and set
 * DialogResult, which MainWindow checks before it applies the new values.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace IDW
{
    /// <summary>
    /// Lets the user change the display settings kept by IDWregistry. OK stores them only when all
    /// are valid; Abbrechen changes nothing.
    /// </summary>
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();
            FontSize = IDWregistry.NormalFont;
            tMarkersize.Text = IDWregistry.Markersize.ToString();
            tGridmarkersize.Text = IDWregistry.Gridmarkersize.ToString();
            tMaxgridcolors.Text = IDWregistry.Maxgridcolors.ToString();
            tHeaderFont.Text = IDWregistry.HeaderFont.ToString();
            tNormalFont.Text = IDWregistry.NormalFont.ToString();
            tGraphicFont.Text = IDWregistry.GraphicFont.ToString();
            // The colour box lists all MAXGRIDCOLORS colours, not just the number in use, as
            // "#RRGGBB" separated by spaces; alpha is dropped, so a colour with R 255, G 128 and B
            // 0 appears as "#FF8000".
            string[] colors = new string[IDWregistry.MAXGRIDCOLORS];
            for (int i = 0; i < colors.Length; i++)
            {
                Color color = IDWregistry.getGridColors(i).Color;
                colors[i] = "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
            }
            tGridColors.Text = string.Join(" ", colors);
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            int markersize, gridmarkersize, maxgridcolors, headerFont, normalFont, graphicFont;
            if (!Check.tryInt("Fehlerhafte Markergröße", tMarkersize, out markersize)) return;
            if (!Check.tryInt("Fehlerhafte Markergröße des Rasters", tGridmarkersize, out gridmarkersize)) return;
            if (!Check.tryInt("Fehlerhafte Anzahl der Rasterfarben", tMaxgridcolors, out maxgridcolors)) return;
            // A number of colours above MAXGRIDCOLORS is refused, since no more colours than that
            // are stored.
            if (maxgridcolors > IDWregistry.MAXGRIDCOLORS)
            {
                Basis.ErrorMsg("Es gibt höchstens " + IDWregistry.MAXGRIDCOLORS + " Rasterfarben" + Global.crlf + tMaxgridcolors.Text, Global.HINWEIS);
                tMaxgridcolors.Focus();
                return;
            }
            if (!Check.tryInt("Fehlerhafte Schriftgröße der Überschrift", tHeaderFont, out headerFont)) return;
            if (!Check.tryInt("Fehlerhafte normale Schriftgröße", tNormalFont, out normalFont)) return;
            if (!Check.tryInt("Fehlerhafte Schriftgröße der Grafik", tGraphicFont, out graphicFont)) return;

            // RemoveEmptyEntries makes several spaces in a row count as one separator, and the
            // count must then equal MAXGRIDCOLORS exactly.
            string[] values = tGridColors.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length != IDWregistry.MAXGRIDCOLORS)
            {
                Basis.ErrorMsg("Bitte geben Sie " + IDWregistry.MAXGRIDCOLORS + " Rasterfarben ein" + Global.crlf + tGridColors.Text, Global.HINWEIS);
                tGridColors.Focus();
                return;
            }
            Color[] colors = new Color[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                try
                {
                    // ColorConverter accepts forms such as "#FF8000", "#80FF8000" with alpha or a
                    // named colour such as "Red", and throws on text it cannot parse.
                    colors[i] = (Color)ColorConverter.ConvertFromString(values[i]);
                }
                catch (Exception)
                {
                    Basis.ErrorMsg("Fehlerhafte Rasterfarbe" + Global.crlf + values[i], Global.HINWEIS);
                    tGridColors.Focus();
                    return;
                }
            }

            // Storing starts only here, so a bad field or colour leaves every stored setting
            // unchanged.
            IDWregistry.Markersize = markersize;
            IDWregistry.Gridmarkersize = gridmarkersize;
            IDWregistry.Maxgridcolors = maxgridcolors;
            IDWregistry.HeaderFont = headerFont;
            IDWregistry.NormalFont = normalFont;
            IDWregistry.GraphicFont = graphicFont;
            for (int i = 0; i < colors.Length; i++)
            {
                IDWregistry.setGridColors(i, new SolidColorBrush(colors[i]));
            }
            // Setting DialogResult closes the window and makes ShowDialog return true.
            DialogResult = true;
        }
    }
}
