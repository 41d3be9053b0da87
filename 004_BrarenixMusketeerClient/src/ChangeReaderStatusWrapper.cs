/*
 * Writes reader status events into the panel grid. The single instance is built on first read of
 * Instance, subscribes Handler to MessageHandler's reader event and removes that subscription in
 * Dispose. Handler calls the base handler and then, only while Active, passes the event to
 * ChangeStatus. ChangeStatus moves onto the grid's UI thread and updates the first row that
 * matches the event entity's type and ID.
 */
namespace Brarenix.Musketeer.Client
{
    using Crownwood.Magic.Docking;

    using System;
    using Brarenix.Musketeer.Shared;
    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.RILShared;
    using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
    using Brarenix.Musketeer.Shared.Utilities;
    using Brarenix.Musketeer.Shared.SharedResources;
    using Brarenix.Musketeer.Shared.SharedResources.Resources;

    /// <summary>
    /// Summary description for ChangeReaderStatusWrapper.
    /// </summary>
    public class ChangeReaderStatusWrapper : EventWrapper
    {
        /// <summary>
        /// Null until Instance is first read. The subscription in the constructor starts only then.
        /// </summary>
        private static ChangeReaderStatusWrapper inst;
        public static ChangeReaderStatusWrapper Instance
        {
            //all call to Instance create once(static and not thread safe) 
            //Use lazy initialization
            get
            {
                return inst ?? (inst = new ChangeReaderStatusWrapper());
            }
        }
        private ChangeReaderStatusWrapper()
        {
            // From here Handler gets reader status events until Dispose removes the same delegate.
            MessageHandler.Instance.ReaderStatusEventReceived += Handler; //So as not to create another instance of the singleton class
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.ReaderStatusEventReceived -= Handler; //So as not to create another instance of the singleton class
        }

        #region Updating Reader Status

        /// <summary>
        /// change the status when (tamper switch) reader status changed.
        /// </summary>
        private static void ChangeStatus(DeviceEventArgs e)
        {
            //frmPanelGrid
            if (frmMain.frm is frmPanelGrid)
            {
                // Calls this method again on the grid's UI thread and returns, so the cells are
                // changed only on that thread.
                if (frmMain.frm.grdBase.InvokeRequired)
                {
                    frmMain.frm.grdBase.Invoke(new DeviceEventArgsDelegate(ChangeStatus), new object[] { e });
                    return;
                }

                // Here the status column is translated through the operation-mode table. The other
                // device wrappers use the in/out status table, and details still use the
                // manual-status table.
                var xmle = new XmlEnumerator(Resource.XML.xmleOperationMode);
                var xmleDetails = new XmlEnumerator(Resource.XML.xmleManualStatus);

                foreach (System.Windows.Forms.DataGridViewRow row in frmMain.frm.grdBase.Rows)
                {
                    var info = ((BaseEntityInfo)row.Tag);
                    // The type and ID must both match, so entities of another kind with the same
                    // ID are left alone.
                    if (info.GetType() != e.EntityArr[0].GetType() || info.ID != e.EntityArr[0].ID)
                        continue;

                    row.Cells["wStatus"].Value = xmle.ValueByEnum(e.EntityArr[0].wStatus);
                    row.Cells["details"].Value = xmleDetails.ValueByEnum(e.EntityArr[0].wStatusManual);

                    // Stops after the first matching row, so any later duplicate rows keep their
                    // old values.
                    break;
                }
            }
        }
        #endregion

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);

            if (!Active)
                return;
            try
            {
                // A non-DeviceEventArgs argument, or any exception from the grid update, is logged
                // here.
                DeviceEventArgs eArgs = (DeviceEventArgs)e;
                ChangeStatus(eArgs);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
