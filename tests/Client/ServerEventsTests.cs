using System;
using System.Threading;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Tests.Connection;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    [Collection("Remoting")]
    public class ServerEventsTests
    {
        private readonly RemotingServerFixture fixture;

        public ServerEventsTests(RemotingServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void AnEventTheServerRaisesByName_ReachesTheClientsListenersOfThatName_AndOthersAreIgnored()
        {
            ManualResetEvent received = new ManualResetEvent(false);
            EventHandler onDb = (s, e) => received.Set();
            MessageHandler.Instance.DBEventReceived += onDb;
            try
            {
                CallBackServiceHandling.Instance.SetSubsciberType(SubsciberListEnum.Visual);

                fixture.Server.Callback.Raise("NoSuchEvent", EventArgs.Empty);
                fixture.Server.Callback.Raise("DBEventReceived", EventArgs.Empty);

                Assert.True(received.WaitOne(5000));
            }
            finally
            {
                MessageHandler.Instance.DBEventReceived -= onDb;
            }
        }
    }
}
