using System.Collections.Generic;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// An OSM way: an ordered list of node IDs.
    /// </summary>
    public class OsmWay : OsmObjectBase, IOsmNodesList
    {
        private readonly List<int> nodes = new List<int>();

        public OsmWay(int wayId)
            : base(wayId)
        {
        }

        /// <summary>
        /// True when the way's first and last node are the same.
        /// </summary>
        public bool IsClosed
        {
            get { return nodes.Count > 1 && nodes[0] == nodes[nodes.Count - 1]; }
        }

        public IList<int> Nodes
        {
            get { return nodes; }
        }

        public int NodesCount
        {
            get { return nodes.Count; }
        }

        /// <summary>
        /// Copies this way's ID, nodes and tags into the given way, replacing its nodes.
        /// </summary>
        public void CopyToClone(OsmWay clone)
        {
            clone.ObjectId = ObjectId;
            clone.nodes.Clear();
            clone.nodes.AddRange(nodes);
            clone.SetTags(Tags);
        }
    }
}
