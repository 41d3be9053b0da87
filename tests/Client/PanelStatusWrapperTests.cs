/*
 * Checks that ChangePanelStatusWrapper opens a panel's lost-communication pop-up when it reports
 * Disconnected and closes it when it reports Connected. Status feeds one panel straight to the
 * wrapper's Handler, and Popups counts the matching windows in frmPopup.lstFloatingPopups. The
 * test swaps in the fixture's service and a main form whose run info asks for pop-ups on lost
 * communication. In finally it removes the wrapper, closes any pop-ups still listed and restores
 * both swapped values, because they are static state that other tests share.
 */
using System.Linq;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Tests.Server;
using ServiceConsumptionObject;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// A panel's status message opens or closes its lost-communication pop-up through the panel
    /// status wrapper, beside the panels' WPF grid it also refreshes where WPF runs.
    /// </summary>
    [Collection("Server")]
    public class PanelStatusWrapperTests
    {
        /// <summary>
        /// The server service from the shared ServerFixture; the Server collection gives every test
        /// in it the same instance.
        /// </summary>
        private readonly IACCSService service;

        public PanelStatusWrapperTests(ServerFixture fixture)
        {
            service = fixture.Service;
            // The operator's cultures, as the logon sets them from the server's settings.
            foreach (string name in new[] { "CurrentCulture", "CurrentUiCulture" })
                typeof(Program).GetProperty(name).SetValue(null, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static void Status(PanelInfo panel)
        {
            // Builds the same kind of idle message the panel search tests use, with the panel's
            // IdNetwork as the network argument.
            ChangePanelStatusWrapper.Instance.Handler(null, new DeviceEventArgs(AC215Commands.f_Msg_Panel_Idle, new BaseEntityInfo[] { panel }, panel.IdNetwork, true));
        }

        private static int Popups()
        {
            // Only windows that are neither disposed nor hidden count, so a pop-up that is closed
            // but still listed reads as gone.
            return frmPopup.lstFloatingPopups.OfType<frmPanelLostCommunication>().Count(p => !p.IsDisposed && p.Visible);
        }

        [Fact]
        public void ADisconnectedPanelOpensItsPopup_ItsReturnClosesIt_AndADisabledOneNeverOpensIt()
        {
            // Both values are static, so they are saved here and put back in finally.
            var savedMain = Program.frmMainObj;
            var savedService = PoolingServiceHandling.Instance._service;
            PoolingServiceHandling.Instance._service = service;
            // bPopupOnCommunicationLost is the run setting under which a lost panel opens its
            // pop-up.
            Program.frmMainObj = new frmMain { _runInfo = new RunInfo { bPopupOnCommunicationLost = true } };
            EventManager.Instance.AddWrapper(ChangePanelStatusWrapper.Instance);
            // One panel object is reused for all three messages, with its fields changed between
            // them.
            var panel = new PanelInfo { ID = 9301, IdNetwork = 1, tDesc = "Lost panel", bEnabled = true, wStatus = (byte)ePanelStatus.Disconnected };
            try
            {
                Status(panel);
                Assert.Equal(1, Popups());

                panel.wStatus = (byte)ePanelStatus.Connected;
                Status(panel);
                Assert.Equal(0, Popups());

                // A disabled panel reporting Disconnected is expected to open no pop-up.
                panel.bEnabled = false;
                panel.wStatus = (byte)ePanelStatus.Disconnected;
                Status(panel);
                Assert.Equal(0, Popups());
            }
            finally
            {
                // The wrapper is removed by its name, undoing the AddWrapper call above.
                EventManager.Instance.RemoveWrapper("ChangePanelStatusWrapper");
                // The list is copied first so the loop does not walk it while Close may change it.
                foreach (var popup in frmPopup.lstFloatingPopups.OfType<frmPanelLostCommunication>().ToList())
                    popup.Close();
                Program.frmMainObj = savedMain;
                PoolingServiceHandling.Instance._service = savedService;
            }
        }
    }
}
