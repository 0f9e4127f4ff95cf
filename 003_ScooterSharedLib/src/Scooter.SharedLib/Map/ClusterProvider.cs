using Mapsui.Geometries;
using Mapsui.Providers;
using Mapsui.Styles;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Scooter.SharedLib.Map
{
    // Groups the vehicles that fall closer than ClusterSize pixels at the map's resolution into one feature: the circle with their count.
    public class ClusterProvider : IProvider
    {
        private const double ClusterSize = 40;

        private readonly IProvider _provider;
        private readonly List<IFeature> _features;
        private readonly int _circleBitmapId;

        public ClusterProvider(IProvider provider, IEnumerable<IFeature> features, byte[] circleImage)
        {
            _provider = provider;
            _features = features.ToList();
            _circleBitmapId = BitmapRegistry.Instance.Register(new MemoryStream(circleImage));
        }

        public string CRS
        {
            get => _provider.CRS;
            set => _provider.CRS = value;
        }

        public BoundingBox GetExtent()
        {
            return _provider.GetExtent();
        }

        public IEnumerable<IFeature> GetFeaturesInView(BoundingBox box, double resolution)
        {
            var clusters = new List<List<IFeature>>();
            foreach (var feature in _features.Where(f => box.Intersects(f.Geometry.BoundingBox)))
            {
                var center = feature.Geometry.BoundingBox.Centroid;
                var cluster = clusters.FirstOrDefault(c => c[0].Geometry.BoundingBox.Centroid.Distance(center) < ClusterSize * resolution);
                if (cluster == null)
                    clusters.Add(new List<IFeature> { feature });
                else
                    cluster.Add(feature);
            }

            foreach (var cluster in clusters)
            {
                if (cluster.Count == 1)
                {
                    yield return cluster[0];
                    continue;
                }

                var clusterFeature = new Feature
                {
                    Geometry = new Point(cluster.Average(f => f.Geometry.BoundingBox.Centroid.X), cluster.Average(f => f.Geometry.BoundingBox.Centroid.Y)),
                    ["Label"] = cluster.Count.ToString()
                };
                clusterFeature.Styles.Add(new SymbolStyle { BitmapId = _circleBitmapId });
                yield return clusterFeature;
            }
        }
    }
}
