/*
 * Drives the monitor's status panel and main form directly through their show methods, then reads
 * back label text and button state by control name. Expected strings are built from the shared
 * resource strings and enum names, so they follow any change to those. All three tests share the
 * "Remoting" collection and so run one after another.
 */
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.AxtraxWatchdog;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Xunit;

namespace Brarenix.Tests.Watchdog
{
    // Mono's WinForms is not safe to use from two threads at once: the monitor's windows are
    // made in one collection, one test after the other.
    [Collection("Remoting")]
    public class StatusPanelTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every nested level, and Single fails the test if the name is missing or
            // used twice, so no other label can be read by mistake.
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void NetworkCountsListOnlyPositiveStatusesBySection()
        {
            using (var panel = new CommonInfoPanel())
            {
                // The expected text shows each array indexed by status value: {0, 3} gives only
                // network status 1 with 3, because status 0 has a count of 0. The empty second
                // array adds no section. {2} gives HLX status 0 with 2.
                panel.ShowNetworksAndPanels(new[] { 0, 3 }, new int[0], new[] { 2 });

                string expected = Strings.strNetworks + ":\n" + ((eNetworkStatus)1).AsUpperCamelCaseName() + " 3"
                                  + "\n\n" + Strings.strHlxPanels + ":\n" + ((eHlxStatus)0).AsUpperCamelCaseName() + " 2";
                Assert.Equal(expected, Find<Label>(panel, "lblNetworks").Text);
            }
        }

        [Fact]
        public void ServerStatusShowsItsTextAndDatabaseWorkNamesTheAction()
        {
            using (var panel = new CommonInfoPanel())
            {
                var status = Find<Label>(panel, "lblServerStatus");

                // With no database work, the running status shows its own resource text.
                panel.ShowServerStatus(eServerStatus.Running, eDataBaseAction.NoDbWork);
                Assert.Equal(Strings.strRunning, status.Text);

                // During database work, the label names the action rather than the server status.
                panel.ShowServerStatus(eServerStatus.DBWork, eDataBaseAction.ImportEarlierDBAS525);
                Assert.Equal(Strings.strImport_earlier_database_fromAxTraxAS525ver425, status.Text);

                // DBWork paired with NoDbWork has no action to name, so the label is expected to
                // be empty.
                panel.ShowServerStatus(eServerStatus.DBWork, eDataBaseAction.NoDbWork);
                Assert.Equal("", status.Text);

                panel.ShowNetworksAndPanels(new[] { 0, 1 }, new int[0], new int[0]);
                // Setting the connection to offline must also clear the network counts that were
                // shown just before.
                panel.ServerConnection = ServerConnection.Offline;
                Assert.Equal(Strings.strOffline, Find<Label>(panel, "lblServerConnection").Text);
                Assert.Equal("", Find<Label>(panel, "lblNetworks").Text);
            }
        }

        [Fact]
        public void MonitorWithoutAServerProgramOffersNoRestart()
        {
            using (var form = new MainForm())
            {
                var restart = Find<Button>(form, "btnRestart");

                // A running status is expected to enable restart and report the connection as the
                // online service.
                form.ShowServer(new WatchdogMessageEventArgs(eServerStatus.Running, eDataBaseAction.NoDbWork));
                Assert.True(restart.Enabled);
                Assert.Equal(Strings.strOnlineService, Find<Label>(form, "lblServerConnection").Text);
                Assert.Equal(Strings.strRunning, Find<Label>(form, "lblServerStatus").Text);

                // An unknown status disables restart and switches the connection label to offline.
                form.ShowServer(new WatchdogMessageEventArgs(eServerStatus.Unknown, eDataBaseAction.NoDbWork));
                Assert.False(restart.Enabled);
                Assert.Equal(Strings.strOffline, Find<Label>(form, "lblServerConnection").Text);
            }
        }
    }
}
