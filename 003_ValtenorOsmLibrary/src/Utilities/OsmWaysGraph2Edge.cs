using System;
using System.Collections.Generic;
using QuikGraph;

namespace Valtenor.OsmLibrary.Utilities
{
    /// <summary>
    /// An edge to use in <see cref="OsmWaysGraph"/> graph.
    /// </summary>
    public class OsmWaysGraph2Edge : IEdge<int>
    {
        /// <summary>
        /// Segments are kept in order, each starting at the node where the previous one ends.
        /// </summary>
        private List<OsmWaySegment> segments = new List<OsmWaySegment>();


        /// <summary>
        /// Creates an empty edge with no ways.
        /// </summary>
        public OsmWaysGraph2Edge()
        {
        }

        /// <summary>
        /// Creates an edge with a single OSM way.
        /// </summary>
        /// <param name="way"></param>
        public OsmWaysGraph2Edge(OsmWay way)
        {
            this.segments.Add(new OsmWaySegment(way));
        }


        /// <summary>
        /// Returns the ID of the source node.
        /// </summary>
        public int Source
        {
            get
            {
                return this.segments[0].StartNode;
            }
        }

        /// <summary>
        /// Returns the ID of the target node.
        /// </summary>
        public int Target
        {
            get
            {
                return this.segments[this.segments.Count - 1].EndNode;
            }
        }



        /// <summary>
        /// Adds an OSM way segment as a last segment to the edge.
        /// </summary>
        /// <param name="segment"></param>
        public void AddSegment(OsmWaySegment segment)
        {
            // Keeps adjacent segments joined at a shared node.
            if (this.segments.Count > 0)
            {
                OsmWaySegment lastSegment = this.segments[this.segments.Count - 1];
                if (lastSegment.EndNode != segment.StartNode)
                    throw new ArgumentException("Nodes do not match", "segment");
            }
            this.segments.Add(segment);
        }


        /// <summary>
        /// Appends current edge with another edge - merges them into one.
        /// The "other" edge is left to the garbage collector.
        /// </summary>
        /// <param name="edgeToAppend"></param>
        public void AppendEdge(OsmWaysGraph2Edge edgeToAppend)
        {
            if (this.Target != edgeToAppend.Source)
                throw new ArgumentException("Nodes do not match", "edgeToAppend");
            // Shares the other edge's segment objects; later splits of either edge change both.
            this.segments.AddRange(edgeToAppend.segments);
        }


        /// <summary>
        /// Creates a list of nodes for this edge.
        /// </summary>
        /// <returns></returns>
        public IList<int> ListNodes()
        {
            List<int> nodes = new List<int>();
            foreach (OsmWaySegment segment in this.segments)
            {
                segment.AppendNodesToList(nodes);
            }
            return nodes;
        }


        /// <summary>
        /// Splits this edge (it's path) based on provided node index. The first edge that is returned contains
        /// nodes from the start to provided node. The remaining nodes are left in this edge (including the provided
        /// node which is left on the border!).
        /// </summary>
        /// <param name="nodeIndex"></param>
        public OsmWaysGraph2Edge SplitByNode(int nodeIndex)
        {
            int prevEndIndex = 0;
            for (int i = 0; i < this.segments.Count; i++)
            {
                OsmWaySegment segment = this.segments[i];
                // Each segment's border node is also the next one's first node, so the next
                // segment starts at this segment's last index.
                int newEndIndex = prevEndIndex + segment.NodesCount; // this is for sure the index of the first node behind this segment
                if (nodeIndex < newEndIndex-1)
                {
                    // the requested node is inside the current segment. 
                    // this segment should be split in half.
                    return this.SplitSegment(i, nodeIndex - prevEndIndex);
                }
                else if (nodeIndex == newEndIndex-1)
                {
                    // the requested node is on the segment's border.
                    // this segment should be sent to the first new edge.
                    return this.SplitAlongSegments(i);
                }
                else
                {
                    prevEndIndex = newEndIndex - 1;
                }
            }
            throw new ArgumentOutOfRangeException("nodeIndex");
        }



        private void RemoveFirstSegment()
        {
            this.segments.RemoveAt(0);
        }


        /// <summary>
        /// Splits current edge along segments (if required) removing segments from
        /// the segment at <i>segmentIndex</i> and returns the subsection. The split is made AFTER the
        /// segment index, meaning the node on the border is included in the new edge AND left in the original one.
        /// </summary>
        /// <param name="segmentIndex"></param>
        /// <returns></returns>
        private OsmWaysGraph2Edge SplitAlongSegments(int segmentIndex)
        {
            OsmWaysGraph2Edge firstEdge = new OsmWaysGraph2Edge();

            // Always takes index 0, since each step removes the first segment.
            for (int i = 0; i <= segmentIndex; i++)
            {
                firstEdge.AddSegment(this.segments[0]);
                this.RemoveFirstSegment();
            }

            return firstEdge;
        }


        /// <summary>
        /// Splits edge based on segment index and node index inside that segment.
        /// Returns a new edge containing segments and a split part of underlying segment. Removes
        /// the same segments and a split part of underlying segment from a curren edge.
        /// </summary>
        /// <param name="segmentIndex"></param>
        /// <param name="nodeIndex"></param>
        /// <returns></returns>
        private OsmWaysGraph2Edge SplitSegment(int segmentIndex, int nodeIndex)
        {
            OsmWaysGraph2Edge firstEdge = new OsmWaysGraph2Edge();

            for (int i = 0; i < segmentIndex; i++) // do not include the last one!
            {
                firstEdge.AddSegment(this.segments[0]);
                this.RemoveFirstSegment();
            }

            // Split shortens this first remaining segment in place, so the edge keeps the border
            // node.
            OsmWaySegment currentSegment = this.segments[0];
            OsmWaySegment newSegment = currentSegment.Split(nodeIndex);
            firstEdge.AddSegment(newSegment);
            return firstEdge;
        }
    }
}
