/*
 * Handles camera recording-status messages. For Vallafen cameras it opens or closes a recording
 * popup and updates the status map, for Hikvision and Dahua cameras it first checks the licence,
 * and for every camera that passes it adds an event row. The single instance subscribes to
 * RecordStatusReceived on first access through Instance and unsubscribes in Dispose. Handler runs
 * the base handler and returns unless the wrapper is Active.
 */
using System;
using System.Linq;
using Brarenix.Musketeer.Client.PopUpForms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.VallafenLib;

namespace Brarenix.Musketeer.Client
{
    public class RecordStatusWrapper : AddRowWrapper
    {
        private static RecordStatusWrapper inst;
        public static RecordStatusWrapper Instance { get { return inst ?? (inst = new RecordStatusWrapper()); } }

        private RecordStatusWrapper()
        {
            MessageHandler.Instance.RecordStatusReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.RecordStatusReceived -= Handler;
        } 

        #region methods
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (!Active)
                return;

            try
            {
                RecordStatusReceivedEventArgs e_ = (RecordStatusReceivedEventArgs)e;

                // Vallafen cameras go through popup and status map handling before the row is
                // added; other camera types skip both.
                if (e_.Camera is CameraVallaFenInfo)
                {

                    if (e_.Record)
                    {
                        // A popup opens only when this computer has recording popups enabled,
                        // Vallafen has not failed and the camera is not already shown on screen.
                        if (e_.Options != null && e_.Options.Any(opt => opt.tPCName == Program._computerName && opt.bPopupVallafenRecording) &&
                            !Program.frmMainObj.VallafenFailed && !ScreenObject.CameraBusy(((CameraVallaFenInfo)e_.Camera).tCameraIdent))
                        {
                            // The popup gets a zero close time with the timer flag set.
                            ShowCameraPopup(e_.EventInfo, e_.Camera, new TimeSpan(), true);
                        }
                    }
                    else // close
                    {
                        // A stop status closes the popup for this camera by its identity string,
                        // with no check of the option settings.
                        EventWrapper.CloseCameraPopup(((CameraVallaFenInfo)e_.Camera).tCameraIdent);
                    }

                    ChangeStatusStatusMap(e_);
                }
                else if (e_.Camera is HikVisionCameraInfo)
                {
                    // Without the Hikvision licence the message is dropped with no row; the Dahua
                    // branch below works the same way.
                    if (!Program._LicenseInfo.bHikvision)
                        return;
                }
                else if (e_.Camera is DahuaCameraInfo)
                {
                    if (!Program._LicenseInfo.bDahua)
                        return;
                }

                // Cameras of any other type reach this point with no extra checks.
                AddRow(e_.EventInfo);

            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        ///  This function change camera status in StatusMap
        /// </summary>
        /// <param name="e">Argument contains camera name and recording status</param>
        private static void ChangeStatusStatusMap(RecordStatusReceivedEventArgs e)
        {
            // Only the first registered frmStatusMap is updated, and only while it is open and not
            // in map design mode.
            if (frmMain.childForms.ContainsKey("frmStatusMap"))
            {
                var frmStatusMap = (frmStatusMap)frmMain.childForms["frmStatusMap"][0];
                if (!frmStatusMap.MapDesignMode)
                {
                    frmStatusMap.ChangeCameraStatus(e);
                }
            }

        }

        #endregion
    }
}
