using System.Collections.Generic;
using Valtenor.Geometry;

namespace Valtenor.OsmLibrary.Features
{
    /// <summary>
    /// An OSM way seen as a feature element: its points are the coordinates of its nodes, looked
    /// up in the data source when first asked for, and its tags are the way's.
    /// </summary>
    public abstract class OsmWayAsFeatureElementBase : ITaggedObject
    {
        private readonly IOsmDataFastAccess osmDataSource;
        private List<Point2<double>> points;
        private readonly OsmWay way;

        protected OsmWayAsFeatureElementBase(OsmWay way, IOsmDataFastAccess osmDataSource)
        {
            this.way = way;
            this.osmDataSource = osmDataSource;
        }

        public Bounds2 Bounds
        {
            get { return new Bounds2(Points); }
        }

        public IList<Point2<double>> Points
        {
            get
            {
                if (points == null)
                {
                    points = new List<Point2<double>>();
                    foreach (int nodeId in way.Nodes)
                    {
                        OsmNode node = osmDataSource.GetNode(nodeId);
                        points.Add(new Point2<double>(node.X, node.Y));
                    }
                }
                return points;
            }
        }

        public OsmWay Way
        {
            get { return way; }
        }

        public IEnumerable<OsmTag> EnumerateTags()
        {
            return way.EnumerateTags();
        }

        public string GetTagValue(string tagKey)
        {
            return way.GetTagValue(tagKey);
        }

        public bool HasTag(string tagKey)
        {
            return way.HasTag(tagKey);
        }

        public bool HasTag(string tagKey, string tagValue)
        {
            return way.HasTag(tagKey, tagValue);
        }
    }
}
