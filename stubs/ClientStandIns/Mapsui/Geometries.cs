// Stand-in for Mapsui (not served here): Mapsui.Geometries' bounding box, lines and polygons.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mapsui.Geometries
{
    public interface IGeometry
    {
        BoundingBox BoundingBox { get; }
    }

    public class BoundingBox
    {
        public BoundingBox(double minX, double minY, double maxX, double maxY)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        public BoundingBox(IEnumerable<Point> points)
            : this(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y)) { }

        public double MinX { get; }
        public double MinY { get; }
        public double MaxX { get; }
        public double MaxY { get; }
        public double Width => MaxX - MinX;
        public double Height => MaxY - MinY;
        public Point Centroid => new Point((MinX + MaxX) / 2, (MinY + MaxY) / 2);

        public bool Intersects(BoundingBox box) =>
            box.MinX <= MaxX && box.MaxX >= MinX && box.MinY <= MaxY && box.MaxY >= MinY;

        public BoundingBox Join(BoundingBox box) => box == null ? this
            : new BoundingBox(Math.Min(MinX, box.MinX), Math.Min(MinY, box.MinY), Math.Max(MaxX, box.MaxX), Math.Max(MaxY, box.MaxY));
    }

    public class LineString : IGeometry
    {
        public LineString(IEnumerable<Point> vertices)
        {
            Vertices = vertices.ToList();
        }

        public IList<Point> Vertices { get; }
        public BoundingBox BoundingBox => new BoundingBox(Vertices);
    }

    public class LinearRing : LineString
    {
        public LinearRing(IEnumerable<Point> vertices) : base(vertices) { }
    }

    public class Polygon : IGeometry
    {
        public Polygon(LinearRing exteriorRing)
        {
            ExteriorRing = exteriorRing;
        }

        public LinearRing ExteriorRing { get; }
        public BoundingBox BoundingBox => ExteriorRing.BoundingBox;
    }
}
