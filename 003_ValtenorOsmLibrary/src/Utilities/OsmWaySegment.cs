using System.Collections.Generic;

namespace Valtenor.OsmLibrary.Utilities
{
    /// <summary>
    /// Represents a sub-section of a OSM way.
    /// </summary>
    public class OsmWaySegment
    {
        /// <summary>
        /// Indices refer to the way's node list; both ends are inclusive.
        /// </summary>
        private OsmWay way;
        private int startNodeIndex;
        private int endNodeIndex;

        /// <summary>
        /// Creates a segment based on provided way,
        /// defining the segment start node index and 
        /// the segment end node index.
        /// </summary>
        /// <param name="way"></param>
        /// <param name="startNodeIndex"></param>
        /// <param name="endNodeIndex"></param>
        public OsmWaySegment(OsmWay way, int startNodeIndex, int endNodeIndex)
        {
            this.way = way;
            this.startNodeIndex = startNodeIndex;
            this.endNodeIndex = endNodeIndex;
        }

        /// <summary>
        /// Creates a segment based on provided way,
        /// using whole way as a segment.
        /// </summary>
        /// <param name="way"></param>
        public OsmWaySegment(OsmWay way)
        {
            this.way = way;
            // -1 means the segment runs to the way's last node, even if the way changes length
            // later.
            endNodeIndex = -1;
        }


        public int EndNode
        {
            get
            {
                if (endNodeIndex != -1)
                    return way.Nodes[endNodeIndex];
                else
                    return way.Nodes[way.NodesCount - 1];
            }
        }


        public int NodesCount
        {
            get
            {
                // Example: start 2, end 5 gives 4 nodes, both ends included.
                return this.RealEndNodeIndex - startNodeIndex + 1;
            }
        }


        public int StartNode
        {
            get
            {
                return this.way.Nodes[this.startNodeIndex];
            }
        }






        /// <summary>
        /// Appends nodes represented this segment to a node list.
        /// </summary>
        /// <param name="nodes"></param>
        public void AppendNodesToList(ICollection<int> nodes)
        {
            // The start node is added only to an empty list; otherwise it equals the previous
            // segment's end node and would be repeated.
            if (nodes.Count == 0)
            {
                nodes.Add(this.StartNode);
            }
            int realEndNodeIndex = RealEndNodeIndex;
            for (int i = this.startNodeIndex + 1; i <= realEndNodeIndex; i++)
            {
                nodes.Add(way.Nodes[i]);
            }
        }


        /// <summary>
        /// Splits current segment to two new segments. First (return segment) contains
        /// nodes from StartIndex to StartIndex+nodeIndex, and a second one contains
        /// nodes from StartIndex+nodeIndex to EndIndex. In both cases, both nodes on
        /// the border are included.
        /// </summary>
        /// <param name="nodeIndex"></param>
        /// <returns></returns>
        public OsmWaySegment Split(int nodeIndex)
        {
            OsmWaySegment newSegment = new OsmWaySegment(way, this.startNodeIndex, this.startNodeIndex + nodeIndex);
            this.startNodeIndex += nodeIndex;
            return newSegment;
        }


        protected int RealEndNodeIndex
        {
            get
            {
                // Maps -1 to the last index. Example: 6 nodes, -1 gives (−1+6)%6 = 5.
                return (endNodeIndex + way.NodesCount) % way.NodesCount;
            }
        }
    }
}
