/*
 * Checks that panel replies fed straight into a wrapper's Handler change the open find-panels or
 * panel-firmware window. Each test shows a real form, registers the wrapper with EventManager,
 * passes a DeviceEventArgs built by Reply to Handler, and asserts on the form's grid or fields.
 * The form is closed in finally so a failed assert does not leave it open. The constructor sets
 * Program's two culture properties before any form is built, so displayed texts are formatted
 * under the invariant culture.
 */
using System;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Client.PopUpForms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Xunit;

namespace Brarenix.Tests.Client
{
    /// <summary>
    /// The panel search and panel test replies reach the open find-panels and firmware windows
    /// through their wrappers.
    /// </summary>
    public class PanelSearchWrapperTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the cultures are set again before every
        /// test; the null target means the two properties are static.
        /// </summary>
        public PanelSearchWrapperTests()
        {
            // The operator's cultures, as the logon sets them from the server's settings.
            foreach (string name in new[] { "CurrentCulture", "CurrentUiCulture" })
                typeof(Program).GetProperty(name).SetValue(null, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Wraps the one panel as the reply's only entity and takes the network argument from the
        /// panel's own IdNetwork, so the two always agree.
        /// </summary>
        private static DeviceEventArgs Reply(AC215Commands command, BasePanelInfo panel)
        {
            return new DeviceEventArgs(command, new BaseEntityInfo[] { panel }, panel.IdNetwork, true);
        }

        [Fact]
        public void FindPanels_AddsANewPanelOnceUpdatesItAndEndsOnAnotherNetwork()
        {
            // The form's network ID 3 is what the replies are matched against: panels on network 3
            // are listed, and one on network 4 ends the search.
            using (var frm = new frmFindPanels { baseEntityInfo = new NetworkInfo { ID = 3 } })
            {
                // The form is shown before any reply so that the wrapper has an open window to
                // deliver to.
                frm.Show();
                try
                {
                    EventManager.Instance.AddWrapper(FindPanelsWrapper.Instance);
                    // First reply: hardware 5 on network 3, with bVersionOK set and no status,
                    // which the test expects as a new row.
                    FindPanelsWrapper.Instance.Handler(null, Reply(AC215Commands.f_Msg_Panel_Idle,
                        new PanelInfo { IdNetwork = 3, IdHardware = 5, bVersionOK = true, tFirmware = "v1" }));

                    Assert.Equal(1, frm.grdFoundPanels.Rows.Count);
                    var row = frm.grdFoundPanels.Rows[0];
                    // Expected description for this reply: the network 3, a backslash, the panel
                    // text, a space and the hardware number 5.
                    Assert.Equal("3\\" + Strings.strPanel + " 5", row.Cells["colDescription"].Value);
                    Assert.Equal(Strings.strNew, row.Cells["colNetwork"].Value);
                    // The row's Tag holds the panel, and it is expected to be enabled although the
                    // reply left bEnabled unset.
                    Assert.True(((BasePanelInfo)row.Tag).bEnabled);

                    // The same panel again (now answering) updates its row.
                    FindPanelsWrapper.Instance.Handler(null, Reply(AC215Commands.f_Msg_Panel_Idle,
                        new PanelInfo { IdNetwork = 3, IdHardware = 5, wStatus = 1, tFirmware = "v2" }));
                    // Still one row: the same network and hardware match the existing row instead
                    // of adding a second.
                    Assert.Equal(1, frm.grdFoundPanels.Rows.Count);
                    Assert.Equal(Strings.strConnected, frm.grdFoundPanels.Rows[0].Cells["colNetwork"].Value);
                    Assert.Equal("v2", frm.grdFoundPanels.Rows[0].Cells["colFirmware"].Value);

                    // A panel of another network ends the search.
                    FindPanelsWrapper.Instance.Handler(null, Reply(AC215Commands.f_Msg_Panel_Idle,
                        new PanelInfo { IdNetwork = 4, IdHardware = 6 }));
                    // The grid's Tag set to "s" is the marker the test expects once the search has
                    // ended, and the wrapper must also be inactive.
                    Assert.Equal("s", frm.grdFoundPanels.Tag);
                    Assert.False(FindPanelsWrapper.Instance.Active);
                }
                finally
                {
                    frm.Close();
                }
            }
        }

        [Fact]
        public void PanelTest_ChecksTheChosenFirmwareAgainstThePanelsModel()
        {
            // The form's panel ID 7 matches the reply's panel, TestMode starts at 1, and the
            // chosen firmware file is compared with the one the panel reports.
            using (var frm = new frmPanelFirmware { baseEntityInfo = new PanelInfo { ID = 7 }, TestMode = 1, Firmware = "AC215v04_08_20.hex" })
            {
                frm.Show();
                try
                {
                    EventManager.Instance.AddWrapper(TestPanelWrapper.Instance);
                    TestPanelWrapper.Instance.Handler(null, Reply(AC215Commands.PanelIOSettings,
                        new PanelInfo { ID = 7, wACType = eACType.AC215, tBootloader = "btl_ac215IPv3_00", tFirmware = "ac215v04_08_11.hex" }));

                    // After the reply, TestMode holds Responses.Compatible as an int: an AC215
                    // panel reporting this bootloader and firmware accepts the chosen file.
                    Assert.Equal((int)Responses.Compatible, frm.TestMode);
                    // The reported bootloader is not treated as an old one.
                    Assert.False(frm.OldBoot);
                    // Each test handles one reply.
                    Assert.False(TestPanelWrapper.Instance.Active);
                }
                finally
                {
                    frm.Close();
                }
            }
        }
    }
}
