/*
 * Checks how the proxy process starts. The shared instance connects to the SetupCenter, listens on
 * its port and prints statistics. A process started with a LineName the model lacks ends by itself
 * with exit code -4 and logs why.
 */
using System.Collections.Generic;
using Xunit;

namespace OibProxy.Tests
{
    [Collection("proxy")]
    public class StartTests
    {
        private readonly SharedProxy shared;

        public StartTests(SharedProxy shared)
        {
            this.shared = shared;
        }

        [Fact]
        public void StartsOnTheSampleModel()
        {
            ProxyProcess proxy = shared.Proxy;
            // Asserted without a wait, so these lines must already be in the output gathered so
            // far.
            Assert.Contains("SetupCenter connected, version = 7.3.0.0", proxy.Output);
            Assert.Contains("Listen on port " + proxy.ListenPort, proxy.Output);
            Assert.True(proxy.WaitFor("dalteNor.OIB.Adapter Statistics"), proxy.Output);
        }

        [Fact]
        public void LineMissingFromTheModelEndsTheProcessWithMinus4()
        {
            // A separate process, disposed at the end, with LineName overridden in its settings.
            using (var proxy = new ProxyProcess(new Dictionary<string, string> { { "LineName", "NoSuchLine" } }))
            {
                int exitCode;
                // Waits up to 30000 ms for the process to end by itself.
                Assert.True(proxy.WaitForExit(30000, out exitCode), proxy.Output);
                // Only the low byte is compared. -4 cast unchecked to byte is 252, so an exit code
                // reported as either 252 or -4 passes.
                Assert.Equal(unchecked((byte)-4), (byte)exitCode);
                Assert.Contains("Line 'NoSuchLine' is not configured in Setup Center", proxy.Output);
            }
        }
    }
}
