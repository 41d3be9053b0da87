/*
 * Pops up live camera views or a still snapshot when an HLX alarm linked to a camera arrives,
 * limited to popup entries addressed to this computer. Handler drops events for Limited operators
 * and events dated before the client started. VideoPopup then picks the popup style from the link
 * settings and passes each item to the inherited ShowSnapshotPopupHLX or ShowCameraPopup.
 * Exceptions in either method are logged, not rethrown.
 */
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using System;
using System.Drawing;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    //this listener is a bit different from other similar Wrappers
    //the extra complication is because we have to select specific video windows according to the computer and camera
    //this is done in VideoPopup() 
    internal class HlxCameraLinkWrapper : PopupFormWrapper
    {
        #region Singleton implementation
        private static HlxCameraLinkWrapper inst;
        public static HlxCameraLinkWrapper Instance { get { return inst ?? (inst = new HlxCameraLinkWrapper()); } }
        #endregion

        private HlxCameraLinkWrapper()
        {
            MessageHandler.Instance.HlxCameraLinkReceived += Handler;
        }
        /// <summary>
        /// One shared converter turns the snapshot's raw data into an Image for every popup.
        /// </summary>
        private static readonly ImageConverter conv = new ImageConverter();

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (Active)
            {
                try
                {
                    var args = (HlxCameraLinkEventArgs)e;
                    // Ticks >= 0 keeps events dated at or after Program.dtClientStart, so alarms
                    // from before this client started are not popped up.
                    if (!Program.curOperator.Limited && ((args.Event.EventDate - Program.dtClientStart).Ticks >= 0))
                        VideoPopup(e);
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex, true);
                }
            }
        }

        private void VideoPopup(EventArgs e)
        {
            try
            {
                var args = (HlxCameraLinkEventArgs)e;
                // Only the minute and second parts of dtCameraTimeClose are used: a value of 2:30
                // gives a 150-second close time, and any hour part is dropped. Manual closing
                // gives a zero TimeSpan.
                var seconds = args.Link.eCameraCloseWindow == eCameraCloseWindow.Automatic ?
                        new TimeSpan(0, args.Link.dtCameraTimeClose.Minute, args.Link.dtCameraTimeClose.Second) :
                        new TimeSpan();
                switch (args.Link.eCameraPopupOption)
                {
                    case eCameraPopupOption.Static:
                        if (args.Snapshot != null)
                            foreach (var img in from pop in args.Popups where pop.tPCName == Program._computerName select (Image)conv.ConvertFrom(args.Snapshot.Snapshot))
                                ShowSnapshotPopupHLX(args.Event, args.Link, img, seconds);
                        break;
                    case eCameraPopupOption.One_Alarm_Camera:
                        case eCameraPopupOption.Multiple_Alarm_Cameras:
                        // The same camera is looked up once per matching popup entry; cameras with
                        // ID 0 or less, and the VallaFen type while VallaFen is marked failed, are
                        // filtered out.
                        foreach (var de in from pop in args.Popups where pop.tPCName == Program._computerName
                                           select frmServerRequest.mProtocol_GetCameraByTypeAndID(args.Link.eCameraType, args.Link.DestinationId) into camera where camera.ID > 0&&
                                           ((camera is CameraVallaFenInfo && !Program.frmMainObj.VallafenFailed) || camera is HikVisionCameraInfo||camera is DahuaCameraInfo)
                                           select camera)
                        {
                            // return leaves VideoPopup entirely, so once a HikVision or Dahua
                            // camera appears without the licence flag, no further cameras are
                            // shown.
                            if ((de is HikVisionCameraInfo||de is DahuaCameraInfo) && !Program._LicenseInfo.bHikvision)
                                return;
                            ShowCameraPopup(args.Event, de, seconds, false);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
    }
}
