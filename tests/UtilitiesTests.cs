/*
 * Checks the string helpers and DebugExpensive, which writes a built message to standard error
 * only while DebugLog.IsDebug is set. Tests in the whole assembly run one at a time, because this
 * one changes the static IsDebug flag and Console.Error.
 */
using System;
using System.IO;
using HP.SSF.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VellaTia.Common.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void StringHelpers()
        {
            Assert.True(Utilities.IsNullOrWhiteSpace(null));
            Assert.True(Utilities.IsNullOrWhiteSpace(" \t"));
            Assert.False(Utilities.IsNullOrWhiteSpace(" a "));
            Assert.Equal("Hello", Utilities.ToPascal("hELLO"));
            Assert.Equal("", Utilities.ToPascal(""));
        }

        [Fact]
        public void DebugExpensiveBuildsMessageOnlyWhileDebugAndSwallowsErrors()
        {
            var error = Console.Error;
            var log = new StringWriter();
            var built = 0;
            Console.SetError(log);
            try
            {
                // With debugging off the message builder never runs, so built stays 0.
                Utilities.DebugExpensive(() => ++built);
                Assert.Equal(0, built);

                DebugLog.IsDebug = true;
                Utilities.DebugExpensive(() => "message " + ++built);
                // A builder that throws writes nothing, and the exception does not reach the test.
                Utilities.DebugExpensive(() => { throw new InvalidOperationException(); });
            }
            finally
            {
                DebugLog.IsDebug = false;
                Console.SetError(error);
            }

            // The log holds only the one message from the debug call that succeeded.
            Assert.Equal("message 1" + Environment.NewLine, log.ToString());
        }
    }
}
