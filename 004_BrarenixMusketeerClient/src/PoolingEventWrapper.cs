/*
 * Turns pooled panel events into event-list rows and, for one event type, into camera or snapshot
 * popups. The single instance is created on first read of Instance, and its constructor subscribes
 * Handler to MessageHandler's PoolingEventReceived; Dispose runs the base cleanup and then
 * unsubscribes. Handler runs the base handler first and stops unless the wrapper is Active, then
 * reads only the first entity of the DeviceEventArgs. Rows come from the inherited AddRow, and
 * popups from the inherited ShowCameraPopup and ShowSnapshotPopup. Any exception raised while
 * handling is written to the error log and not rethrown.
 */
using System;
using System.Drawing;
using System.Linq;
using Brarenix.Musketeer.Server;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.VallafenLib;

namespace Brarenix.Musketeer.Client
{
    public class PoolingEventWrapper : AddRowWrapper
    {
        /// <summary>
        /// Backing field for Instance; it is filled on first read, so the event subscription in the
        /// constructor happens at that moment.
        /// </summary>
        private static PoolingEventWrapper inst;
        public static PoolingEventWrapper Instance { get { return inst ?? (inst = new PoolingEventWrapper()); } }

        /// <summary>
        /// Reused for every entrance snapshot to turn the raw snapshot data into an Image for the
        /// snapshot popup.
        /// </summary>
        private readonly ImageConverter conv = new ImageConverter();

        private PoolingEventWrapper()
        {
            MessageHandler.Instance.PoolingEventReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.PoolingEventReceived -= Handler;
        }

        #region Methods
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (!Active)
                return;

            try
            {
                // Only the first entity is read; an empty EntityArr or a cast failure throws and
                // ends in the error log below.
                BaseEntityInfo info = ((DeviceEventArgs)e).EntityArr[0];

                if (info is EventPanelInfo)
                {
                    var inf = (EventPanelInfo)info;

                    // Operators marked Limited see only events that MainGuiHelper.CheckEvent
                    // accepts; other operators see every panel event.
                    if (!Program.curOperator.Limited || MainGuiHelper.CheckEvent(inf))
                    {
                        var hours = Program.dtClientStart - inf.dtEventReal;

                        // Events whose real time is more than 24 hours before client start are
                        // dropped. For example, 30 hours before start gives TotalHours 30 and no
                        // row. Later events give a negative span and pass.
                        if (hours.TotalHours <= 24)
                        {                                                
                            AddRow(info);

                            // Popups are considered only for event type 97 on a door with a camera
                            // set (iCamera not 0); the row above is added either way.
                            if (inf.iEventType == 97)
                                if (inf.Door != null && inf.Door.iCamera != 0)
                                    {
                                        // Only the first door warning whose tPCName equals this
                                        // computer's name is used, because of the break after it;
                                        // if that warning has its popup disabled, nothing is
                                        // shown.
                                        foreach (var doorwarning in inf.DoorWarnings.Where(dw => dw.tPCName == Program._computerName))
                                        {
                                            if (doorwarning.bPopupEnabled)
                                            {
                                                // The close time uses only the minute and second
                                                // parts of dtTimeClose, so 01:02:30 gives 2 minutes
                                                // 30 seconds; without bCloseByTimer it is zero.
                                                var autocloseTime = doorwarning.bCloseByTimer ? new TimeSpan(0, doorwarning.dtTimeClose.Minute, doorwarning.dtTimeClose.Second) : new TimeSpan();
                                                // Camera options other than the three cases listed
                                                // show nothing.
                                                switch ((eCameraPopupOption)inf.Door.iCameraOption)
                                                {
                                                    case eCameraPopupOption.VallafenPictures:
                                                    case eCameraPopupOption.VallafenVideo:
                                                        // Vallafen popups are skipped while the Vallafen
                                                        // connection is marked as failed.
                                                        if (!Program.frmMainObj.VallafenFailed)
                                                        {
                                                            // The camera is fetched by type and number through
                                                            // frmServerRequest, and no popup opens if none is
                                                            // found.
                                                            var theCamera = frmServerRequest.mProtocol_GetCameraByTypeAndID(inf.Door.eCameraType, inf.Door.iCamera);
                                                            if (theCamera != null)
                                                            {
                                                                ShowCameraPopup(inf, theCamera, autocloseTime, doorwarning.bCloseByTimer);
                                                            }
                                                        }
                                                        break;
                                                    case eCameraPopupOption.EntranceSnapshot:

                                                        // The employee is looked up only for a nonzero
                                                        // IdEmpNum, so a zero number passes a null Empinfo
                                                        // to the popup.
                                                        var image = (Image)conv.ConvertFrom(inf.CameraSnapshot.Snapshot);
                                                        EmployeeInfo Empinfo = null;
                                                        if (inf.IdEmpNum != 0)
                                                        {
                                                            Empinfo = frmServerRequest.Employees_GetEmployeeByNumber(inf.IdEmpNum, false);
                                                        }
                                                        ShowSnapshotPopup(inf, Empinfo, image, autocloseTime);
                                                        break;

                                                }   
                                            }
                                            break;
                                        }
                                    }                             
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

        }
        #endregion

    }
}
