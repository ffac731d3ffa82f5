/*
 * Tests defining properties through a builder over a bag and reading them back, and that a
 * disposed builder closes the bag to further definitions.
 */
using System;
using Valtenor.Common.Props;
using Xunit;

namespace Tests.Props
{
    public class PropertiesBagTests
    {
        [Fact]
        public void PropertiesDefinedThroughTheBuilderAreReadBackThroughIProperties()
        {
            var bag = new PropertiesBag();
            using (var builder = new PropertiesBuilder(bag))
            {
                // Each Add starts a new property, and the calls after it configure that property
                // until the next Add.
                builder.UseCategory("Dialogs")
                    .Add<bool>("skipNotice").Default(true).Text("Skip").Description("Skips the notice").ReadOnly
                    .Add<int>("count").Default(7)
                    .Add<double>("unset");
            }
            IProperties properties = bag;

            Assert.Equal(true, properties.Get2<bool>("skipNotice"));
            Assert.Equal(7, properties.Get2<int>("count"));
            // A property defined without a default and one never defined both read back as null.
            Assert.Null(properties.Get2<double>("unset"));
            Assert.Null(properties.Get2<int>("missing"));
        }

        [Fact]
        public void DisposingTheBuilderEndsTheDefinitionPhase()
        {
            var bag = new PropertiesBag();
            var builder = new PropertiesBuilder(bag);
            builder.Add<int>("before");
            builder.Dispose();
            // A second Dispose is tolerated; afterwards the bag refuses new definitions even from
            // a new builder.
            builder.Dispose();

            Assert.Throws<InvalidOperationException>(() => new PropertiesBuilder(bag).Add<int>("after"));
        }
    }
}
