/*
 * Checks that NetworkConnectionStatusCache fills itself from the server in the background and runs
 * the download cache beside it. It also checks that a repeated Start adds nothing and that Stop
 * empties both caches. NetworkStatusServer answers both status interfaces with one network and
 * counts calls with Interlocked, so increments from concurrent callers are not lost. WaitFor lets
 * a test wait for a background result instead of sleeping for a fixed time.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Remoting;
using System.Threading;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.Connection;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The network state side of a server: fixed pings and download counts, calls counted.
    /// </summary>
    public sealed class NetworkStatusServer : MarshalByRefObject, INetworkConnectionStatus, IDownloadsStatus
    {
        /// <summary>
        /// Public so tests can read the call counts and set PendingDownloads before publishing.
        /// </summary>
        public int NetworkCalls;
        public int DownloadCalls;
        /// <summary>
        /// Every download status reports this count, and the download tests set it to choose the
        /// polling interval they check.
        /// </summary>
        public int PendingDownloads;

        public NetworkConnectionStatusInfo[] GetNetworkConnectionStatus()
        {
            Interlocked.Increment(ref NetworkCalls);
            return new[] { new NetworkConnectionStatusInfo { NetworkId = 3, IP = "127.0.0.1", PingConnectionStatus = PingConnectionStatus.OK } };
        }

        public DownloadsStatusInfo[] GetDownloadsStatus()
        {
            Interlocked.Increment(ref DownloadCalls);
            // NetworkId 3 matches the network that GetNetworkConnectionStatus returns.
            return new[] { new DownloadsStatusInfo { NetworkId = 3, PanelId = 1, Downloads = PendingDownloads } };
        }

        public override object InitializeLifetimeService() { return null; }

        /// <summary>
        /// Waits up to five seconds for the condition; true if it came.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            // Checks the condition, then sleeps 20 ms between tries; after 5000 ms it returns
            // false, so a missing result fails an Assert.True instead of hanging.
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > 5000) return false;
                Thread.Sleep(20);
            }
            return true;
        }
    }

    [Collection("Remoting")]
    public class NetworkConnectionStatusCacheTests
    {
        private readonly RemotingServerFixture fixture;

        public NetworkConnectionStatusCacheTests(RemotingServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void Start_CachesTheServersNetworks_StartsTheDownloads_OnceOnly_AndStopClearsBoth()
        {
            NetworkStatusServer server = new NetworkStatusServer();
            fixture.Withdraw();
            RemotingServices.Marshal(server, AbsServiceHandling.ServiceUri, typeof(IACCSService));
            try
            {
                // The cache must be empty before Start, so nothing is left over from an earlier
                // test.
                Assert.Null(NetworkConnectionStatusCache.Instance.GetNetworkConnectionStatus());

                NetworkConnectionStatusCache.Instance.Start();
                NetworkConnectionStatusCache.Instance.Start();

                Assert.True(NetworkStatusServer.WaitFor(() => NetworkConnectionStatusCache.Instance.GetNetworkConnectionStatus() != null));
                Assert.Equal(3, NetworkConnectionStatusCache.Instance.GetNetworkConnectionStatus().Single().NetworkId);
                // The download cache runs beside it.
                Assert.True(NetworkStatusServer.WaitFor(() => NetworkDownloadStatusCache.Instance.GetNetworkDownloads() != null));
                // A second Start adds no second polling loop (the next poll is 30 seconds away).
                Thread.Sleep(500);
                // Exactly one call: a second loop would have made its own first call within the
                // half-second sleep.
                Assert.Equal(1, server.NetworkCalls);

                NetworkConnectionStatusCache.Instance.Stop();

                Assert.Null(NetworkConnectionStatusCache.Instance.GetNetworkConnectionStatus());
                Assert.Null(NetworkDownloadStatusCache.Instance.GetNetworkDownloads());
            }
            finally
            {
                // Stop is called again in finally so a failed assert does not leave polling
                // running into later tests.
                NetworkConnectionStatusCache.Instance.Stop();
                RemotingServices.Disconnect(server);
                fixture.Publish();
            }
        }
    }
}
