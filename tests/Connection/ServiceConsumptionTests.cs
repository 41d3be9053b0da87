/*
 * Checks the client's remoting consumers, the PoolingServiceHandling and CallBackServiceHandling
 * singletons, against a server object hosted in the test process. RemotingServerFixture opens a
 * TCP channel on the loopback address and publishes a TestServer under
 * AbsServiceHandling.ServiceUri. xUnit gives every class in the "Remoting" collection that one
 * fixture and runs those classes one after another. TestServer records what the consumers send:
 * alive calls, the caller's name from the call context, and the subscriber's name, type and
 * callback. The tests withdraw, republish or replace the server, then wait for the consumers'
 * polling to report the change or to subscribe again. The consumers are singletons that outlive
 * each test, so every test removes its handlers and republishes the server in finally.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Connection
{
    /// <summary>
    /// A server object published over remoting on 127.0.0.1, at the port the consumers use when
    /// the config file names none, and reached through the consumers' own singletons.
    /// </summary>
    public sealed class RemotingServerFixture : IDisposable
    {
        /// <summary>
        /// Public and replaced by Restart, so tests must read fixture.Server each time rather than
        /// keep a reference to it.
        /// </summary>
        public TestServer Server = new TestServer();
        /// <summary>
        /// Kept so Dispose can unregister the same channel it registered.
        /// </summary>
        private readonly TcpChannel channel;

        public RemotingServerFixture()
        {
            IDictionary props = new Hashtable();
            // The consumers' own default port, so they find this server without any setting of
            // their own.
            props["port"] = AbsServiceHandling.DefaultPort;
            props["name"] = "test-server";
            // Binds only to loopback, so the server is reachable from this machine alone.
            props["bindTo"] = "127.0.0.1";
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            // Full lets the server accept the consumer's IACCSCallback object reference passed to
            // Subscribe, which the default filter level refuses.
            serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
            channel = new TcpChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider);
            ChannelServices.RegisterChannel(channel, false);
            Publish();
        }

        public void Publish()
        {
            // After a Withdraw this puts the same object back under the URI, so its fields, such
            // as Subscriber and Callback, survive the cycle.
            RemotingServices.Marshal(Server, AbsServiceHandling.ServiceUri, typeof(IACCSService));
        }

        public void Withdraw()
        {
            // Calls through the consumers' proxies fail from here on, which their polling takes as
            // the server being down.
            RemotingServices.Disconnect(Server);
        }

        /// <summary>
        /// A new server in place of the old one, quicker than a poll: it knows no consumer.
        /// </summary>
        public void Restart()
        {
            // Withdraw first frees the URI for the new object; the new TestServer starts with
            // Subscriber and Callback null and AliveCalls at zero.
            Withdraw();
            Server = new TestServer();
            Publish();
        }

        public void Dispose()
        {
            // The server is disconnected before the channel goes, so the port is released at the
            // end of the collection.
            Withdraw();
            ChannelServices.UnregisterChannel(channel);
        }
    }

    /// <summary>
    /// Implements only the contracts these tests call; the proxy dispatches by contract.
    /// </summary>
    public sealed class TestServer : MarshalByRefObject, IRun, IServerStatusOperations, IOperator
    {
        /// <summary>
        /// Incremented with Interlocked because remoting calls arrive on channel threads.
        /// </summary>
        public int AliveCalls;
        /// <summary>
        /// The value the consumer put in the logical call context under ConsumerKey, which travels
        /// with the call.
        /// </summary>
        public object AliveCaller;
        /// <summary>
        /// The last Subscribe overwrites all three fields; Unsubscribe clears only Callback.
        /// </summary>
        public string Subscriber;
        public SubsciberListEnum SubscriberType;
        public IACCSCallback Callback;

        public RunInfo GetRun()
        {
            // Hebrew marks the answer as coming from this object.
            return new RunInfo { iLanguage = eLanguage.Hebrew };
        }

        /// <summary>
        /// Members the tests never call throw, so an unexpected call fails the test.
        /// </summary>
        public RunInfo GetRunWithPcName(string pcName) { throw new NotSupportedException(); }
        public void UpdateRun(RunInfo run, string pcName) { throw new NotSupportedException(); }

        /// <summary>
        /// True only for the last subscriber's name, so clearing Subscriber makes the server look
        /// as if it lost that consumer.
        /// </summary>
        public bool isLogin(string consumerName) { return consumerName == Subscriber; }
        public void DisConnectOperator(string consumerName) { }
        public void ShowThatAlive()
        {
            AliveCaller = CallContext.LogicalGetData(AbsServiceHandling.ConsumerKey);
            Interlocked.Increment(ref AliveCalls);
        }

        public void Subscribe(string consumerName, SubsciberListEnum type, IACCSCallback callback)
        {
            Subscriber = consumerName;
            SubscriberType = type;
            Callback = callback;
        }

        public void Unsubscribe(string consumerName) { Callback = null; }

        // Any password logs the administrator on.
        public OperatorInfo[] GetOperators() { return new[] { new OperatorInfo { ID = OperatorInfo.ADMINISTRATOR_ID, tDesc = "Administrator" } }; }
        /// <summary>
        /// The id is ignored as well; the single administrator is returned.
        /// </summary>
        public OperatorInfo CheckPassword(string strPassword, int id) { return GetOperators()[0]; }
        public OperatorInfo GetOperatorById(int IdOper) { throw new NotSupportedException(); }
        public int InsertOperator(OperatorInfo oper) { throw new NotSupportedException(); }
        public void UpdateOperator(OperatorInfo oper, bool pas) { throw new NotSupportedException(); }
        public void DeleteOperator(int operID) { throw new NotSupportedException(); }

        /// <summary>
        /// A null lease keeps the published object alive for the whole run, including the long
        /// sleeps of the tests.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }
    }

    /// <summary>
    /// Ties RemotingServerFixture to the collection, so one server and one channel serve every test
    /// class marked "Remoting".
    /// </summary>
    [CollectionDefinition("Remoting")]
    public class RemotingCollection : ICollectionFixture<RemotingServerFixture> { }

    [Collection("Remoting")]
    public class ServiceConsumptionTests
    {
        private readonly RemotingServerFixture fixture;

        public ServiceConsumptionTests(RemotingServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void PoolingService_ReachesThePublishedObject()
        {
            // _service is the consumer's proxy, so this call travels over the TCP channel to
            // fixture.Server.
            RunInfo run = PoolingServiceHandling.Instance._service.GetRun();

            Assert.Equal(eLanguage.Hebrew, run.iLanguage);
            ((IServerStatusOperations)PoolingServiceHandling.Instance._service).ShowThatAlive();
            // Only a positive count is checked, because the server keeps counting across tests
            // until a Restart.
            Assert.True(fixture.Server.AliveCalls > 0);
            // The server knows which consumer calls.
            Assert.Equal(PoolingServiceHandling.Instance.ConsumerName, fixture.Server.AliveCaller);
        }

        [Fact]
        public void PoolingService_TellsWhenTheServerStopsAnsweringAndWhenItAnswersAgain_AndTheCallbackSubscribesAgain()
        {
            // The callback consumer subscribes before the server is withdrawn, so there is a
            // subscription to redo after it comes back.
            CallBackServiceHandling.Instance.SetSubsciberType(SubsciberListEnum.Visual);
            AutoResetEvent changed = new AutoResetEvent(false);
            // Starts true so that only a reported "down" can turn it false; the handler may run on
            // another thread and signals through changed.
            bool last = true;
            Action<bool> onStatus = up => { last = up; changed.Set(); };
            PoolingServiceHandling.Instance.ConnectionStatus += onStatus;
            bool withdrawn = false;
            try
            {
                // An earlier test may have withdrawn the server for a moment: one poll sees it up first.
                Thread.Sleep(6000);
                // Drops any signal raised during the sleep, so the next wait sees only the change
                // caused by Withdraw.
                changed.Reset();
                fixture.Withdraw();
                // Tells finally to republish if an assertion throws, so later tests find the
                // server.
                withdrawn = true;
                // Publish puts the same object back, so without this the last assertion would pass
                // even if no new Subscribe came.
                fixture.Server.Subscriber = null;
                // The wait is bounded, so a missing event fails the test instead of hanging it.
                Assert.True(changed.WaitOne(15000));
                Assert.False(last);

                fixture.Publish();
                withdrawn = false;
                Assert.True(changed.WaitOne(15000));
                Assert.True(last);
                // The subscriber name is back only if the consumer subscribed again once the
                // server answered.
                Assert.Equal(PoolingServiceHandling.Instance.ConsumerName, fixture.Server.Subscriber);
            }
            finally
            {
                if (withdrawn)
                    fixture.Publish();
                // The singleton's event outlives the test, so the handler must come off.
                PoolingServiceHandling.Instance.ConnectionStatus -= onStatus;
            }
        }

        [Fact]
        public void PoolingService_GoesOnTelling_WhileAListenerWaits()
        {
            ManualResetEvent release = new ManualResetEvent(false);
            AutoResetEvent changed = new AutoResetEvent(false);
            // The handler blocks until finally, as a modal dialog would; the second wait can
            // succeed only if the consumer raises the next status while the first call is still
            // blocked.
            Action<bool> onStatus = up => { changed.Set(); release.WaitOne(); };
            PoolingServiceHandling.Instance.ConnectionStatus += onStatus;
            bool withdrawn = false;
            try
            {
                Thread.Sleep(6000);
                changed.Reset();
                fixture.Withdraw();
                withdrawn = true;
                // The listener now waits, as the client's logon dialog does.
                Assert.True(changed.WaitOne(15000));
                fixture.Publish();
                withdrawn = false;
                Assert.True(changed.WaitOne(15000));
            }
            finally
            {
                // Released first, so blocked handler calls end even when an assertion failed.
                release.Set();
                if (withdrawn)
                    fixture.Publish();
                PoolingServiceHandling.Instance.ConnectionStatus -= onStatus;
            }
        }

        [Fact]
        public void CallBack_SubscribesAgain_WhenANewServerAnswersBetweenTwoPolls()
        {
            string received = null;
            Action<string, EventArgs> onEvent = (name, e) => received = name;
            CallBackServiceHandling.Instance.EventReceived += onEvent;
            try
            {
                CallBackServiceHandling.Instance.SetSubsciberType(SubsciberListEnum.Visual);
                // One poll sees this consumer known to the server.
                Thread.Sleep(6000);
                // The new object has no subscriber or callback, and it is gone only for a moment,
                // so the consumer must see the new server without a long outage.
                fixture.Restart();

                // Waits up to 120 × 100 ms = 12 s for the consumer's new Subscribe to set
                // Callback.
                for (int i = 0; i < 120 && fixture.Server.Callback == null; i++)
                    Thread.Sleep(100);
                Assert.NotNull(fixture.Server.Callback);
                // Raise goes back over remoting to the consumer; the next line expects the event
                // delivered by the time Raise returns.
                fixture.Server.Callback.Raise("EntitiesChanged", EventArgs.Empty);
                Assert.Equal("EntitiesChanged", received);
            }
            finally
            {
                CallBackServiceHandling.Instance.EventReceived -= onEvent;
            }
        }

        [Fact]
        public void CallBack_SubscribesUnderTheConsumerName_AndServerEventsReachTheClient()
        {
            string received = null;
            Action<string, EventArgs> onEvent = (name, e) => received = name;
            CallBackServiceHandling.Instance.EventReceived += onEvent;
            try
            {
                CallBackServiceHandling.Instance.SetSubsciberType(SubsciberListEnum.Visual);

                // Checked without waiting, so SetSubsciberType must have subscribed by the time it
                // returned.
                Assert.Equal(PoolingServiceHandling.Instance.ConsumerName, fixture.Server.Subscriber);
                Assert.Equal(SubsciberListEnum.Visual, fixture.Server.SubscriberType);
                // Called through the proxy, and true because Subscriber now holds this consumer's
                // name.
                Assert.True(((IServerStatusOperations)PoolingServiceHandling.Instance._service).isLogin(PoolingServiceHandling.Instance.ConsumerName));
                fixture.Server.Callback.Raise("DeviceEventReceived", EventArgs.Empty);
                Assert.Equal("DeviceEventReceived", received);
            }
            finally
            {
                CallBackServiceHandling.Instance.EventReceived -= onEvent;
            }
        }
    }
}
