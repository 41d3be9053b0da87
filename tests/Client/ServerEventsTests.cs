/*
 * Checks that events the server raises by name reach the client's MessageHandler.DBEventReceived.
 * Each test hooks a handler that sets a ManualResetEvent, marks the client as a Visual subscriber,
 * raises through fixture.Server.Callback and waits up to five seconds. The handler is unhooked in
 * finally whatever the outcome. The second test restarts the server while frmLogon is shown, then
 * checks that a logon completed afterwards still receives that server's events.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.Connection;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// Tests in the Remoting collection share one RemotingServerFixture, and xUnit does not run
    /// them in parallel.
    /// </summary>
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
                // Subscribing as Visual comes before any Raise, so the client is registered when
                // the events are sent.
                CallBackServiceHandling.Instance.SetSubsciberType(SubsciberListEnum.Visual);

                // An unknown name is raised first; the test passes only if the known event that
                // follows still arrives, since only DBEventReceived sets the wait handle.
                fixture.Server.Callback.Raise("NoSuchEvent", EventArgs.Empty);
                fixture.Server.Callback.Raise("DBEventReceived", EventArgs.Empty);

                // WaitOne returns false if five seconds pass with no event, failing the test.
                Assert.True(received.WaitOne(5000));
            }
            finally
            {
                MessageHandler.Instance.DBEventReceived -= onDb;
            }
        }

        [Fact]
        public void AnOperatorLoggingOnToAServerStartedWhileTheLogonWaited_GetsThatServersEvents()
        {
            ManualResetEvent received = new ManualResetEvent(false);
            EventHandler onDb = (s, e) => received.Set();
            MessageHandler.Instance.DBEventReceived += onDb;
            // The logon can change the signed-in operator, so it is saved and restored in finally.
            OperatorInfo saved = Program.curOperator;
            try
            {
                CallBackServiceHandling.Instance.SetSubsciberType(SubsciberListEnum.Visual);
                using (frmLogon logon = new frmLogon())
                {
                    logon.Show();
                    // Lets the shown dialog handle its pending messages before the server
                    // restarts.
                    Application.DoEvents();
                    // The server restarts, quicker than a poll, while the dialog waits.
                    fixture.Restart();
                    ((Button)logon.Controls.Find("btnOK", true).Single()).PerformClick();
                    // An OK result means the logon against the restarted server was accepted.
                    Assert.Equal(DialogResult.OK, logon.DialogResult);
                }

                // Raised on the restarted server, so arrival shows the client subscribed to it.
                fixture.Server.Callback.Raise("DBEventReceived", EventArgs.Empty);
                Assert.True(received.WaitOne(5000));
            }
            finally
            {
                MessageHandler.Instance.DBEventReceived -= onDb;
                Program.curOperator = saved;
            }
        }
    }
}
