/*
 * Checks that RunLatchedOperation runs its delegate only while no RunInsideLatch call is in
 * progress, nested ones included. It also checks that the latch is released once the outermost
 * call returns, and that both methods refuse a null delegate.
 */
using System;
using System.Collections.Generic;
using WelraFen;
using Xunit;

namespace Tests.WelraFen
{
    public class LatchTests
    {
        [Fact]
        public void LatchedOperationsAreSkippedInsideTheLatchAlsoWhenNested()
        {
            var latch = new Latch();
            var ran = new List<string>();

            latch.RunLatchedOperation(() => ran.Add("outside"));
            latch.RunInsideLatch(() =>
            {
                // The inner RunInsideLatch has returned before "inside" is queued, yet "inside"
                // must still be skipped, so leaving a nested latch must keep the outer one in
                // force.
                latch.RunInsideLatch(() => latch.RunLatchedOperation(() => ran.Add("nested")));
                latch.RunLatchedOperation(() => ran.Add("inside"));
            });
            latch.RunLatchedOperation(() => ran.Add("after"));

            Assert.Equal(new[] { "outside", "after" }, ran);
            Assert.False(latch.IsLatched);
            Assert.Throws<ArgumentNullException>(() => latch.RunInsideLatch(null));
            Assert.Throws<ArgumentNullException>(() => latch.RunLatchedOperation(null));
        }
    }
}
