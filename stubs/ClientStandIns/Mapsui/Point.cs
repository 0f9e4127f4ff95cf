// Stand-in for Mapsui (not served here): a point of the map's geometry, X and Y in the map's coordinates.
using System;

namespace Mapsui.Geometries
{
    public class Point : IGeometry
    {
        public Point() { }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }

        public BoundingBox BoundingBox => new BoundingBox(X, Y, X, Y);

        public double Distance(Point point) => Math.Sqrt((X - point.X) * (X - point.X) + (Y - point.Y) * (Y - point.Y));
    }
}
