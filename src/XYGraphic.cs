/*
 * Plots measured points and a grid of inverse distance weighted (IDW) estimates in a WPF control,
 * and reports pointer positions in data coordinates to an IShowData parent. setList stores the
 * measurements and derives rounded axis bounds. setGridValues then fills the grid by calling
 * calcIDW at each node and splits the value range into colour bands. OnRender draws the
 * background, then the coloured grid nodes, then a cross for each measurement. setList has to run
 * before setGridValues, and setIdwPotenz only changes grids and double-click estimates computed
 * after it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace IDW
{
    public class XYGraphic : Control
    {
        /// <summary>
        /// Held by reference as passed to setList; null until then.
        /// </summary>
        private List<WeightedPoint> coords;
        /// <summary>
        /// Grid nodes with their estimates; setGridValues rebuilds it and setList empties it.
        /// </summary>
        private List<WeightedPoint> listegrid = new List<WeightedPoint>();
        /// <summary>
        /// Axis bounds after the rounding in setList, not the raw extremes of the data.
        /// </summary>
        private double xmin;
        private double ymin;
        private double xmax;
        private double ymax;
        /// <summary>
        /// Axis spans that the pixel conversions divide by; they stay zero until setList runs.
        /// </summary>
        private double diffx;
        private double diffy;
        private Pen penBlack = new Pen(Brushes.Black, 1);
        private Pen penBlue = new Pen(Brushes.Blue, 1);
        private IShowData parent;
        private bool withValues;

        /// <summary>
        /// Grid steps; they stay zero until a grid is built, which tells setGridColors whether
        /// there is a grid to recompute.
        /// </summary>
        private double griddx;
        private double griddy;

        private double minw;
        private double maxw;

        private List<Brush> brushGrids = new List<Brush>();
        private List<Pen> penGrids = new List<Pen>();
        /// <summary>
        /// Ascending upper bounds of the colour bands, one per grid colour, indexed like penGrids
        /// and brushGrids.
        /// </summary>
        private List<double> gridIntervalls = new List<double>();


        /// <summary>
        /// Exponent of the distance in the IDW weights; 2 until setIdwPotenz changes it.
        /// </summary>
        private int idwPotenz = 2;

        public XYGraphic(IShowData parent)
        {
            this.parent = parent;
            this.Cursor = Cursors.Cross;
            this.MouseMove += XYGraphic_MouseMove;
            MouseDoubleClick += XYGraphic_MouseDoubleClick;
            // At construction griddx is still 0, so this only fills the pen and brush lists.
            setGridColors();
        }

        private void XYGraphic_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            parent.setCoords(-1, -1);
        }

        private void XYGraphic_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var pos = e.GetPosition(this);
            parent.setCoords(pos.X, pos.Y);

        }




        private void XYGraphic_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Point pos = e.GetPosition(this);

            if (coords == null || coords.Count == 0) return;
            // Maps a pixel to data units; with xmin 200, diffx 400, width 400 and pos.X 100, x is
            // 300. Y is measured from ymax because pixel rows grow downward.
            double x = xmin + pos.X * diffx / this.ActualWidth;
            double y = ymax - pos.Y * diffy / this.ActualHeight;
            parent.setCoords(x, y);
            double w = calcIDW(x, y);
            parent.setIDW(x, y, w);
        }






        /// <summary>
        /// Reloads one pen and one brush per grid colour from IDWregistry and, if a grid exists,
        /// rebuilds it and repaints so the new colours take effect.
        /// </summary>
        public void setGridColors()
        {
            penGrids.Clear();
            brushGrids.Clear();
            for (int i = 0; i < IDWregistry.Maxgridcolors; i++)
            {
                penGrids.Add( new Pen(IDWregistry.getGridColors(i), 1));
                brushGrids.Add(IDWregistry.getGridColors(i));
            }
            if(griddx > 0)
            {
                setGridValues(griddx, griddy);
                this.InvalidateVisual();
            }

        }

        public void setGridValues(double griddx, double griddy)
        {
            // Before setList coords is null, and without measurements there is no grid.
            if (coords == null || coords.Count == 0) return;

            this.griddx = griddx;
            this.griddy = griddy;

            listegrid.Clear();
            WeightedPoint w;

            double x; double y;
            // Nodes run from xmin in steps of griddx while still within xmax; with xmin 200, xmax
            // 600 and a step of 100 there are five columns.
            for (x = xmin; x <= xmax; x += griddx)
                for (y = ymin; y <= ymax; y += griddy)
                {
                    w = new WeightedPoint(x,y,calcIDW(x,y));
                    listegrid.Add(w);
                }

            // Finds the smallest and largest estimate on the grid, which set the span of the
            // colour bands.
            bool first = true;
            foreach (WeightedPoint wert in listegrid)
            {
                if(first)
                {
                    first = false;
                    minw = wert.W;
                    maxw = wert.W;
                }
                else
                    if(wert.W < minw)
                    {
                        minw = wert.W;
                    }
                    else
                        if( wert.W > maxw)
                        {
                            maxw = wert.W;
                        }
            }
            
            // Splits the value range into one band per grid colour. With five colours and values
            // from 10 to 60 the upper bounds are 20, 30, 40, 50, 60.
            double intervall = (maxw - minw) / IDWregistry.Maxgridcolors;
            gridIntervalls.Clear();
            for (int intervallNr = 0; intervallNr < IDWregistry.Maxgridcolors; intervallNr++)
            {
                gridIntervalls.Add(minw + intervall * (intervallNr + 1));
            }
        }


        /// <summary>
        /// Returns the weighted mean of all measured values, each weighted by 1/distance^idwPotenz.
        /// With value 10 at distance 1, value 20 at distance 2 and a power of 2, the weights are 1
        /// and 0.25, giving (10 + 5) / 1.25 = 12.
        /// </summary>
        private double calcIDW(double x, double y)
        {
            double distance = 0;
            double distancePotenz;
            double wert = 0;
            double nenner = 0;
            foreach (WeightedPoint coo in coords)
            {
                double dx = x - coo.X;
                double dy = y - coo.Y;
                distance = Math.Sqrt(dx * dx + dy * dy);
                distancePotenz = 1;
                // Repeated multiplication supports only whole, non-negative powers. A power of 0
                // leaves distancePotenz at 1, so every point weighs the same and the result is the
                // plain mean.
                for (int i = 0; i < idwPotenz; i++) distancePotenz = distancePotenz * distance;
                // The estimate at a measured point is that point's value.
                if (distance == 0) return coo.W;
                if (distance > 0)
                {
                    wert = wert + coo.W / distancePotenz;
                    nenner = nenner + 1 / distancePotenz;
                }
            }
            return wert / nenner;

        }
        /// <summary>
        /// Reports the data coordinate under the pointer on each move; before setList the bounds
        /// and spans are zero, so this reports (0, 0).
        /// </summary>
        private void XYGraphic_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            System.Windows.Point pos = e.GetPosition(this);
            double x = xmin + pos.X * diffx / this.ActualWidth;
            double y = ymax - pos.Y * diffy / this.ActualHeight;
            parent.setCoords(x, y);
        }

        private void XYGraphic_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            System.Windows.Point pos = e.GetPosition(this);

            double x = xmin + pos.X * diffx / this.ActualWidth;
            double y = ymax - pos.Y * diffy / this.ActualHeight;
            parent.setCoords(x, y);
        }


        /// <summary>
        /// Stores the measurements, finds their extremes and widens them to multiples of 100 so
        /// every point lies inside the plotted area.
        /// </summary>
        public void setList(List<WeightedPoint> coords)
        {
            listegrid.Clear();
            this.coords = coords;
            xmin = 0; xmax = 0;
            ymin = 0; ymax = 0;

            bool first = true;

            //Set Max und Min foreach coord
            foreach (WeightedPoint coord in coords)
            {
                if (first)
                {
                    xmin = coord.X;
                    xmax = coord.X;
                    ymin = coord.Y;
                    ymax = coord.Y;
                    first = false;
                }
                else
                {
                    if (coord.X < xmin) xmin = coord.X;
                    if (coord.X > xmax) xmax = coord.X;
                    if (coord.Y < ymin) ymin = coord.Y;
                    if (coord.Y > ymax) ymax = coord.Y;
                }
            }

            //Runden auf 100
            xmin = Math.Floor(xmin / 100) * 100;
            // Truncating division then adding margins: raw values of 250 for the minima and 480
            // for the maxima give xmin 200, ymin 100, xmax 600 and ymax 600.
            ymin = ((int)(ymin / 100) - 1) * 100;
            xmax = ((int)(xmax / 100) + 2) * 100;
            ymax = ((int)(ymax / 100) + 2) * 100;

            // With the example above, diffx is 400 and diffy is 500.
            diffx = xmax - xmin;
            diffy = ymax - ymin;




        }

        /// <summary>
        /// Existing grid values keep the old power until setGridValues runs again.
        /// </summary>
        public void setIdwPotenz(int idwPotenz)
        {
            this.idwPotenz = idwPotenz;
        }

        /// <summary>
        /// Switches the numeric labels beside the measurement crosses; it is read on the next
        /// render.
        /// </summary>
        public void WithValues(bool withValues)
        {
            this.withValues = withValues;
        }

        /// <summary>
        /// Drawing order sets the layering: white background with a black frame, then grid dots,
        /// then the measurement crosses on top.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            System.Windows.Rect rec = new System.Windows.Rect(0, 0, this.ActualWidth, this.ActualHeight);
            dc.DrawRectangle(Brushes.White, penBlack, rec);


            if (listegrid.Count > 0)
            {
                foreach (WeightedPoint w in listegrid)
                {
                    drawGridPoint(dc, w.X, w.Y, w.W);
                }
            }

            if (coords != null)
            {
                foreach (WeightedPoint coo in coords)
                {
                    // Labels show the measured value with one decimal place.
                    drawPoint(dc, coo.X, coo.Y, coo.W.ToString("0.0"));
                }
            }
        }

        /// <summary>
        /// Draws one grid node as a filled circle in the colour of the band its estimate falls
        /// into.
        /// </summary>
        private void drawGridPoint(DrawingContext dc, double x, double y, double w)
        {
            int brushPos = IDWregistry.Maxgridcolors - 1;
            // Takes the first band whose upper bound is at least w. Values above every bound keep
            // the last colour.
            for (int intervallNr = 0; intervallNr < IDWregistry.Maxgridcolors; intervallNr++)
            {
                if (w <= gridIntervalls[intervallNr])
                {
                    brushPos = intervallNr;
                    break;
                }
            }
            // The pen and the brush come from the same band index, so outline and fill match.
            Pen pen = penGrids[brushPos];
            Brush brush = brushGrids[brushPos];

            int pixelX = GOWandleX(x);
            int pixelY = GOWandleY(y);

            dc.DrawEllipse(brush, pen, new System.Windows.Point(pixelX, pixelY), IDWregistry.Gridmarkersize, IDWregistry.Gridmarkersize);

        }


        private void drawPoint(DrawingContext dc, double x, double y, string value)
        {

            int pixelX = GOWandleX(x);
            int pixelY = GOWandleY(y);

            // Draws a blue cross with arms of Markersize pixels centred on the point.
            dc.DrawLine(penBlue, new System.Windows.Point(pixelX - IDWregistry.Markersize, pixelY), new System.Windows.Point(pixelX + IDWregistry.Markersize, pixelY));
            dc.DrawLine(penBlue, new System.Windows.Point(pixelX, pixelY - IDWregistry.Markersize), new System.Windows.Point(pixelX, pixelY + IDWregistry.Markersize));

            if (withValues)
            {
                FormattedText t = new FormattedText(value,
                        System.Globalization.CultureInfo.GetCultureInfo("DE-de"),
                        System.Windows.FlowDirection.LeftToRight,
                        new Typeface("Verdana"),
                        IDWregistry.GraphicFont,
                        new SolidColorBrush(Colors.Black));
                // The label sits three pixels to the right of the cross centre.
                dc.DrawText(t, new System.Windows.Point(pixelX + 3, pixelY));
            }
        }

        /// <summary>
        /// Linear map from data to pixels, truncated to whole pixels; with width 400, xmin 200 and
        /// diffx 400, x 300 becomes pixel 100. Results below zero are set to 0.
        /// </summary>
        private int GOWandleX(double x)
        {
            double xx = this.ActualWidth * (x - xmin) / diffx;
            if (xx < 0) xx = 0;
            return ((int)xx);

        }

        /// <summary>
        /// Measures from the bottom edge and then flips, so larger y values are drawn higher up;
        /// values under ymin are drawn on the bottom edge.
        /// </summary>
        private int GOWandleY(double y)
        {
            double yy = this.ActualHeight * (y - ymin) / diffy;
            if (yy < 0) yy = 0;
            return ((int)(this.ActualHeight - yy));

        }


    }


    /// <summary>
    /// A location with a value W, used both for measurements and for grid estimates.
    /// </summary>
    public class WeightedPoint
    {
        public WeightedPoint(double x, double y, double w)
        {
            this.X = x;
            this.Y = y;
            this.W = w;
        }
        public double X { get; set; }
        public double Y { get; set; }
        public double W { get; set; }
    }
}
