/*
 * Turns motion-detection events into camera or snapshot popups, and normally ends by adding the
 * event's row through AddRow from AddRowWrapper. While Active, and only when the event reports
 * motion, Handler takes the first camera option whose tPCName equals this computer's name. If that
 * option asks for a motion popup, it shows either live video or the stored snapshot. Live video
 * depends on the camera's type, and each type has its own availability or licence check. Snapshots
 * are decoded from bytes with ImageConverter.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.VallafenLib;
using System;
using System.Drawing;
using System.Linq;

namespace Brarenix.Musketeer.Client
{
    public class MotionStatusWrapper : AddRowWrapper
    {
        private static MotionStatusWrapper inst;
        public static MotionStatusWrapper Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new MotionStatusWrapper();
                }
                return inst;
            }
        }
        private MotionStatusWrapper()
            : base()
        {
            MessageHandler.Instance.MotionStatusReceived += new EventHandler<MotionStatusReceivedEventArgs>(Handler);
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.MotionStatusReceived -= new EventHandler<MotionStatusReceivedEventArgs>(Handler);
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (Active)
            {
                try
                {
                    MotionStatusReceivedEventArgs mse = (MotionStatusReceivedEventArgs)e;
                    if (mse.Motion)
                    {
                        // The break at the end of the loop body means only the first option for
                        // this computer is used, even when that option has no popup enabled.
                        foreach (CameraOptionsInfo opt in mse.Options.Where(opt => opt.tPCName == Program._computerName))
                        {
                            if (opt.bPopupMotion)
                            {
                                if (opt.bLiveVideo)
                                {
                                    if (mse.Camera is CameraVallaFenInfo)
                                    {
                                        // VallaFen popups need a running VallaFen service and a camera
                                        // that is not already on screen.
                                        if (!Program.frmMainObj.VallafenFailed && !ScreenObject.CameraBusy(((CameraVallaFenInfo)mse.Camera).tCameraIdent))
                                        {
                                            TimeSpan autoCloseTime = new TimeSpan();
                                            // Only the minutes and seconds of dtTimeClose are
                                            // kept, so 01:02:30 gives 2 min 30 s (150 s). Without
                                            // bCloseByTimer, the span stays zero.
                                            if (opt.bCloseByTimer) autoCloseTime = new TimeSpan(0, opt.dtTimeClose.Minute, opt.dtTimeClose.Second);
                                            ShowCameraPopup(mse.EventInfo, mse.Camera, autoCloseTime, false);
                                        }
                                    }
                                    else
                                        if (mse.Camera is HikVisionCameraInfo)
                                        {
                                            // This return leaves Handler entirely, so without the
                                            // licence flag the event row is not added either.
                                            if (!Program._LicenseInfo.bHikvision)
                                                return;
                                            TimeSpan autoCloseTime = new TimeSpan();
                                            if (opt.bCloseByTimer) autoCloseTime = new TimeSpan(0, opt.dtTimeClose.Minute, opt.dtTimeClose.Second);
                                            ShowCameraPopup(mse.EventInfo, mse.Camera, autoCloseTime, false);
                                        }
                                        else
                                            if (mse.Camera is DahuaCameraInfo)
                                            {
                                                // As above, a missing licence flag skips both the
                                                // popup and AddRow.
                                                if (!Program._LicenseInfo.bDahua)
                                                    return;
                                                TimeSpan autoCloseTime = new TimeSpan();
                                                if (opt.bCloseByTimer) autoCloseTime = new TimeSpan(0, opt.dtTimeClose.Minute, opt.dtTimeClose.Second);
                                                ShowCameraPopup(mse.EventInfo, mse.Camera, autoCloseTime, false);
                                            }
                                }
                                else
                                    if (mse.Snapshot.Snapshot != null)
                                    {
                                        // Snapshot bytes become an Image through ImageConverter.
                                        // The popup gets no employee and a zero span, unlike the
                                        // timed live-video popups.
                                        ImageConverter converter = new ImageConverter();
                                        Image Snapshot = (Image)converter.ConvertFrom(mse.Snapshot.Snapshot);
                                        EmployeeInfo Employee = null;
                                        ShowSnapshotPopup(mse.EventInfo, Employee, Snapshot, new TimeSpan());
                                    }
                            }
                            break;
                        }
                    }
                    // Also reached for events without motion. Any exception above, including a
                    // failed image conversion, skips it, because the catch only logs.
                    AddRow(mse.EventInfo);
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex, true);
                }
            }
        }
    }
}
