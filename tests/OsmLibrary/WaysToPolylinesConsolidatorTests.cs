/*
 * Tests how ways that share end nodes are joined into polylines, sorted into closed and open ones,
 * and when joining is refused. Where the consolidator fixes no direction or order, results are
 * compared sorted or against both directions.
 */
using System.Collections.Generic;
using System.Linq;
using Valtenor.OsmLibrary;
using Valtenor.OsmLibrary.Utilities;
using Xunit;
using static Tests.OsmLibrary.OsmTestData;

namespace Tests.OsmLibrary
{
    public class WaysToPolylinesConsolidatorTests
    {
        private static OpenClosedConsolidatedPolylines Consolidate(params OsmWay[] ways)
        {
            return new WaysToPolylinesConsolidator().Consolidate(ways);
        }

        [Fact]
        public void WaysMeetingEndToStartEndToEndAndStartToStartJoinIntoOnePolyline()
        {
            // 1-2-3 then 3-4 (end to start), 5-4 (end to end), 5-6 (start to start)
            var result = Consolidate(Way(1, 1, 2, 3), Way(2, 3, 4), Way(3, 5, 4), Way(4, 5, 6));

            Assert.Empty(result.ClosedPolylines);
            OsmConsolidatedPolyline polyline = Assert.Single(result.OpenPolylines);
            Assert.Equal(new[] { 1, 6 }, new[] { polyline.StartingNodeId, polyline.EndingNodeId }.OrderBy(n => n));
            string wayIds = polyline.WriteAllWayIds();
            // Either direction of the chain is accepted, so the way ids may read forward or
            // backward.
            Assert.Contains(wayIds, new[] { "1,2,3,4", "4,3,2,1" });
            Assert.False(polyline.IsClosed);
        }

        [Fact]
        public void ClosedWaysAndChainsThatCloseAreClosedAndFreeEndsStayOpen()
        {
            // Way 10 closes on itself; ways 20 and 21 meet at node 6 and again at node 4, closing
            // a ring; ways 30 and 31 meet end to end at node 9, leaving nodes 8 and 10 as free
            // ends.
            var result = Consolidate(
                Way(10, 1, 2, 3, 1),
                Way(20, 4, 5, 6), Way(21, 6, 7, 4),
                Way(30, 8, 9), Way(31, 10, 11, 9));

            Assert.Equal(new[] { "10", "20,21" }, result.ClosedPolylines.Select(p => p.WriteAllWayIds()).OrderBy(s => s));
            Assert.True(result.ClosedPolylines.All(p => p.IsClosed));
            OsmConsolidatedPolyline open = Assert.Single(result.OpenPolylines);
            Assert.Equal(new[] { 8, 10 }, new[] { open.StartingNodeId, open.EndingNodeId }.OrderBy(n => n));
        }

        [Fact]
        public void ThreePolylinesAtOneNodeAreRefusedUnlessOneContainsAnother()
        {
            // Node 2 is an end of all three ways, so no single chain can pass through it and the
            // consolidator throws.
            Assert.Throws<WaysToPolylinesConsolidatorException>(() => Consolidate(Way(1, 2, 1), Way(2, 2, 3), Way(3, 2, 4)));

            // The same way given twice: one copy is dropped and the rest joins.
            OsmWay repeated = Way(5, 1, 2);
            // The repeated way is the same instance, not only the same id.
            var result = Consolidate(Way(6, 2, 3), repeated, repeated);

            OsmConsolidatedPolyline polyline = Assert.Single(result.OpenPolylines);
            Assert.Equal("5,6", polyline.WriteAllWayIds());
        }

        [Fact]
        public void ARelationsMemberWaysAreJoinedFromTheDataSource()
        {
            var data = new OsmTestData();
            data.AddWay(1, 1, 2);
            data.AddWay(2, 2, 3, 1);
            data.AddWay(3, 7, 8);
            data.AddRelation(100,
                new OsmRelationMember(OsmReferenceType.Way, 1, "outer"),
                new OsmRelationMember(OsmReferenceType.Way, 2, "outer"),
                new OsmRelationMember(OsmReferenceType.Node, 1, ""));

            // Only the relation's way members are taken: way 3 is no member and the node member is
            // not a way. Ways 1 and 2 meet at node 2 and again at node 1, so they close.
            var result = new OsmRelationWaysConsolidator().ConsolidateRelationsWays(100, data);

            Assert.Equal("1,2", Assert.Single(result.ClosedPolylines).WriteAllWayIds());
            Assert.Empty(result.OpenPolylines);
        }
    }
}
