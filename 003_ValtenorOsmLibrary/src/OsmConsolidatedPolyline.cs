using System.Collections.Generic;
using System.Globalization;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// A chain of ways joined end to start, with its nodes in chain order.
    /// </summary>
    public class OsmConsolidatedPolyline
    {
        private readonly List<int> nodes = new List<int>();
        private readonly List<int> wayIds = new List<int>();

        public OsmConsolidatedPolyline(OsmWay way)
        {
            nodes.AddRange(way.Nodes);
            wayIds.Add(way.ObjectId);
        }

        public int EndingNodeId
        {
            get { return nodes[nodes.Count - 1]; }
        }

        public bool IsClosed
        {
            get { return StartingNodeId == EndingNodeId; }
        }

        public int StartingNodeId
        {
            get { return nodes[0]; }
        }

        /// <summary>
        /// Appends a polyline that starts where this one ends.
        /// </summary>
        public void Combine(OsmConsolidatedPolyline other)
        {
            nodes.AddRange(other.nodes.GetRange(1, other.nodes.Count - 1));
            wayIds.AddRange(other.wayIds);
        }

        /// <summary>
        /// True when every way of the other polyline is one of this polyline's ways.
        /// </summary>
        public bool Contains(OsmConsolidatedPolyline other, int commonNodeId)
        {
            return other.wayIds.TrueForAll(wayIds.Contains);
        }

        public void Reverse()
        {
            nodes.Reverse();
            wayIds.Reverse();
        }

        /// <summary>
        /// Returns the way IDs in chain order, separated by commas.
        /// </summary>
        public string WriteAllWayIds()
        {
            return string.Join(",", wayIds.ConvertAll(id => id.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
