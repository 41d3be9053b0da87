/*
 * A singleton polls frmServerRequest.GetDownloadsStatus on a background task and keeps the latest
 * array under a lock for GetNetworkDownloads to read. NetworkConnectionStatusCache.Start also
 * starts it. The wait between polls adapts to activity: 1 s while any downloads, failures or
 * upgrades are reported, 5 s just after, then 30 s once quiet for a while. Stop cancels the loop
 * and clears the cache to null.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    public class NetworkDownloadStatusCache : IDisposable
    {
        private DownloadsStatusInfo[] Downloads { get; set; }

        public static readonly NetworkDownloadStatusCache Instance;
        static NetworkDownloadStatusCache() => Instance = new NetworkDownloadStatusCache();

        private readonly object downloadsLock = new object();
        private NetworkDownloadStatusCache() { }

        private CancellationTokenSource cts;

        public void Start()
        {
            if (cts != null) return;
            cts = new CancellationTokenSource();
            var t = Task.Run(() => QueryDownloads(cts.Token), cts.Token).ConfigureAwait(false);
        }

        public void Stop()
        {
            try
            {
                if (cts == null) return;

                cts.Cancel();
                cts.Dispose();
                cts = null;

                lock (downloadsLock)
                {
                    Downloads = null;
                }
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

        private async Task QueryDownloads(CancellationToken token)
        {
            try
            {
                var Interval = TimeSpan.FromSeconds(5);
                // Counts polls since the last active one: reset to 0 on activity, incremented
                // after each successful poll.
                var runs = 0;

                while (true)
                {
                    token.ThrowIfCancellationRequested();

                    try
                    {
                        var stats = frmServerRequest.GetDownloadsStatus();

                        // A null reply or an all-zero total counts as idle. Trace: after an active
                        // poll runs is 1, so the next five idle polls (runs 1 to 5) wait 5 s; from
                        // the sixth idle poll runs exceeds 5 and the wait becomes 30 s. At startup
                        // runs begins at 0, giving six 5 s waits first.
                        if (stats != null && stats.Sum(d => d.Downloads + d.Failed + d.Upgrades) > 0)
                        {
                            Interval = TimeSpan.FromSeconds(1);
                            runs = 0;
                        }
                        else if (runs > 5)
                        {
                            Interval = TimeSpan.FromSeconds(30);
                        }
                        else
                        {
                            Interval = TimeSpan.FromSeconds(5);
                        }

                        lock (downloadsLock)
                        {
                            // Stored even when null or idle, so readers get the latest successful
                            // reply.
                            Downloads = stats;
                        }
                        // An exception above skips this increment and leaves Interval unchanged,
                        // so failed polls neither advance toward 30 s nor change the pace.
                        runs++;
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

        public DownloadsStatusInfo[] GetNetworkDownloads()
        {
            var ds = new DownloadsStatusInfo[0];

            lock (downloadsLock)
            {
                // Null before the first poll completes and after Stop.
                ds = Downloads;
            }

            return ds;
        }
    }
}
