using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.Connection;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The client's start and its server requests, against the test server published on
    /// 127.0.0.1 (the Remoting collection: one remoting server, windows made one test at a time).
    /// </summary>
    [Collection("Remoting")]
    public class ClientStartTests
    {
        private readonly RemotingServerFixture fixture;

        public ClientStartTests(RemotingServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void InitRemoting_WithNoServerListening_IsFalse()
        {
            fixture.Withdraw();
            try
            {
                Assert.False(Program.InitRemoting());
            }
            finally
            {
                fixture.Publish();
            }
        }

        [Fact]
        public void ServerRequest_ReturnsTheServersAnswer_AndHandsItsErrorToTheCaller()
        {
            Assert.Equal(eLanguage.Hebrew, frmServerRequest.Run_GetRun().iLanguage);
            // TestServer refuses GetRunWithPcName.
            Assert.Throws<NotSupportedException>(() => frmServerRequest.Run_GetRun("pc"));
        }

        [Fact]
        public void ServerRequest_OverAShownWindow_WaitsInItsDialog_AndStillAnswersOrThrows()
        {
            using (Form owner = new Form())
            {
                owner.Show();
                Application.DoEvents();
                Assert.Equal(eLanguage.Hebrew, frmServerRequest.Run_GetRun().iLanguage);
                Assert.Throws<NotSupportedException>(() => frmServerRequest.Run_GetRun("pc"));
                // The waiting dialogs are closed and gone.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmServerRequest && !f.IsDisposed);
            }
        }
    }
}
