/*
 * Tests an edge made of consecutive way segments: its end nodes, its use as a QuikGraph edge,
 * which joins it refuses, and how it splits in two.
 */
using System;
using QuikGraph;
using Valtenor.OsmLibrary.Utilities;
using Xunit;
using static Tests.OsmLibrary.OsmTestData;

namespace Tests.OsmLibrary
{
    public class OsmWaysGraph2EdgeTests
    {
        /// <summary>
        /// An edge over two ways, nodes 1-2-3 and 3-4-5-6.
        /// </summary>
        private static OsmWaysGraph2Edge TwoWayEdge()
        {
            // The second way starts at node 3, where the first one ends, so the segment joins.
            var edge = new OsmWaysGraph2Edge(Way(1, 1, 2, 3));
            edge.AddSegment(new OsmWaySegment(Way(2, 3, 4, 5, 6)));
            return edge;
        }

        [Fact]
        public void EdgesOverWaysGoIntoAQuikGraphGraph()
        {
            OsmWaysGraph2Edge edge = TwoWayEdge();
            var graph = new AdjacencyGraph<int, OsmWaysGraph2Edge>();
            graph.AddVerticesAndEdge(edge);
            graph.AddVerticesAndEdge(new OsmWaysGraph2Edge(Way(3, 6, 7)));

            Assert.Equal(1, edge.Source);
            Assert.Equal(6, edge.Target);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, edge.ListNodes());
            // AddVerticesAndEdge adds each edge's source and target, giving vertices 1, 6 and 7;
            // node 6 has one out edge, to 7.
            Assert.Equal(3, graph.VertexCount);
            Assert.Equal(7, Assert.Single(graph.OutEdges(6)).Target);
        }

        [Fact]
        public void SegmentsAndEdgesThatDoNotMeetAreRefused()
        {
            OsmWaysGraph2Edge edge = TwoWayEdge();

            // Way 7-8 does not start at node 6, where the edge ends, nor does the edge 1-8; the
            // edge 6-9 does, so only its node 9 is appended past the shared 6.
            Assert.Throws<ArgumentException>(() => edge.AddSegment(new OsmWaySegment(Way(3, 7, 8))));
            Assert.Throws<ArgumentException>(() => edge.AppendEdge(new OsmWaysGraph2Edge(Way(3, 1, 8))));

            edge.AppendEdge(new OsmWaysGraph2Edge(Way(4, 6, 9)));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 9 }, edge.ListNodes());
        }

        [Fact]
        public void SplitByNodeInsideASegment()
        {
            OsmWaysGraph2Edge edge = TwoWayEdge();

            // The assertions match a zero-based position in the node list 1 to 6 rather than a
            // node id: position 4 holds node 5, which ends the returned part and stays as the
            // start of this edge.
            OsmWaysGraph2Edge first = edge.SplitByNode(4);

            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, first.ListNodes());
            Assert.Equal(new[] { 5, 6 }, edge.ListNodes());
        }

        [Fact]
        public void SplitByNodeOnASegmentBorder()
        {
            OsmWaysGraph2Edge edge = TwoWayEdge();

            // Position 2 holds node 3, the border between the two ways, so each part keeps one
            // whole way.
            OsmWaysGraph2Edge first = edge.SplitByNode(2);

            Assert.Equal(new[] { 1, 2, 3 }, first.ListNodes());
            Assert.Equal(new[] { 3, 4, 5, 6 }, edge.ListNodes());
        }

        [Fact]
        public void SplitByNodeOutOfRangeIsRefused()
        {
            // Position 6 lies past the last of the six nodes.
            Assert.Throws<ArgumentOutOfRangeException>(() => TwoWayEdge().SplitByNode(6));
        }
    }
}
