/*
 * A singleton polls frmServerRequest.GetNetworkConnectionStatus every 30 seconds on a background
 * task and keeps the latest array under a lock, so GetNetworkConnectionStatus reads a snapshot
 * without contacting the server. Start launches the loop and also starts
 * NetworkDownloadStatusCache. Stop cancels the loop, clears the snapshot to null and stops the
 * download cache.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    public class NetworkConnectionStatusCache : IDisposable
    {
        private NetworkConnectionStatusInfo[] NetworksStats { get; set; }

        public static readonly NetworkConnectionStatusCache Instance;
        static NetworkConnectionStatusCache() => Instance = new NetworkConnectionStatusCache();

        private readonly object netsLock = new object();
        private NetworkConnectionStatusCache() { }

        private CancellationTokenSource cts;

        public void Start()
        {
            // A second call while polling runs does nothing; after Stop sets cts back to null,
            // Start can launch a fresh loop.
            if (cts != null) return;
            cts = new CancellationTokenSource();
            var t = Task.Run(() => QueryNetworks(cts.Token), cts.Token).ConfigureAwait(false);
            NetworkDownloadStatusCache.Instance.Start();
        }

        public void Stop()
        {
            try
            {
                if (cts == null) return;

                cts.Cancel();
                cts.Dispose();
                cts = null;

                // Clearing under the lock makes readers see null rather than stale data once
                // polling has stopped.
                lock (netsLock)
                {
                    NetworksStats = null;
                }

                NetworkDownloadStatusCache.Instance.Stop();
            }
            catch (Exception ex)
            {
                ex.ErrorLog();
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private async Task QueryNetworks(CancellationToken token)
        {
            try
            {
                var Interval = TimeSpan.FromSeconds(30);

                while (true)
                {
                    // Cancellation surfaces as OperationCanceledException, here or from
                    // Task.Delay, and is caught below to end the loop quietly.
                    token.ThrowIfCancellationRequested();

                    var NetStats = new NetworkConnectionStatusInfo[0];

                    try
                    {
                        // A failed request is logged and leaves the previous snapshot in place;
                        // the loop still waits and tries again.
                        NetStats = frmServerRequest.GetNetworkConnectionStatus();

                        lock (netsLock)
                        {
                            NetworksStats = NetStats;
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.ErrorLog();
                    }

                    await Task.Delay(Interval, token).ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException)
            {
                // Nothing to do
            }
            catch (Exception ex)
            {
                ex.ErrorLog();
            }
        }

        public NetworkConnectionStatusInfo[] GetNetworkConnectionStatus()
        {
            var ns = new NetworkConnectionStatusInfo[0];

            lock (netsLock)
            {
                // Yields null before the first successful poll and after Stop; otherwise the same
                // array reference the loop stored, shared by every caller.
                ns = NetworksStats;
            }

            return ns;
        }
    }
}
