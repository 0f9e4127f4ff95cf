// Stand-in for Mapsui (not served here): Mapsui.Providers' features (geometry, styles, fields) and the in-memory provider.
using System.Collections.Generic;
using System.Linq;
using Mapsui.Geometries;
using Mapsui.Styles;

namespace Mapsui.Providers
{
    public interface IFeature
    {
        IGeometry Geometry { get; set; }
        ICollection<IStyle> Styles { get; set; }
        object this[string key] { get; set; }
    }

    public class Feature : IFeature
    {
        private readonly Dictionary<string, object> _fields = new Dictionary<string, object>();

        public IGeometry Geometry { get; set; }
        public virtual ICollection<IStyle> Styles { get; set; } = new List<IStyle>();

        public object this[string key]
        {
            get => _fields.TryGetValue(key, out var value) ? value : null;
            set => _fields[key] = value;
        }
    }

    public class Features : List<IFeature> { }

    public interface IProvider
    {
        string CRS { get; set; }
        IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution);
        BoundingBox GetExtent();
    }

    public class MemoryProvider : IProvider
    {
        private readonly IEnumerable<IFeature> _features;

        public MemoryProvider(IEnumerable<IFeature> features)
        {
            _features = features;
        }

        public string CRS { get; set; }

        public IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution) =>
            _features.Where(f => f.Geometry != null && f.Geometry.BoundingBox.Intersects(box)).ToList();

        public BoundingBox GetExtent() =>
            _features.Where(f => f.Geometry != null).Aggregate((BoundingBox)null, (extent, f) => f.Geometry.BoundingBox.Join(extent));
    }
}
