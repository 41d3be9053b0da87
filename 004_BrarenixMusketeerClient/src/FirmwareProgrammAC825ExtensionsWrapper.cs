/*
 * Updates the panel firmware form when the server reports the result of programming AC825
 * extensions. The singleton subscribes to MessageHandler on first access and unsubscribes in
 * Dispose. Handler skips work when the wrapper is inactive or the args are not DeviceEventArgs.
 * Otherwise the status routine moves itself onto the grid's thread and finds the row for the
 * reported panel. It writes system status, programming status, note and firmware version to that
 * row, then sets the form's TestMode.
 */
using Brarenix.Musketeer.Client.PopUpForms;
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>Class for subscribing and handling panels firmware event. Controller's server events are handled here.</summary>
    internal class FirmwareProgrammAC825ExtensionsWrapper : EventWrapper
    {
        /// <summary>
        /// Null until Instance is first read; creating the instance subscribes its handler.
        /// </summary>
        private static FirmwareProgrammAC825ExtensionsWrapper inst;

        public static FirmwareProgrammAC825ExtensionsWrapper Instance
        {
            get { return inst ?? (inst = new FirmwareProgrammAC825ExtensionsWrapper()); }
        }

        private FirmwareProgrammAC825ExtensionsWrapper()
        {
            MessageHandler.Instance.FirmwareProgrammAC825ExtensionsReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.FirmwareProgrammAC825ExtensionsReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);

            if (Active)
            {
                var args = e as DeviceEventArgs;
                if (args == null)
                    return;
                FirmwareProgrammAC825ExtensionsStatus(args);
            }
        }

        /// <summary>Update panel statuses in the Firmware form when server programming status occurs.</summary>
        /// <param name="e">Contains updated panel that is to update.</param>
        private static void FirmwareProgrammAC825ExtensionsStatus(DeviceEventArgs e)
        {
            try
            {
                // Does nothing unless a frmPanelFirmware is open, and only the first open instance
                // is updated.
                if (frmMain.childForms.ContainsKey("frmPanelFirmware"))
                {
                    var frm = (frmPanelFirmware)frmMain.childForms["frmPanelFirmware"][0];
                    if (frm.grdFoundPanels.InvokeRequired)
                    {
                        // Calls itself again on the grid's thread and returns, so all grid writes
                        // happen there.
                        frm.grdFoundPanels.Invoke(new DeviceEventArgsDelegate(FirmwareProgrammAC825ExtensionsStatus), e);
                        return;
                    }

                    // A row matches when its colAddress value equals the reported panel's
                    // IdHardware and the form's panel has the same IdNetwork; the break at the end
                    // means only the first match is written.
                    foreach (var row in frm.grdFoundPanels.Rows.Cast<DataGridViewRow>().Where(row => (int)row.Cells["colAddress"].Value == ((BasePanelInfo)e.EntityArr[0]).IdHardware
                         && ((BasePanelInfo)frm.baseEntityInfo).IdNetwork == ((BasePanelInfo)e.EntityArr[0]).IdNetwork))
                    {
                        var statusSystem = String.Empty;
                        var statusProgramming = string.Empty;
                        var note = string.Empty;

                        // A wStatusManual value outside these four cases leaves system status,
                        // programming status and note empty.
                        switch ((eProgramAC825Extensions) e.EntityArr[0].wStatusManual)
                        {
                            case eProgramAC825Extensions.Succeed:

                                // firmware connected
                                statusSystem = Strings.strConnected;
                                statusProgramming = Strings.strSucceed;
                                note = string.Empty;
                                break;
                            case eProgramAC825Extensions.NoAnswer:

                                statusSystem = Strings.strUnknown;
                                statusProgramming = Strings.strFailed;
                                note = Strings.strYou_must_to_turn_off_before_the_pressing_of_theOKand_turn_on_after_the_pressing;
                                break;
                            case eProgramAC825Extensions.Fail:
                                statusSystem = Strings.strUnknown;
                                statusProgramming = Strings.strFailed;
                                note = Strings.strTry_again;
                                break;
                            case eProgramAC825Extensions.CommunicationProblem:
                                statusSystem = Strings.strUnknown;
                                statusProgramming = Strings.strUnknown;
                                note = Strings.strCommunicationProblems;
                                break;
                        }

                        var firmware = Strings.strUnknown;

                        // take system status and firmware version from the panel info
                        var panelInfo = e.EntityArr[0] as BasePanelInfo;
                        if (panelInfo != null && panelInfo.ID > 0)
                        {
                            // Only an Unknown system status is replaced, by Enable or Disabled
                            // from bEnabled. For example, NoAnswer for an enabled panel with ID 5
                            // shows Enable, Failed and the power-cycle note, while Succeed keeps
                            // Connected.
                            if (statusSystem == Strings.strUnknown)
                            {
                                statusSystem = panelInfo.bEnabled ? Strings.strEnable : Strings.strDisabled;
                            }

                            // Firmware stays Unknown unless the panel has a positive ID and a
                            // non-empty tFirmware.
                            if (!string.IsNullOrEmpty(panelInfo.tFirmware))
                            {
                                firmware = panelInfo.tFirmware;
                            }
                        }

                        row.Cells["colSystemStatus"].Value = statusSystem;
                        row.Cells["colProgrammingStatus"].Value = statusProgramming;
                        row.Cells["colNote"].Value = note;
                        row.Cells["colCheck"].Tag = "c";
                        row.Cells["FWVersion"].Value = firmware;
                        break;
                    }
                    // TestMode is set after the loop, whether or not a row matched.
                    frm.TestMode = 7;

                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
    }
}
