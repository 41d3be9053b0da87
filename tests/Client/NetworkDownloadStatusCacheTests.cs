/*
 * Measures how often NetworkDownloadStatusCache polls when downloads are pending and when none
 * are. Each run publishes a new NetworkStatusServer and returns its call count.
 */
using System.Linq;
using System.Runtime.Remoting;
using System.Threading;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Tests.Connection;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    [Collection("Remoting")]
    public class NetworkDownloadStatusCacheTests
    {
        private readonly RemotingServerFixture fixture;

        public NetworkDownloadStatusCacheTests(RemotingServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Polls with the given pending downloads for two seconds; returns the server's calls.
        /// </summary>
        private int CallsInTwoSeconds(int pendingDownloads)
        {
            // A new server per run keeps each run's call count separate.
            NetworkStatusServer server = new NetworkStatusServer { PendingDownloads = pendingDownloads };
            fixture.Withdraw();
            RemotingServices.Marshal(server, AbsServiceHandling.ServiceUri, typeof(IACCSService));
            try
            {
                NetworkDownloadStatusCache.Instance.Start();
                Assert.True(NetworkStatusServer.WaitFor(() => NetworkDownloadStatusCache.Instance.GetNetworkDownloads() != null));
                Assert.Equal(pendingDownloads, NetworkDownloadStatusCache.Instance.GetNetworkDownloads().Single().Downloads);
                // The wait counts from the first result: polling once a second adds at least two
                // calls in 2300 ms, and polling every five seconds adds none.
                Thread.Sleep(2300);
                return server.DownloadCalls;
            }
            finally
            {
                // Stop here also clears the cache, which the test checks after the second run.
                NetworkDownloadStatusCache.Instance.Stop();
                RemotingServices.Disconnect(server);
                fixture.Publish();
            }
        }

        [Fact]
        public void PendingDownloads_ArePolledEverySecond_NoneEveryFiveSeconds()
        {
            // Four pending: the first call plus at least two more, so three or more in total.
            Assert.True(CallsInTwoSeconds(4) >= 3);
            // None pending: only the first call lands in the window.
            Assert.Equal(1, CallsInTwoSeconds(0));
            Assert.Null(NetworkDownloadStatusCache.Instance.GetNetworkDownloads());
        }
    }
}
