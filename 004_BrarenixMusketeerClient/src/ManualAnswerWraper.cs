/*
 * Matches replies to manual operations (output, input, reader, relock-all, group outputs and event
 * close) against the request stored in its properties, and passes the outcome to the form that
 * asked. Callers set Manual, Manuals, ManualsOutput or EventPanelInfo before replies arrive. While
 * Active, Handler picks a branch from the reply's ACCommand. Most branches end in ResultByForm,
 * which removes this wrapper from EventManager by name, so one accepted reply ends the request.
 * The ManualsOutput and Manuals branches leave it registered.
 */
using System;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using System.Windows.Forms;
using System.Linq;

namespace Brarenix.Musketeer.Client
{
    public sealed class ManualAnswerWraper : EventWrapper
    {
        private static ManualAnswerWraper inst;
        /// <summary>
        /// Alarm row acknowledged by the EventClose branch. If it is null when such a reply
        /// arrives, the branch throws and the catch logs the error.
        /// </summary>
        public EventPanelInfo EventPanelInfo { get; set; }
        /// <summary>
        /// Single request used to filter replies by IdPanel, ManualType and the requested ids in
        /// arrId.
        /// </summary>
        public ManualOperaionInfo Manual { get; set; }
        public ManualOperaionInfo[] Manuals { get; set; }
        /// <summary>
        /// When non-empty, every OutputOperation reply goes to the frmOutputGroupClose run form
        /// instead of the single-request checks.
        /// </summary>
        public ManualOperaionInfo[] ManualsOutput { get; set; }
        public static ManualAnswerWraper Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new ManualAnswerWraper();
                }
                return inst;
            }
        }
        private ManualAnswerWraper() : base()
        {
            MessageHandler.Instance.ManualOperationEventReceived += new EventHandler<DeviceEventArgs>(Handler);
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.ManualOperationEventReceived -= new EventHandler<DeviceEventArgs>(Handler);
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (Active)
            {
                try
                {
                    var dea = e as DeviceEventArgs;

                    if (dea == null)
                        return;

                    // ACCommand is cast to eManual. A value without a case falls through the
                    // switch and nothing happens.
                    eManual mop = (eManual)dea.ACCommand;
                    switch (mop)
                    {
                        case eManual.OutputOperation:
                            // This returns even when GetRunForm yields null. So the later output
                            // checks never run while ManualsOutput has entries, and the wrapper
                            // stays registered.
                            if (ManualsOutput != null && ManualsOutput.Length > 0)
                            {
                                var cwb = frmOutputGroupClose.GetRunForm();
                                if (cwb != null)
                                    cwb.HandleManualOperation(dea.EntityArr, dea.Succeed);
                                return;
                            }
                            // A one-output request with frmDoorOpen open completes only when that
                            // door's panel and output equal the request's. The wrapper is removed
                            // before the form is told.
                            if (Manual != null && Manual.arrId.Length == 1 && frmMain.childForms.ContainsKey("frmDoorOpen"))
                            {
                                frmDoorOpen frm = (frmDoorOpen)frmMain.childForms["frmDoorOpen"][0];
                                if (frm.Door.IdPanel == Manual.IdPanel && frm.Door.IdOutput == Manual.arrId[0])
                                {
                                    EventManager.Instance.RemoveWrapper("ManualAnswerWraper");
                                    frm.ManualResult(Manual.IdPanel, dea.Succeed);
                                    return;
                                }
                            }
                            if (Manual != null && Manual.ManualType == eManual.OutputOperation && Manual.arrId.Length == dea.EntityArr.Length)
                            {
                                var inout = dea.EntityArr.Cast<InOutInfo>().ToArray();
                                List<int> lst = new List<int>(Manual.arrId);
                                // The reply is dropped if any returned entry has an id not in
                                // arrId or a different panel. Order is free: for request {5,7} on
                                // panel 2, replies (7,2),(5,2) pass but (5,3) returns. When the
                                // counts differ, this check is skipped.
                                if (lst.Where((t, i) => !lst.Contains(inout[i].IdInOut) || (Manual.IdPanel != inout[i].IdPanel)).Any())
                                    return;
                            }
                            // The door-list form takes precedence over ResultByForm, and the
                            // wrapper stays registered afterwards.
                            if (Manuals != null && Manuals.Length > 0 && frmMain.childForms.ContainsKey("frmDoorsOpen"))
                            {
                                frmDoorsOpen frm = (frmDoorsOpen)frmMain.childForms["frmDoorsOpen"][0];
                                frm.HandleManualOperation(dea.EntityArr, dea.Succeed);
                                break;
                            }
                            ResultByForm(dea);
                            break;
                        case eManual.InputOperation:
                            if (Manual != null && Manual.ManualType == eManual.InputOperation && Manual.arrId.Length == dea.EntityArr.Length)
                            {
                                var inout = dea.EntityArr.Cast<InOutInfo>().ToArray();
                                List<int> lst = new List<int>(Manual.arrId);
                                if (lst.Where((t, i) => !lst.Contains(inout[i].IdInOut) || (Manual.IdPanel != inout[i].IdPanel)).Any())
                                    return;
                            }
                            ResultByForm(dea);
                            break;
                        case eManual.ReaderOperation:
                            if (Manual != null && Manual.ManualType == eManual.ReaderOperation && Manual.arrId.Length == dea.EntityArr.Length)
                            {
                                // Readers are matched by wReader against the
                                // requested ids.
                                var inout = dea.EntityArr.Cast<ReaderInfo>().ToArray();
                                List<int> lst = new List<int>(Manual.arrId);
                                if (lst.Where((t, i) => !lst.Contains(inout[i].wReader) || (Manual.IdPanel != inout[i].IdPanel)).Any())
                                    return;
                            }
                            ResultByForm(dea);
                            break;
                        case eManual.RelockAll:
                            // Relock-all is accepted only for the panel in the first returned
                            // entity. An empty EntityArr throws, which the catch logs.
                            if (Manual != null && Manual.ManualType == eManual.RelockAll && Manual.IdPanel == dea.EntityArr[0].ID)
                            {
                                ResultByForm(dea);
                            }
                            break;
                        case eManual.GroupOutputs:
                            if (Manual != null && Manual.ManualType == eManual.GroupOutputs && Manual.IdPanel == dea.EntityArr[0].ID)
                            {
                                ResultByForm(dea);
                            }
                            break;
                        case eManual.EventClose:
                            // Marks the stored alarm as acknowledged, writes it to the server, and
                            // refreshes its row in the events grid before finishing.
                            EventPanelInfo.eAlarmHandler = (byte)eAlarmHandler.AckItem;
                            frmServerRequest.Events_UpdateEventAlarm(EventPanelInfo);
                            Program.frmMainObj.fEvents.UpdateAlarmRow(EventPanelInfo);
                            ResultByForm(dea);
                            break;
                    }

                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex, true);
                }
            }
        }

        /// <summary>
        /// Removes this wrapper by its registered name. If a test-mode frmPanelCompManual is open,
        /// it first records 1 for success or 2 for failure in OperationResult. The trailing call
        /// removes the wrapper whether or not that form exists.
        /// </summary>
        private static void ResultByForm(DeviceEventArgs dea)
        {
            if (frmMain.childForms.ContainsKey("frmPanelCompManual"))
            {
                frmPanelCompManual frm = (frmPanelCompManual)frmMain.childForms["frmPanelCompManual"][0];
                if (frm.TestMode)
                {
                    frm.OperationResult = dea.Succeed ? 1 : 2;
                    EventManager.Instance.RemoveWrapper("ManualAnswerWraper");
                }
            }
            EventManager.Instance.RemoveWrapper("ManualAnswerWraper");

        }

    }
}
