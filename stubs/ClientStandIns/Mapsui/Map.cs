// Stand-in for Mapsui (not served here): the map (layers, zoom resolutions), the view's centre and resolution,
// the navigator that moves it, the projection, the OpenStreetMap layer (no tiles: no network) and what a tap finds.
using System;
using System.Collections.Generic;
using System.Linq;
using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Providers;
using Mapsui.UI;
using Mapsui.Utilities;

namespace Mapsui
{
    public class Map
    {
        // Web-mercator metres per pixel of the 256-pixel tiles at zoom levels 0 to 19.
        internal static readonly double[] ZoomResolutions =
            Enumerable.Range(0, 20).Select(z => 2 * Math.PI * 6378137 / 256 / Math.Pow(2, z)).ToArray();

        public LayerCollection Layers { get; } = new LayerCollection();
        public Action<Navigator> Home { get; set; }
        public IReadOnlyList<double> Resolutions => ZoomResolutions;
    }

    // The part of the map on screen: its centre, metres per pixel, and the screen's size in pixels (a phone's by default).
    public class Viewport
    {
        public Point Center { get; set; } = new Point(0, 0);
        public double Resolution { get; set; } = Map.ZoomResolutions[0];
        public double Width { get; set; } = 360;
        public double Height { get; set; } = 640;
    }
}

namespace Mapsui.UI
{
    public class Navigator
    {
        private readonly Viewport _viewport;

        public Navigator(Viewport viewport)
        {
            _viewport = viewport;
        }

        public void CenterOn(Point center) => _viewport.Center = new Point(center.X, center.Y);

        public void ZoomTo(double resolution) => _viewport.Resolution = resolution;

        public void ZoomIn() => ZoomTo(Map.ZoomResolutions.Where(r => r < _viewport.Resolution * 0.999)
            .DefaultIfEmpty(_viewport.Resolution / 2).First());

        public void NavigateTo(Point center, double resolution)
        {
            CenterOn(center);
            ZoomTo(resolution);
        }

        public void NavigateTo(BoundingBox extent, ScaleMethod scaleMethod) =>
            NavigateTo(extent.Centroid, Math.Max(extent.Width / _viewport.Width, extent.Height / _viewport.Height));
    }

    public class MapInfo
    {
        public IFeature Feature { get; set; }
        public ILayer Layer { get; set; }
    }

    public class MapInfoEventArgs : EventArgs
    {
        public MapInfo MapInfo { get; set; }
    }
}

namespace Mapsui.Utilities
{
    public enum ScaleMethod { Fit }

    public static class OpenStreetMap
    {
        public static TileLayer CreateTileLayer() => new TileLayer { Name = "OpenStreetMap" };
    }
}

namespace Mapsui.Projection
{
    // Longitude and latitude (WGS84) to web-mercator metres.
    public static class SphericalMercator
    {
        private const double Radius = 6378137;

        public static Point FromLonLat(double lon, double lat) =>
            new Point(lon * Math.PI / 180 * Radius, Math.Log(Math.Tan(Math.PI / 4 + lat * Math.PI / 360)) * Radius);
    }
}
