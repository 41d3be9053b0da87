/*
 * Opens the watchdog's main form with the shared remoting server fixture and waits until its
 * labels show the server online and running.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.AxtraxWatchdog;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Tests.Connection;
using Xunit;

namespace Brarenix.Tests.Watchdog
{
    [Collection("Remoting")]
    public class MonitorConnectionTests
    {
        private readonly RemotingServerFixture fixture;

        public MonitorConnectionTests(RemotingServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void OpenedMonitorShowsTheAnsweringServerOnlineAndRunning()
        {
            using (var form = new MainForm())
            {
                // Controls.Find with true also searches nested containers, and Single fails if the
                // name is missing or used twice.
                var connection = (Label)form.Controls.Find("lblServerConnection", true).Single();
                var status = (Label)form.Controls.Find("lblServerStatus", true).Single();

                form.Show();
                var watch = Stopwatch.StartNew();
                // Application.DoEvents pumps messages so the form's updates run on this thread;
                // the loop gives up after 15 seconds.
                while (connection.Text != Strings.strOnlineService && watch.Elapsed < TimeSpan.FromSeconds(15))
                    Application.DoEvents();
                form.Close();

                Assert.Equal(Strings.strOnlineService, connection.Text);
                Assert.Equal(Strings.strRunning, status.Text);
            }
        }
    }
}
