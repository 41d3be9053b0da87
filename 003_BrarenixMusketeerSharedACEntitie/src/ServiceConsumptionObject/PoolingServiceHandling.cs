using System;
using System.Threading;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace ServiceConsumptionObject
{
    /// <summary>
    /// The requests side: every call of the client and the watchdog goes through its _service.
    /// A timer asks the server every few seconds whether it is alive, and ConnectionStatus tells
    /// when that answer changes, or when the server answering is a new one.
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
        private bool loggedOn;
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
                bool now, known = false;
                try
                {
                    known = _service.isLogin(ConsumerName);
                    now = true;
                }
                catch
                {
                    now = false;
                }
                // A server that no longer knows this consumer's logon was started since the last
                // poll: it answers again, however short the restart.
                if ((now != connected || (loggedOn && !known)) && !Disposed)
                {
                    connected = now;
                    // On a pool thread: a listener that waits (the client's logon dialog) must not
                    // hold the polls.
                    ThreadPool.QueueUserWorkItem(state => OnConnectionStatus(now));
                }
                loggedOn = known;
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
