// Stand-in for Mapsui (not served here): a point of the map's geometry, X and Y in the map's coordinates.
namespace Mapsui.Geometries
{
    public class Point
    {
        public Point() { }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }
}
