/*
 * Shows input status events in the panel grid and the status map. The single instance is built on
 * first read of Instance, subscribes to MessageHandler's input event in its constructor and
 * unsubscribes in Dispose. Handler calls the base handler and then, only while Active, updates the
 * grid and then the map. The grid loop has no break, so every row whose tag matches the event
 * entity's type and ID is rewritten.
 */
namespace Brarenix.Musketeer.Client
{
    using Crownwood.Magic.Docking;

    using System;
    using System.Windows.Forms;
    using System.Linq;

    using Brarenix.Musketeer.Shared;
    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.RILShared;
    using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
    using Brarenix.Musketeer.Shared.Utilities;
    using Brarenix.Musketeer.Shared.SharedResources;
    using Brarenix.Musketeer.Shared.SharedResources.Resources;

    /// <summary>
    /// Summary description for ChangeInputStatusWrapper.
    /// </summary>
    public sealed class ChangeInputStatusWrapper : EventWrapper
    {
        /// <summary>
        /// Null until Instance is first read. The constructor's subscription runs at that moment,
        /// so input updates start only then.
        /// </summary>
        private static ChangeInputStatusWrapper inst;
        /// <summary>
        /// Instance
        /// </summary>
        public static ChangeInputStatusWrapper Instance
        {
            //all call to Instance create once(static and not thread safe) 
            //Use lazy initialization
            get
            {
                return inst ?? (inst = new ChangeInputStatusWrapper());
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        private ChangeInputStatusWrapper()
        {
            // Handler gets input status events from this point until Dispose removes the same
            // delegate.
            MessageHandler.Instance.InputStatusEventReceived += Handler; //So as not to create another instance of the singleton class
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.InputStatusEventReceived -= Handler; //So as not to create another instance of the singleton class
        }

        #region Updating Input Status
        /// <summary>
        /// Change Status in the Status Map window(frmStatusMap)
        /// </summary>
        /// <param name="e"></param>
        private static void ChangeStatusStatusMap(DeviceEventArgs e)
        {
            if (frmMain.childForms.ContainsKey("frmStatusMap"))
            {
                var frm = (frmStatusMap)frmMain.childForms["frmStatusMap"][0];
                // Changes that arrive while the map is in design mode are dropped.
                if (!frm.MapDesignMode)
                    frm.ChangeInputStatus(e);
            }
        }

        /// <summary>
        /// change the status when (the input alarm) status changed.
        /// </summary>
        private static void ChangeStatus(DeviceEventArgs e)
        {
            //frmPanelGrid
            if (frmMain.frm is frmPanelGrid)
            {
                // Calls this method again on the grid's UI thread and returns, so the cell writes
                // below never run on the event thread.
                if (frmMain.frm.grdBase.InvokeRequired)
                {
                    frmMain.frm.grdBase.Invoke(new DeviceEventArgsDelegate(ChangeStatus), new object[] { e });
                    return;
                }

                var xmle = new XmlEnumerator(Resource.XML.xmleInOutStatus);
                var xmleArmed = new XmlEnumerator(Resource.XML.xmleInputArmed);
                var xmleDetails = new XmlEnumerator(Resource.XML.xmleManualStatus);

                foreach (System.Windows.Forms.DataGridViewRow row in frmMain.frm.grdBase.Rows)
                {
                    // Each row's Tag must be a BaseEntityInfo. The type check keeps a row of
                    // another entity kind that has the same ID from being overwritten.
                    var info = ((BaseEntityInfo)row.Tag);
                    if (info.GetType() != e.EntityArr[0].GetType() || info.ID != e.EntityArr[0].ID)
                        continue;

                    // The status cell joins two lookups: the in/out status text, " - ", then the
                    // armed text. The cast requires the event entity to be an InOutInfo. If it is
                    // not, the cast throws and Handler's catch logs it.
                    row.Cells["wStatus"].Value = String.Concat(
                        xmle.ValueByEnum(e.EntityArr[0].wStatus),
                        " - ",
                        xmleArmed.ValueByEnum(((InOutInfo)e.EntityArr[0]).wInputArmed));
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
                // A failed cast or any exception from the grid update is logged, and the status
                // map is then not updated for this event.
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
