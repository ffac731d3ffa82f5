/*
 * Checks that a way wrapped with its data source gives a feature polyline whose points, length,
 * element info, bounds and tags come from the way and its nodes.
 */
using System.Linq;
using Valtenor.OsmLibrary;
using Valtenor.OsmLibrary.Features;
using Xunit;

namespace Tests.OsmLibrary
{
    public class OsmWayAsFeaturePolylineTests
    {
        [Fact]
        public void AWayIsAPolylineWithPointsLengthInMetresElementInfoAndTags()
        {
            var data = new OsmTestData().Node(1, 0, 0).Node(2, 1, 0).Node(3, 1, 1);
            OsmWay way = data.AddWay(42, 1, 2, 3);
            way.SetTag("highway", "track");

            IFeaturePolylineElement polyline = new OsmWayAsFeaturePolyline(way, data);

            var points = ((OsmWayAsFeaturePolyline)polyline).Points;
            // Points take x and y straight from the nodes in the way's order: (0,0), (1,0), (1,1).
            Assert.Equal(new[] { 0.0, 1.0, 1.0 }, points.Select(p => p.X));
            Assert.Equal(new[] { 0.0, 0.0, 1.0 }, points.Select(p => p.Y));
            // One degree of arc on a sphere of 6,371,000 m is 111,194.93 m, along the equator and
            // along a meridian alike.
            Assert.Equal(2 * 111194.93, polyline.Length, 1);
            Assert.Equal(42, polyline.ElementInfo.Id);
            // The length property holds the same value as Length, and nodes counts the way's three
            // nodes.
            Assert.Equal(polyline.Length, (double)polyline.ElementInfo.Properties["length"]);
            Assert.Equal(3, polyline.ElementInfo.Properties["nodes"]);
            Assert.Equal(1.0, polyline.Bounds.MaxX);
            Assert.Equal("track", polyline.GetTagValue("highway"));
            Assert.True(polyline.HasTag("highway", "track"));
            Assert.Single(polyline.EnumerateTags());
        }
    }
}
