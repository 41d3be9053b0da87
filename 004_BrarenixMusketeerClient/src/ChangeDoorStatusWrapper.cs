/*
 * Keeps door status shown in the client's open windows in step with door status events from
 * MessageHandler. The single instance is built on first read of Instance, subscribes its Handler
 * in the constructor and unsubscribes in Dispose. Each event goes through the base Handler and
 * then, only while Active, to the panel grid, the open-doors window and the status map, in that
 * order. Both grid updates move onto the UI thread by calling themselves again through Invoke.
 * Only the first entity in the event's EntityArr is used.
 */
namespace Brarenix.Musketeer.Client
{
    using Crownwood.Magic.Docking;

    using System;
    using System.Linq;

    using Brarenix.Musketeer.Shared;
    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.RILShared;
    using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
    using Brarenix.Musketeer.Shared.Utilities;
    using Brarenix.Musketeer.Shared.SharedResources;
    using Brarenix.Musketeer.Shared.SharedResources.Resources;

    /// <summary>
    /// Summary description for ChangeDoorStatusWrapper.
    /// </summary>
    public class ChangeDoorStatusWrapper : EventWrapper
    {
        /// <summary>
        /// Null until Instance is first read. Building it runs the constructor's subscription, so
        /// that first read is what starts door updates.
        /// </summary>
        private static ChangeDoorStatusWrapper inst;
        public static ChangeDoorStatusWrapper Instance
        {
            //all call to Instance create once(static and not thread safe) 
            //Use lazy initialization
            get
            {
                return inst ?? (inst = new ChangeDoorStatusWrapper());
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        private ChangeDoorStatusWrapper()
        {
            // From here on Handler gets every door status event. Dispose removes the same
            // delegate.
            MessageHandler.Instance.DoorStatusEventReceived += Handler; //So as not to create another instance of the singleton class
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.DoorStatusEventReceived -= Handler;
        }

        #region Updating Door Status

        /// <summary>
        /// Change the Status in the Open Door window
        /// </summary>
        /// <param name="e"></param>
        private static void ChangeStatusOpenDoor(DeviceEventArgs e)
        {
            // Nothing happens if the window is not open. When it is, only the first form stored
            // under this key is updated.
            if (frmMain.childForms.ContainsKey("frmDoorsOpen"))
            {
                var frm = (frmDoorsOpen)frmMain.childForms["frmDoorsOpen"][0];
                if (frm.grdDoors.InvokeRequired)
                {
                    // Calls this same method again on the grid's UI thread with the same argument
                    // and returns, so the row edits below run only on that thread.
                    frm.grdDoors.Invoke(new DeviceEventArgsDelegate(ChangeStatusOpenDoor), new object[] { e });
                    return;
                }

                var xmle = new XmlEnumerator(Resource.XML.xmleManualStatus);
                // Rows are matched by the DoorInfo kept in each row's Tag. The break stops at the
                // first row with the event's ID.
                foreach (var row in frm.grdDoors.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Where(row => ((DoorInfo)row.Tag).ID == e.EntityArr[0].ID))
                {
                    // The image comes from wStatus, while the details text is wStatusManual looked
                    // up in the manual-status table.
                    row.Cells["colImage"].Value = MainHelper.GetDoorImage(e.EntityArr[0].wStatus);
                    row.Cells["colDetails"].Value = xmle.ValueByEnum(e.EntityArr[0].wStatusManual);
                    break;
                }
            }
        }

        /// <summary>
        /// Change status in the Panel Grid window(frmPanelGrid)
        /// </summary>
        /// <param name="e"></param>
        private static void ChangeStatusPanelGrid(DeviceEventArgs e)
        {
            //frmPanelGrid
            if (frmMain.frm is frmPanelGrid)
            {
                if (frmMain.frm.grdBase.InvokeRequired)
                {
                    frmMain.frm.grdBase.Invoke(new DeviceEventArgsDelegate(ChangeStatusPanelGrid), new object[] { e });
                    return;
                }

                var xmle = new XmlEnumerator(Resource.XML.xmleInOutStatus);
                var xmleDetails = new XmlEnumerator(Resource.XML.xmleManualStatus);

                foreach (System.Windows.Forms.DataGridViewRow row in frmMain.frm.grdBase.Rows)
                {
                    var info = ((BaseEntityInfo)row.Tag);
                    // Both the runtime type and the ID must match, so a row of another entity kind
                    // that has the same ID is skipped.
                    if (info.GetType() != e.EntityArr[0].GetType() || info.ID != e.EntityArr[0].ID)
                        continue;

                    row.Cells["wStatus"].Value = xmle.ValueByEnum(e.EntityArr[0].wStatus);
                    row.Cells["details"].Value = xmleDetails.ValueByEnum(e.EntityArr[0].wStatusManual);
                    break;
                }
            }
        }

        /// <summary>
        /// Change status in the Status Map window(frmStatusMap)
        /// </summary>
        /// <param name="e"></param>
        private static void ChangeStatusStatusMap(DeviceEventArgs e)
        {
            if (frmMain.childForms.ContainsKey("frmStatusMap"))
            {
                var frm = (frmStatusMap)frmMain.childForms["frmStatusMap"][0];
                // While the map is in design mode the change is dropped, not held for later.
                if (!frm.MapDesignMode)
                    frm.ChangeDoorStatus(e);
            }
        }
        #endregion

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);

            // The base Handler runs even when inactive. Only the window updates depend on Active.
            if (!Active)
                return;
            try
            {
                // An argument that is not DeviceEventArgs throws here and is logged. All three
                // updates share one try, so an exception in an earlier update skips the later
                // ones.
                DeviceEventArgs eArgs = (DeviceEventArgs)e;
                ChangeStatusPanelGrid(eArgs);
                ChangeStatusOpenDoor(eArgs);
                ChangeStatusStatusMap(eArgs);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
