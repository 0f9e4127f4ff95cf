// Stand-in for Mapsui (not served here): Mapsui.Layers' layers; nothing is drawn, a layer hands on its provider's features.
using System.Collections.Generic;
using System.Linq;
using Mapsui.Geometries;
using Mapsui.Providers;
using Mapsui.Styles;

namespace Mapsui.Layers
{
    // The map's layers; as in Mapsui, safe to change from any thread (the app adds layers from its async work).
    public class LayerCollection : IEnumerable<ILayer>
    {
        private readonly List<ILayer> _layers = new List<ILayer>();

        public void Add(ILayer layer) { lock (_layers) _layers.Add(layer); }

        public IEnumerator<ILayer> GetEnumerator() { lock (_layers) return _layers.ToList().GetEnumerator(); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public interface ILayer
    {
        string Name { get; set; }
        bool IsMapInfoLayer { get; set; }
        IStyle Style { get; set; }
        void DataHasChanged();
        IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution);
    }

    public abstract class BaseLayer : ILayer
    {
        public string Name { get; set; }
        public bool IsMapInfoLayer { get; set; }
        public IStyle Style { get; set; }

        // The renderer would fetch and draw the features again; here they are read from the provider when asked.
        public void DataHasChanged() { }

        public abstract IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution);
    }

    public class Layer : BaseLayer
    {
        public Layer() { }

        public Layer(string layername)
        {
            Name = layername;
        }

        public IProvider DataSource { get; set; }

        public override IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution) =>
            DataSource?.GetFeaturesInView(box, resolution) ?? Enumerable.Empty<IFeature>();
    }

    public class MemoryLayer : Layer { }

    // Map tiles (images from the network) have no features; none are fetched here.
    public class TileLayer : BaseLayer
    {
        public override IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution) => Enumerable.Empty<IFeature>();
    }
}
