/*
 * Tests the tag handling of OSM objects, the atomizer's pooling of equal strings, and the
 * condition and selector that match anything.
 */
using System.Linq;
using Valtenor.OsmLibrary;
using Valtenor.OsmLibrary.Specifications;
using Xunit;

namespace Tests.OsmLibrary
{
    public class OsmObjectsTests
    {
        [Fact]
        public void AnOsmObjectKeepsItsTags()
        {
            IOsmFeature feature = new OsmRelation(3);
            Assert.False(feature.IsTagged);
            feature.SetTag("name", "Old");
            // After SetTags the tags are exactly the two given, in that order, so name=Old no
            // longer matches.
            feature.SetTags(new[] { new OsmTag("name", "New"), new OsmTag("type", "multipolygon") });

            Assert.True(feature.IsTagged);
            Assert.Equal(new[] { "name=New", "type=multipolygon" }, feature.Tags.Select(t => t.Key + "=" + t.Value));
            Assert.Equal("multipolygon", feature.GetTag("type").Value);
            Assert.True(feature.HasTag("name", "New"));
            Assert.False(feature.HasTag("name", "Old"));
            Assert.Null(feature.GetTag("missing"));
            Assert.Null(feature.GetTagValue("missing"));
            Assert.False(feature.HasTag("missing"));
            Assert.Equal(2, feature.EnumerateTags().Count());
        }

        [Fact]
        public void StringAtomizerReturnsTheFirstInstanceOfEqualStrings()
        {
            var atomizer = new StringAtomizer();
            // Two separate string instances with one value, so Assert.Same can tell which one the
            // atomizer hands back; after Clear the pool is empty and the next string given becomes
            // the kept one.
            string first = new string('a', 3);
            string second = new string('a', 3);

            Assert.Same(first, atomizer.GetAtomizedString(first));
            Assert.Same(first, atomizer.GetAtomizedString(second));
            atomizer.Clear();
            Assert.Same(second, atomizer.GetAtomizedString(second));
        }

        [Fact]
        public void TautologiesMatchAnything()
        {
            ISpatialSpecification specification = new Specification("way", new TautologyCondition());

            Assert.True(specification.IsTargetSpecified);
            Assert.True(specification.Condition.IsMatch(new OsmWay(1)));
            // A tautology accepts even null, while a Specification built without arguments has no
            // target.
            Assert.True(specification.Condition.IsMatch(null));
            Assert.False(new Specification().IsTargetSpecified);
            var selector = new TautologySelector();
            Assert.False(selector.TargetsRelation);
            Assert.True(selector.IsMatch(null, new OsmNode(1, 0, 0)));
        }
    }
}
