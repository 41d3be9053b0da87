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
    /// Summary description for ChangeOutputStatusWrapper.
    /// </summary>
    public class ChangeOutputStatusWrapper : EventWrapper
    {
        /// <summary>
        /// Lazy singleton that is not thread safe. The constructor's subscription makes a second
        /// instance double the output updates.
        /// </summary>
        private static ChangeOutputStatusWrapper inst;
        public static ChangeOutputStatusWrapper Instance
        {
            //all call to Instance create once(static and not thread safe) 
            //Use lazy initialization
            get
            {
                return inst ?? (inst = new ChangeOutputStatusWrapper());
            }
        }

        /// <summary>
        /// Consrtuctor
        /// </summary>
        private ChangeOutputStatusWrapper()
        {
            MessageHandler.Instance.OutputStatusEventReceived += Handler; //So as not to create another instance of the singleton class
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.OutputStatusEventReceived -= Handler; //So as not to create another instance of the singleton class
        }

        #region Updating Output Status

        /// <summary>
        /// Change the Status in the Status Map window(frmStatusMap)
        /// </summary>
        /// <param name="e"></param>
        private static void ChangeStatusStatusMap(DeviceEventArgs e)
        {
            if (frmMain.childForms.ContainsKey("frmStatusMap"))
            {
                var frm = (frmStatusMap)frmMain.childForms["frmStatusMap"][0];
                if (!frm.MapDesignMode)
                    frm.ChangeOutputStatus(e);
            }
        }

        /// <summary>
        /// Change the Status in the Panel Grid window(frmPanelGrid)
        /// </summary>
        /// <param name="e"></param>
        private static void ChangeStatus(DeviceEventArgs e)
        {
            //frmPanelGrid
            if (frmMain.frm is frmPanelGrid)
            {
                // The method re-invokes itself on the grid's UI thread and returns, so the grid is
                // only changed on that thread.
                if (frmMain.frm.grdBase.InvokeRequired)
                {
                    frmMain.frm.grdBase.Invoke(new DeviceEventArgsDelegate(ChangeStatus), new object[] { e });
                    return;
                }

                var xmle = new XmlEnumerator(Resource.XML.xmleInOutStatus);
                var xmleDetails = new XmlEnumerator(Resource.XML.xmleManualStatus);

                foreach (System.Windows.Forms.DataGridViewRow row in frmMain.frm.grdBase.Rows)
                {
                    var info = ((BaseEntityInfo)row.Tag);
                    // A row matches only on the same runtime type and ID, because entity kinds
                    // share ID ranges.
                    if (info.GetType() != e.EntityArr[0].GetType() || info.ID != e.EntityArr[0].ID)
                        continue;

                    row.Cells["wStatus"].Value = xmle.ValueByEnum(e.EntityArr[0].wStatus);
                    // There is no break here, so every row for this output is refreshed.
                    row.Cells["details"].Value = xmleDetails.ValueByEnum(e.EntityArr[0].wStatusManual);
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
                DeviceEventArgs eArgs = (DeviceEventArgs)e;

                ChangeStatus(eArgs);
                ChangeStatusStatusMap(eArgs);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
