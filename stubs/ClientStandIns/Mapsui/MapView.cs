// Stand-in for Mapsui.UI.Forms (not served here): the map view. Nothing is drawn; it keeps its Map, the view's centre
// and resolution (Viewport, moved by the Navigator) and the user's position, and raises Info for a feature the host
// taps with SendInfo, as a tap on the screen would.
using System;
using System.Linq;
using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Providers;

namespace Mapsui.UI.Forms
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class MapClickedEventArgs : EventArgs { }

    public class MyLocationLayer : MemoryLayer
    {
        public Position MyLocation { get; private set; }

        public void UpdateMyLocation(Position newLocation, bool animated = false) => MyLocation = newLocation;
    }

    public class MapView : Xamarin.Forms.View
    {
        private static readonly double WorldHalf = Math.PI * 6378137;

        public MapView()
        {
            Navigator = new Navigator(Viewport);
        }

        public Map Map { get; set; }
        public Viewport Viewport { get; } = new Viewport();
        public Navigator Navigator { get; }
        public MyLocationLayer MyLocationLayer { get; } = new MyLocationLayer { Name = "MyLocation" };
        public bool RotationLock { get; set; }
        public double UnSnapRotationDegrees { get; set; }
        public double ReSnapRotationDegrees { get; set; }

        public event EventHandler<MapInfoEventArgs> Info;

        // The renderer would draw the map again; nothing is drawn here.
        public void Refresh() { }
        public void RefreshGraphics() { }
        public void RefreshData() { }

        // Host side: the user taps this feature; Info names it with the map-info layer that shows it, if any.
        public void SendInfo(IFeature feature)
        {
            var world = new BoundingBox(-WorldHalf, -WorldHalf, WorldHalf, WorldHalf);
            var layer = Map?.Layers.FirstOrDefault(l => l.IsMapInfoLayer && l.GetFeaturesInView(world, Viewport.Resolution).Contains(feature));
            Info?.Invoke(this, new MapInfoEventArgs { MapInfo = new MapInfo { Feature = feature, Layer = layer } });
        }
    }
}
