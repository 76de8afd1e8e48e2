/*
 * Keeps display settings as static values mirrored under the current user's registry key C_REG_ADR
 * through Basis.ReadRegInt and Basis.WriteRegInt. The settings are font sizes, marker sizes, grid
 * colours and how many of those colours are used. The static constructor loads them once, before
 * the first member is used. Each setter writes straight through to the registry, so a change
 * survives restarts. Missing or non-positive stored values leave the field defaults in place.
 */
using System.Windows.Media;

namespace IDW
{
    public class IDWregistry
    {
        /// <summary>
        /// This is a relative path below HKEY_CURRENT_USER. ReadRegInt opens it there and
        /// WriteRegInt creates it if it is absent, so no setup step is needed.
        /// </summary>
        public static string C_REG_ADR = @"SOFTWARE\Soltanix\IDW";
        /// <summary>
        /// Size of the gridColors array and the upper bound for Maxgridcolors.
        /// </summary>
        public const int MAXGRIDCOLORS = 10;
        /// <summary>
        /// Always ten slots, all loaded from the registry; maxgridcolors says how many of them the
        /// grid uses.
        /// </summary>
        private static SolidColorBrush[] gridColors = new SolidColorBrush[MAXGRIDCOLORS];
        /// <summary>
        /// Defaults used when the registry holds no positive value; the field initialisers run
        /// before the static constructor can override them.
        /// </summary>
        private static int markersize = 5;
        private static int gridmarkersize = 5;
        private static int maxgridcolors = 5;
        private static int headerFont = 18;
        private static int normalFont = 16;
        private static int graphicFont = 12;

        /// <summary>
        /// Checks against all ten slots rather than maxgridcolors, so index 7 is valid even when
        /// only five colours are in use. An out-of-range index shows an error and returns null,
        /// which callers must handle.
        /// </summary>
        public static SolidColorBrush getGridColors(int i)
        {
            if (i < 0 || i >= gridColors.Length)
            {
                Basis.ErrorMsg("Wrong index in  method gridColors" + Global.crlf + "index: " + i, Global.ERROR);
                return null;

            }
            return gridColors[i];
        }

        public static void setGridColors(int i, SolidColorBrush brush)
        {
            if (i < 0 || i >= gridColors.Length)
            {
                Basis.ErrorMsg("Wrong index in  method setGridColors" + Global.crlf + "index: " + i, Global.ERROR);
                return;
            }
            // Only red, green and blue are stored, each as a DWORD. The brush kept in memory is
            // rebuilt fully opaque, so any alpha in the passed brush is dropped. The array slot is
            // updated whatever WriteRegInt returns.
            Basis.WriteRegInt(C_REG_ADR, "gridcolorred" + i, brush.Color.R);
            Basis.WriteRegInt(C_REG_ADR, "gridcolorgreen" + i, brush.Color.G);
            Basis.WriteRegInt(C_REG_ADR, "gridcolorblue" + i, brush.Color.B);

            gridColors[i] = new SolidColorBrush(Color.FromArgb(255, brush.Color.R, brush.Color.G, brush.Color.B));

        }

        /// <summary>
        /// ReadRegInt returns 0 both for a missing value and after a read error, so 0 counts as
        /// "not stored" throughout.
        /// </summary>
        static IDWregistry()
        {
            int value = Basis.ReadRegInt(C_REG_ADR, "headerfontsize");
            if(value > 0) headerFont = value;
            value = Basis.ReadRegInt(C_REG_ADR, "normalfontsize");
            if(value > 0)normalFont = value;
            value = Basis.ReadRegInt(C_REG_ADR, "graphicfontsize");
            if(value > 0)graphicFont = value;
            value = Basis.ReadRegInt(C_REG_ADR, "markersize");
            if (value > 0) markersize = value;
            value = Basis.ReadRegInt(C_REG_ADR, "gridmarkersize");
            if (value > 0) gridmarkersize = value;
            // The maxgridcolors value decides between loading and first-time setup. Once it is
            // stored, all ten colour slots are read, and any missing colour component reads as 0.
            value = Basis.ReadRegInt(C_REG_ADR, "maxgridcolors");
            if (value > 0)
            {
                // A count above MAXGRIDCOLORS, stored before the setter refused it, is cut to the
                // slots there are.
                maxgridcolors = System.Math.Min(value, MAXGRIDCOLORS);
                // Later starts read every slot that the first start or setGridColors stored.
                // Casting to byte keeps only the low 8 bits, e.g. 300 becomes 44.
                for (int i = 0; i < MAXGRIDCOLORS; i++)
                {
                    byte subred = (byte)Basis.ReadRegInt(C_REG_ADR, "gridcolorred" + i);
                    byte subgreen = (byte)Basis.ReadRegInt(C_REG_ADR, "gridcolorgreen" + i);
                    byte subblue = (byte)Basis.ReadRegInt(C_REG_ADR, "gridcolorblue" + i);
                    gridColors[i] = new SolidColorBrush(Color.FromArgb(255, subred, subgreen, subblue));

                }
            }
            else
            {
                // First start: store the default colours and count so the next start loads them
                // from the registry.
                setGridColors(0, new SolidColorBrush(Color.FromArgb(255, 218, 252, 254)));
                setGridColors(1, new SolidColorBrush(Color.FromArgb(255, 143, 247, 252)));
                setGridColors(2, new SolidColorBrush(Color.FromArgb(255, 29, 239, 250)));
                setGridColors(3, new SolidColorBrush(Color.FromArgb(255, 92, 113, 252)));
                setGridColors(4, new SolidColorBrush(Color.FromArgb(255, 4, 32, 227)));
                setGridColors(5, new SolidColorBrush(Color.FromArgb(255, 254, 218, 252)));
                setGridColors(6, new SolidColorBrush(Color.FromArgb(255, 252, 143, 247)));
                setGridColors(7, new SolidColorBrush(Color.FromArgb(255, 250, 29, 239)));
                setGridColors(8, new SolidColorBrush(Color.FromArgb(255, 252, 92, 113)));
                setGridColors(9, new SolidColorBrush(Color.FromArgb(255, 227, 4, 32)));
                // Written last, after all ten colours, since its presence is what makes the next
                // start load the colours instead of writing defaults.
                maxgridcolors = 5;
                Basis.WriteRegInt(C_REG_ADR, "maxgridcolors", maxgridcolors);
            }
           
        }

        /// <summary>
        /// Non-positive values are ignored without any message; the same rule holds for the other
        /// size and font properties.
        /// </summary>
        public static int Markersize
        {
            get { return markersize; }
            set
            {
                if (value > 0)
                {
                    markersize = value;
                    Basis.WriteRegInt(C_REG_ADR, "markersize", markersize);

                }
            }
        }

        public static int Gridmarkersize
        {

            get { return gridmarkersize; }
            set
            {
                if (value > 0)
                {
                    gridmarkersize = value;
                    Basis.WriteRegInt(C_REG_ADR, "gridmarkersize", gridmarkersize);
                }
            }
        }

        public static int Maxgridcolors
        {

            get { return maxgridcolors; }
            set
            {
                // Only 1 to MAXGRIDCOLORS colours exist; other values are ignored.
                if (value > 0 && value <= MAXGRIDCOLORS)
                {
                    maxgridcolors = value;
                    Basis.WriteRegInt(C_REG_ADR, "maxgridcolors", maxgridcolors);
                }
            }
        }

        public static int HeaderFont
        {

            get { return headerFont; }
            set
            {
                if (value > 0)
                {
                    headerFont = value;
                    Basis.WriteRegInt(C_REG_ADR, "headerfontsize", headerFont);
                }
            }
        }

        public static int NormalFont
        {

            get { return normalFont; }
            set
            {
                if (value > 0)
                {
                    normalFont = value;
                    Basis.WriteRegInt(C_REG_ADR, "normalfontsize", normalFont);
                }
            }
        }

        public static int GraphicFont
        {

            get { return graphicFont; }
            set
            {
                if (value > 0)
                {
                    graphicFont = value;
                    Basis.WriteRegInt(C_REG_ADR, "graphicfontsize", graphicFont);
                }
            }
        }
    }
}
