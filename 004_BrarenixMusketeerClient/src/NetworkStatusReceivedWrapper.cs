/*
 * Reacts to network status events by looking at the first network entity in each event. Depending
 * on the status, it shows or closes the network-lost pop-up and cancels a panel search running on
 * that network. It then passes the network to the WPF networks grid, or queues it while an edit is
 * in progress. It also restarts frmAutoMode's background worker with the event ID and updates the
 * modem status form if it is open. The MsgBoxWrapper base gets the not-connected text, and
 * ShowMessage is called when a search is cancelled.
 */
using System;
using Crownwood.Magic.Docking;
using Brarenix.Musketeer.Client.Controls.WpfUserControls;
using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System.Linq;

namespace Brarenix.Musketeer.Client
{
    public class NetworkStatusReceivedWrapper : MsgBoxWrapper
    {

        #region Instance
        private static NetworkStatusReceivedWrapper inst;
        public static NetworkStatusReceivedWrapper Instance
        {
            get { return inst ?? (inst = new NetworkStatusReceivedWrapper()); }
        }
        #endregion Instance

        /// <summary>
        /// TimeSpan(0, 1, 0) takes hours, minutes and seconds, so this is one minute.
        /// </summary>
        private static readonly TimeSpan MESSAGE_FREQ = new TimeSpan(0, 1, 0);

        private NetworkStatusReceivedWrapper()
            : base(Strings.strNetworkisntconnected)
        {
            MessageHandler.Instance.NetworkStatusEventReceived += Handler;
        }
        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.NetworkStatusEventReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (Active)
            {
                try
                {
                    // A null or empty entity array ends handling here. Nothing below runs,
                    // including the worker restart.
                    if (((DeviceEventArgs)e).EntityArr == null || ((DeviceEventArgs)e).EntityArr.Length == 0)
                        return;

                    var net = (BaseNetworkInfo)((DeviceEventArgs)e).EntityArr[0];
                    // NetNone closes the pop-up and cancels a search. NetConnected only cancels a
                    // search and leaves the pop-up as it is. None opens the pop-up if the run
                    // option allows it. Every other status closes the pop-up.
                    switch ((eNetworkStatus)net.wStatus)
                    {
                        case eNetworkStatus.NetNone:
                            frmNetworkLostCommunication.Close(net);
                            CancelFindPanels(net);
                            break;
                        case eNetworkStatus.NetConnected:
                            CancelFindPanels(net);
                            break;
                        case eNetworkStatus.None:
                            if (frmMain.frmMainObj._runInfo.bPopupOnCommunicationLost)
                            {
                                int idd = net.ID;
                                frmNetworkLostCommunication.Show(net, frmMain.myDockingManager);
                            }
                            break;
                        default:
                            frmNetworkLostCommunication.Close(net);
                            break;
                    }

                    // The networks grid is updated only when the WPF element host is docked and
                    // the hosted form is the networks window.
                    if (frmMain.myDockingManager.Contents.OfType<Content>().Any(mngContent => mngContent.Control.Name == "_wpfGridElementHost"))
                    {
                        var frm = frmMain.frmMainObj.frmWpf as frmWpfNetworks;
                        if (frm != null)
                        {
                            ChangeStatusNetworkGrid((DeviceEventArgs)e);
                        }
                    }
                    // The worker is a static field shared through frmAutoMode. CancelAsync only
                    // requests cancellation, and the old worker is then released, so the field
                    // always points at the worker started for the most recent event.
                    if (frmAutoMode.networkStatusChangedBackgroundWorker != null)
                    {
                        frmAutoMode.networkStatusChangedBackgroundWorker.CancelAsync();
                        frmAutoMode.networkStatusChangedBackgroundWorker.Dispose();
                        frmAutoMode.networkStatusChangedBackgroundWorker = null;
                    }
                    frmAutoMode.networkStatusChangedBackgroundWorker = new System.ComponentModel.BackgroundWorker { WorkerSupportsCancellation = true, WorkerReportsProgress = true };
                    // The networking status command selects the network DoWork handler; any other
                    // command selects the panel handler. The event ID is passed as the worker
                    // argument.
                    frmAutoMode.networkStatusChangedBackgroundWorker.DoWork += (((DeviceEventArgs)e).ACCommand == AC215Commands.f_Msg_Networking_Status) ? frmAutoMode.networkStatusChangedBackgroundWorker_DoWork : frmAutoMode.networkStatusChangedBackgroundWorker_DoWorkPanel;
                    frmAutoMode.networkStatusChangedBackgroundWorker.RunWorkerCompleted += frmAutoMode.NetworkStatusChangedBackgroundWorkerCompleted;
                    frmAutoMode.networkStatusChangedBackgroundWorker.RunWorkerAsync(((DeviceEventArgs)e).ID);

                    if (frmMain.childForms.ContainsKey("frmModemStatus"))
                    {
                        var frm = (frmModemStatus)frmMain.childForms["frmModemStatus"][0];
                        frm.SetNetworkStatus((BaseNetworkInfo)((DeviceEventArgs)e).EntityArr[0]);
                    }                    
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            }
        }
        /// <summary>
        /// Acts only when the find-panels form is open and searching the network this event
        /// reports. It asks the server to stop the search, shows the base message while Active,
        /// then marks the grid "s" and removes FindPanelsWrapper, as FindPanelsWrapper.StopFind
        /// does. The cast to NetworkInfo assumes the entity is that subtype.
        /// </summary>
        private void CancelFindPanels(BaseNetworkInfo net)
        {
            try
            {
                if (frmMain.childForms.ContainsKey("frmFindPanels") && ((frmFindPanels)frmMain.childForms["frmFindPanels"][0]).baseEntityInfo.ID == net.ID)
                {
                    frmServerRequest.Networks_StopFindPanel((NetworkInfo)net);

                    if (Active)
                        ShowMessage();

                    var Frm = (frmFindPanels)frmMain.childForms["frmFindPanels"][0];
                    Frm.grdFoundPanels.Tag = "s";
                    EventManager.Instance.RemoveWrapper("FindPanelsWrapper");
                }

            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        /// <summary>
        /// Works like the panel grid update, but uses only the first entity and the networks lock.
        /// When no edit is in progress, the change is applied immediately. During an edit, it is
        /// queued in EventHelper.UpdateItems, one entry per ID, and the refresh timer is started.
        /// </summary>
        private static void ChangeStatusNetworkGrid(DeviceEventArgs e)
        {
            try
            {
                var frm = frmMain.frmMainObj.frmWpf as frmWpfNetworks;
                lock (Program.objNetworksLock)
                {
                    if (!frmMain.isEditing)
                    {
                        NetworkDataManager.Instance.HandleChangesInNetworks(e.EntityArr);
                        EventHelper.UpdateItems.Remove(e.EntityArr[0].ID);
                    }
                    else
                    {
                        // Removing before adding keeps a single queued entry per network ID,
                        // holding the newest state.
                        if (EventHelper.UpdateItems.ContainsKey(e.EntityArr[0].ID))
                            EventHelper.UpdateItems.Remove(e.EntityArr[0].ID);

                        EventHelper.UpdateItems.Add(e.EntityArr[0].ID, e.EntityArr[0]);
                        Program.frmMainObj.tmrRefreshGrid.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
