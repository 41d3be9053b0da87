using System;
using System.Runtime.Remoting;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace ServiceConsumptionObject
{
    /// <summary>
    /// The callback side: SetSubsciberType subscribes this client on the server with an object the
    /// server calls back, and EventReceived hands each server event on, by name, to the client.
    /// </summary>
    public sealed class CallBackServiceHandling : AbsServiceHandling
    {
        private static readonly Lazy<CallBackServiceHandling> instance = new Lazy<CallBackServiceHandling>(() => new CallBackServiceHandling());

        public static CallBackServiceHandling Instance
        {
            get { return instance.Value; }
        }

        /// <summary>
        /// Raised on a remoting thread for each event the server sends.
        /// </summary>
        public event Action<string, EventArgs> EventReceived;

        private readonly Callback callback;
        private bool subscribed;
        private SubsciberListEnum subscriberType;

        private CallBackServiceHandling()
        {
            callback = new Callback(this);
            // A restarted server has lost the subscription: it is made again once it answers.
            PoolingServiceHandling.Instance.ConnectionStatus += Resubscribe;
        }

        /// <summary>
        /// Subscribes this client as the given kind of subscriber. Throws when the server cannot be
        /// reached.
        /// </summary>
        public void SetSubsciberType(SubsciberListEnum type)
        {
            _service.Subscribe(ConsumerName, type, callback);
            subscriberType = type;
            subscribed = true;
        }

        private void Resubscribe(bool connected)
        {
            if (!connected || !subscribed)
                return;
            try
            {
                _service.Subscribe(ConsumerName, subscriberType, callback);
            }
            catch (Exception)
            {
                // The next time the server answers again brings the next try.
            }
        }

        public override void Dispose()
        {
            PoolingServiceHandling.Instance.ConnectionStatus -= Resubscribe;
            if (subscribed)
            {
                subscribed = false;
                try
                {
                    _service.Unsubscribe(ConsumerName);
                }
                catch (Exception)
                {
                    // A server that cannot be reached holds no subscription to end.
                }
                RemotingServices.Disconnect(callback);
            }
            base.Dispose();
        }

        private void OnEvent(string eventName, EventArgs e)
        {
            Action<string, EventArgs> handler = EventReceived;
            if (handler != null)
                handler(eventName, e);
        }

        /// <summary>
        /// Lives as long as the subscription: no lease ends it.
        /// </summary>
        private sealed class Callback : MarshalByRefObject, IACCSCallback
        {
            private readonly CallBackServiceHandling owner;

            public Callback(CallBackServiceHandling owner)
            {
                this.owner = owner;
            }

            public void Raise(string eventName, EventArgs e)
            {
                owner.OnEvent(eventName, e);
            }

            public override object InitializeLifetimeService()
            {
                return null;
            }
        }
    }
}
