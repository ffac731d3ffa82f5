/*
 * Checks how MultipolygonRelationsProcessor turns a remembered multipolygon relation into areas
 * with holes, listed under their outer way, and which ways it records as outer or inner. Each test
 * builds fresh data and a fresh processor, hands over one relation, then queries by way id.
 */
using System.Linq;
using Valtenor.OsmLibrary;
using Valtenor.OsmLibrary.Utilities;
using Xunit;

namespace Tests.OsmLibrary
{
    public class MultipolygonRelationsProcessorTests
    {
        private static OsmRelationMember Member(int wayId, string role)
        {
            return new OsmRelationMember(OsmReferenceType.Way, wayId, role);
        }

        /// <summary>
        /// Square rings around (0,0)-(4,4): counter-clockwise rings start at (2,0), clockwise ones
        /// run the other way, way 21 from the lowest node (4,0).
        /// </summary>
        private static OsmTestData Data()
        {
            // Nodes 1 to 5 make the outer square and nodes 6 to 10 the inner one; with y growing
            // upward, ways 10 and 11 run counter-clockwise and ways 12, 20 and 21 clockwise.
            var data = new OsmTestData()
                .Node(1, 0, 0).Node(2, 2, 0).Node(3, 4, 0).Node(4, 4, 4).Node(5, 0, 4)
                .Node(6, 1, 1).Node(7, 2, 1).Node(8, 3, 1).Node(9, 3, 3).Node(10, 1, 3);
            // The tag sits on the outer way so the test can see the area take over that way's
            // tags.
            data.AddWay(10, 2, 3, 4, 5, 1, 2).SetTag("building", "yes");
            data.AddWay(11, 7, 8, 9, 10, 6, 7);
            data.AddWay(12, 7, 6, 10, 9, 8, 7);
            data.AddWay(20, 2, 1, 5, 4, 3, 2);
            data.AddWay(21, 3, 2, 1, 5, 4, 3);
            return data;
        }

        [Fact]
        public void OuterAndInnerWaysByRoleMakeAnAreaWithHolesUnderTheOuterWay()
        {
            OsmTestData data = Data();
            var processor = new MultipolygonRelationsProcessor(data);
            // Way 99 is not in the data; the assertions expect it to be ignored rather than to
            // fail.
            processor.RememberMultipolygonRelation(data.AddRelation(100, Member(11, "inner"), Member(10, "outer"), Member(99, "inner")));

            // The area is listed under the outer way only, carries that way's id, nodes and tags,
            // and has the inner way 11 as its one hole.
            OsmAreaWithHoles area = Assert.Single(processor.ListAreasWithHolesForSpecificWay(10));
            Assert.Equal(10, area.ObjectId);
            Assert.Equal(data.GetWay(10).Nodes, area.Nodes);
            Assert.Equal("yes", area.GetTagValue("building"));
            Assert.Equal(new[] { 11 }, area.HoleWayIds);
            Assert.Empty(processor.ListAreasWithHolesForSpecificWay(11));
            Assert.True(processor.IsWayUsedAsOuterPolygon(10));
            Assert.False(processor.IsWayUsedAsInnerPolygon(10));
            Assert.True(processor.IsWayUsedAsInnerPolygon(11));
            Assert.True(processor.IsWayUsedInMultipolygon(11));
            Assert.False(processor.IsWayUsedInMultipolygon(99));
        }

        [Fact]
        public void WithoutARoleAClockwiseWayIsOuterAndACounterClockwiseWayInner()
        {
            OsmTestData data = Data();
            var processor = new MultipolygonRelationsProcessor(data);
            // All roles are empty, so the processor has to tell outer from inner by the ring's
            // direction.
            processor.RememberMultipolygonRelation(data.AddRelation(200, Member(11, ""), Member(20, ""), Member(12, "")));

            OsmAreaWithHoles area = Assert.Single(processor.ListAreasWithHolesForSpecificWay(20));
            Assert.Equal(new[] { 11 }, area.HoleWayIds);
            Assert.True(processor.IsWayUsedAsOuterPolygon(20));
            Assert.True(processor.IsWayUsedAsInnerPolygon(11));
            // Way 12 is clockwise too, but only the first outer way found makes the outline.
            Assert.False(processor.IsWayUsedInMultipolygon(12));
        }

        [Fact]
        public void AClockwiseRingStartingAtItsLowestNodeIsOuter()
        {
            OsmTestData data = Data();
            var processor = new MultipolygonRelationsProcessor(data);
            // A single clockwise ring with no role still yields an area, and its nodes keep the
            // way's starting node and order.
            processor.RememberMultipolygonRelation(data.AddRelation(210, Member(21, "")));

            OsmAreaWithHoles area = Assert.Single(processor.ListAreasWithHolesForSpecificWay(21));
            Assert.Equal(data.GetWay(21).Nodes, area.Nodes);
        }

        [Fact]
        public void ARelationWithoutAnOuterWayAddsNoAreaButRecordsItsInnerWays()
        {
            OsmTestData data = Data();
            var processor = new MultipolygonRelationsProcessor(data);
            // With the role unknown there is no outer way, so no area is made; the last assertions
            // show that both members, the unknown one included, are recorded as inner.
            processor.RememberMultipolygonRelation(data.AddRelation(300, Member(11, "inner"), Member(10, "unknown")));

            Assert.Empty(processor.ListAreasWithHolesForSpecificWay(10));
            // Way id 0 was never given, and a way without areas gives an empty list rather than
            // null.
            Assert.Empty(processor.ListAreasWithHolesForSpecificWay(0));
            Assert.True(processor.IsWayUsedAsInnerPolygon(11));
            Assert.True(processor.IsWayUsedAsInnerPolygon(10));
        }
    }
}
