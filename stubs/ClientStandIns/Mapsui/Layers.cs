// Stand-in for Mapsui (not served here): Mapsui.Layers' layers; nothing is drawn, a layer hands on its provider's features.
using System.Collections.Generic;
using System.Linq;
using Mapsui.Geometries;
using Mapsui.Providers;
using Mapsui.Styles;

namespace Mapsui.Layers
{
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
