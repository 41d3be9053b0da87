using System;
using System.Threading;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace ServiceConsumptionObject
{
    /// <summary>
    /// The requests side: every call of the client and the watchdog goes through its _service.
    /// A timer asks the server every few seconds whether it is alive, and ConnectionStatus tells
    /// when that answer changes.
    /// </summary>
    public sealed class PoolingServiceHandling : AbsServiceHandling
    {
        private const int POLL_PERIOD = 5000;

        private static readonly Lazy<PoolingServiceHandling> instance = new Lazy<PoolingServiceHandling>(() => new PoolingServiceHandling());

        public static PoolingServiceHandling Instance
        {
            get { return instance.Value; }
        }

        private readonly Timer timer;
        // The connection is taken as up: the program has just reached the server when it starts
        // listening to ConnectionStatus.
        private bool connected = true;
        private int polling;

        private PoolingServiceHandling()
        {
            timer = new Timer(Poll, null, POLL_PERIOD, POLL_PERIOD);
        }

        private void Poll(object state)
        {
            // A slow answer must not let polls pile up.
            if (Interlocked.Exchange(ref polling, 1) == 1)
                return;
            try
            {
                bool now;
                try
                {
                    ((IServerStatusOperations)_service).ShowThatAlive();
                    now = true;
                }
                catch
                {
                    now = false;
                }
                if (now != connected && !Disposed)
                {
                    connected = now;
                    OnConnectionStatus(now);
                }
            }
            finally
            {
                Interlocked.Exchange(ref polling, 0);
            }
        }

        public override void Dispose()
        {
            timer.Dispose();
            base.Dispose();
        }
    }
}
