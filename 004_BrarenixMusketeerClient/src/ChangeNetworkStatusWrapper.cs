/*
 * Applies network status events to the networks grid. When the find-panels window is open, it also
 * reacts to the new status. Handler calls the base handler and, only while Active, passes the
 * event to ChangeStatusNetworkGrid. That method acts only when the main form shows a network
 * entity type, moves onto the grid's UI thread and, under Program.objNetworksLock, updates the
 * cached entity list. While the grid is being edited, the change is stored in
 * EventHelper.UpdateItems and tmrRefreshGrid is started instead of the grid being changed.
 */
namespace Brarenix.Musketeer.Client
{
    using Crownwood.Magic.Docking;

    using System;
    using System.Linq;
    using System.Windows.Forms;

    using Brarenix.Musketeer.Client.Controls.WpfUserControls;
    using Brarenix.Musketeer.Shared;
    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.RILShared;
    using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
    using Brarenix.Musketeer.Shared.Utilities;
    using Brarenix.Musketeer.Shared.SharedResources;
    using Brarenix.Musketeer.Shared.SharedResources.Resources;

    /// <summary>
    /// Summary description for ChangeNetworkStatusWrapper.
    /// </summary>
    public class ChangeNetworkStatusWrapper : EventWrapper
    {
        /// <summary>
        /// Null until Instance is first read. That first read subscribes Handler to network status
        /// events.
        /// </summary>
        private static ChangeNetworkStatusWrapper inst;
        public static ChangeNetworkStatusWrapper Instance
        {
            //all call to Instance create once(static and not thread safe)
            //Use lazy initialization
            get
            {
                return inst ?? (inst = new ChangeNetworkStatusWrapper());
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        private ChangeNetworkStatusWrapper()
        {
            // Handler gets network status events from here until Dispose removes the same
            // delegate.
            MessageHandler.Instance.NetworkStatusEventReceived += Handler; //So as not to create another instance of the singleton class
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.NetworkStatusEventReceived -= Handler; //So as not to create another instance of the singleton class
        }

        #region Updating Network Status

        /// <summary>
        /// change the network status (connected/no connection..)
        /// </summary>
        private static void ChangeStatusNetworkGrid(DeviceEventArgs e)
        {
            try
            {
                // Any other entity type skips every case and the event is ignored.
                switch (frmMain.frm.entityType)
                {
                    case "Ac825NetworkInfo":
                    case "BaseNetworkInfo":
                    case "NetworkInfo":


                        if (frmMain.myDockingManager.Contents.OfType<Content>().Any(mngContent => mngContent.Control.Name == "_wpfGridElementHost"))
                        {
                            var frmWpf = Program.frmMainObj.frmWpf;
                        }

                        if (frmMain.frm.grdBase.InvokeRequired)
                        {
                            // Calls this method again on the grid's UI thread. Nothing else runs
                            // on the calling thread after it returns.
                            frmMain.frm.grdBase.Invoke(new DeviceEventArgsDelegate(ChangeStatusNetworkGrid), new object[] { e });
                            return;
                        }

                        // Holds Program.objNetworksLock while baseEntityInfos and the grid change,
                        // so other code taking the same lock does not overlap with this update.
                        lock (Program.objNetworksLock)
                        {
                            // Only the first cached entity with the event's ID gets the new status
                            // and enabled flag. Later reads of baseEntityInfos, such as the colour
                            // below, see these values.
                            foreach (var info in frmMain.frm.baseEntityInfos.Where(info => info.ID == e.EntityArr[0].ID))
                            {
                                info.wStatus = e.EntityArr[0].wStatus;
                                info.bEnabled = e.EntityArr[0].bEnabled;
                                break;
                            }

                            if (!frmMain.isEditing)//如果没在编辑，正常处理列表状态
                            {
                                var xmle = new XmlEnumerator(Resource.XML.xmleNetworkStatus);

                                // A row with an empty ID cell also matches. Because of the break,
                                // only the first matching row in grid order is written.
                                foreach (var row in frmMain.frm.grdBase.Rows.Cast<DataGridViewRow>().Where(row => row.Cells["ID"].Value == null || e.EntityArr[0].ID == int.Parse(row.Cells["ID"].Value.ToString())))
                                {
                                    row.Cells["wStatus"].Value = xmle.ValueByEnum(e.EntityArr[0].wStatus);
                                    row.Cells["bEnabled"].Value = e.EntityArr[0].bEnabled;
                                    // The text colour of tDesc is recomputed only when the
                                    // description is non-empty and the row's Tag, an int index
                                    // into baseEntityInfos, is within the array. For example, a
                                    // Tag of 3 needs a Length of at least 4.
                                    if (row.Cells["tDesc"].Value != null
                                        && !string.IsNullOrEmpty(row.Cells["tDesc"].Value.ToString())
                                        && frmMain.frm.baseEntityInfos.Length > (int)row.Tag)
                                    {
                                        var ctrl = frmMain.frm.baseEntityInfos[(int) row.Tag];
                                        row.Cells["tDesc"].Style.ForeColor = MainGuiHelper.NetworkColor((eNetworkStatus)ctrl.wStatus, Program.frmMainObj.colorInfo);
                                    }
                                    break;
                                }
                            }
                            else//如果正在编辑，有控件使用该条目，则不要刷新Grid，记录编辑触发的状态
                            {
                                // Only the first waiting change for each ID is kept. Later events
                                // for that ID during editing are not stored, but the timer is
                                // started again each time.
                                if (!EventHelper.UpdateItems.ContainsKey(e.EntityArr[0].ID))
                                {
                                    EventHelper.UpdateItems.Add(e.EntityArr[0].ID, e.EntityArr[0]);
                                }
                                Program.frmMainObj.tmrRefreshGrid.Start();
                            }

                            //异步刷新,完成回调
                            if (EventHelper.ChangeNetworkStatusResult != null && EventHelper.ChangeNetworkStatusResult.AsyncState != null)
                            {
                                // When EventHelper holds an asynchronous result with state,
                                // EndInvoke waits for that call to complete before the lock is
                                // released.
                                frmMain.frm.grdBase.EndInvoke(EventHelper.ChangeNetworkStatusResult);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so Handler goes on to the find-panels check.
                RILCommonDebug.ErrorLog(ex);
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

                ChangeStatusNetworkGrid(eArgs);

                // Enabled, Disabled and Disconnected pass without comment. Any other status shows
                // strSearchIsntPossible in a modal message box on the thread running Handler.
                if (frmMain.childForms.ContainsKey("frmFindPanels"))
                {
                    switch ((eNetworkStatus)eArgs.EntityArr[0].wStatus)
                    {
                        case eNetworkStatus.Enabled: // enabled
                            break; ;
                        case eNetworkStatus.Disabled: // disabled
                            break;
                        case eNetworkStatus.Disconnected: //no connection
                            break;
                        default:
                            MessageBox.Show(Strings.strSearchIsntPossible);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed cast or an error in the message box step is logged and not rethrown.
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
