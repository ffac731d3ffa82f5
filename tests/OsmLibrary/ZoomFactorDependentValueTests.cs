/*
 * Tests parsing of zoom-dependent values and how a value is worked out for a given zoom.
 */
using System;
using Valtenor.OsmLibrary;
using Xunit;

namespace Tests.OsmLibrary
{
    public class ZoomFactorDependentValueTests
    {
        [Fact]
        public void PairsAreInterpolatedAndClampedAtBothEnds()
        {
            // Pairs read zoom:value, with spaces allowed and in any order; zoom 15 is halfway from
            // 10 to 20, giving the value halfway from 2 to 6, which is 4, and zooms outside 10 to
            // 20 take the nearer end's value.
            ZoomFactorDependentValue value = ZoomFactorDependentValue.Parse("20:6; 10 : 2");

            Assert.Equal(4, value.CalculateValueForZoomFactor(15));
            Assert.Equal(2, value.CalculateValueForZoomFactor(10));
            Assert.Equal(2, value.CalculateValueForZoomFactor(3));
            Assert.Equal(6, value.CalculateValueForZoomFactor(25));
        }

        [Fact]
        public void ASingleValueHoldsAtEveryZoomAndAnEmptyValueIsNaN()
        {
            Assert.Equal(-2.5, ZoomFactorDependentValue.Parse(" -2.5 ").CalculateValueForZoomFactor(12));
            Assert.True(double.IsNaN(new ZoomFactorDependentValue().CalculateValueForZoomFactor(1)));
        }

        [Fact]
        public void BadTextAndNegativeZoomAreRefused()
        {
            // A trailing separator with nothing after it is a format error.
            Assert.Throws<FormatException>(() => ZoomFactorDependentValue.Parse("1:2;"));
            Assert.Throws<ArgumentOutOfRangeException>(() => ZoomFactorDependentValue.Parse("-1:2"));
        }
    }
}
