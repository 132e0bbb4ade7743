/*
 * Runs work through ExeAWholeThread under a time limit, then checks the reason it reports and that
 * the state argument reaches the work.
 */
using System.Threading;
using Xunit;

namespace VellaTia.Common.Tests
{
    public class ProcessThreadOpsTests
    {
        [Fact]
        public void WorkThatEndsInTimeEndsNormally()
        {
            var done = false;
            var reason = ProcessThreadOps.ThreadEndReason.timeOut;

            ProcessThreadOps.ExeAWholeThread(state => { Thread.Sleep(100); done = (bool)state; }, true, ref reason, 10);

            Assert.Equal(ProcessThreadOps.ThreadEndReason.normal, reason);
            Assert.True(done);
        }

        [Fact]
        public void WorkPastTheTimeoutIsAborted()
        {
            var reason = ProcessThreadOps.ThreadEndReason.normal;

            // The work never ends on its own, so the returned thread finishing within five seconds
            // shows that it was stopped after the timeout.
            var thread = ProcessThreadOps.ExeAWholeThread(state => Thread.Sleep(Timeout.Infinite), null, ref reason, 1);

            Assert.Equal(ProcessThreadOps.ThreadEndReason.timeOut, reason);
            Assert.True(thread.Join(5000));
        }
    }
}
