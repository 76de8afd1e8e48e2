namespace IDW
{
    /// <summary>
    /// What XYGraphic reports to the window that holds it: the data coordinates under the mouse
    /// and the estimate at a double-clicked place.
    /// </summary>
    public interface IShowData
    {
        void setCoords(double x, double y);
        void setIDW(double x, double y, double w);
    }
}
