/*
 * Backs a WPF grid of network rows and holds two value converters. The data constructor starts the
 * shared connection status cache and a background loop. Once a second that loop copies connection
 * and download status onto matching rows, until Dispose stops the cache and cancels the token.
 * Network change events reach NetworksChanged while the grid is loaded, and the UI thread copies
 * status and enabled onto both the row and the array given at construction. Insert, edit and
 * delete call frmServerRequest under Program.objNetworksLock or through validation, then update
 * the main tree; the Add and Edit dialogs receive this grid.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Brarenix.Musketeer.Client.Controls.WpfUserControls;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Interaction logic for WpfNetworkGrid.xaml
    /// </summary>
    public partial class WpfNetworkGrid : DataGridBase
    {
        /// <summary>
        /// Shared by the constructor's polling task and Dispose; cancelling it is what ends the
        /// loop.
        /// </summary>
        private System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();
        /// <summary>
        /// Starts neither the status cache nor the polling loop.
        /// </summary>
        public WpfNetworkGrid()
        {
            InitializeComponent();
        }

        public WpfNetworkGrid(BaseEntityInfo[] networkInfos)
        {
            InitializeComponent();
            _baseEntityInfos = networkInfos;
            HeaderText = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strNetworks;
            NetworkConnectionStatusCache.Instance.Start();
            // The returned task is not awaited; the loop logs its own exceptions and exits quietly
            // on cancellation.
            System.Threading.Tasks.Task.Run(() => this.QueryNetworkConnection(cts.Token), cts.Token).ConfigureAwait(false);
        }

        public override void Dispose()
        {
            try
            {
                base.Dispose();
                // After the cache stops, the cancel below wakes the pending Delay, which throws
                // OperationCanceledException and ends the loop.
                NetworkConnectionStatusCache.Instance.Stop();
                cts.Cancel();
                cts.Dispose();
                cts = null;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private async System.Threading.Tasks.Task QueryNetworkConnection(System.Threading.CancellationToken token)
        {
            try
            {
                TimeSpan interval = TimeSpan.FromSeconds(1);
                while (true)
                {
                    token.ThrowIfCancellationRequested();
                    // The wait comes before each pass, so the first update lands about one second
                    // after construction.
                    await System.Threading.Tasks.Task.Delay(interval, token).ConfigureAwait(false);
                    try
                    {
                        // Rows may not be bound yet; the loop keeps waiting rather than failing.
                        if (EntityCollection == null)
                        {
                            continue;
                        }
                        var NetStats = NetworkConnectionStatusCache.Instance.GetNetworkConnectionStatus();
                        // With no status entries at all, every row's status is cleared instead of
                        // being left stale.
                        if (NetStats == null || !NetStats.Any())
                        {
                            foreach (var net in EntityCollection)
                            {
                                net.NetworkConnectionStatus = null;
                            }
                            continue;
                        }

                        // Fetched once per pass and shared by all rows below.
                        var downloads = NetworkDownloadStatusCache.Instance.GetNetworkDownloads();
                        foreach (var netStat in NetStats)
                        {
                            // Entries with no matching row are skipped, and rows with no entry
                            // keep their last status. For example, entries for IDs 1 and 3 with
                            // rows 1 and 2 update row 1, ignore 3 and leave row 2 unchanged.
                            var net = EntityCollection.FirstOrDefault(x => x.EntityInfo.ID == netStat.NetworkId);
                            if (net == null) continue;
                            net.NetworkConnectionStatus = new NetworkConnectionStatusModel(netStat);

                            DownloadsStatusInfo[] netDownloads = null;
                            if (downloads != null)
                            {
                                // When the download cache returns null, Data is set to null rather
                                // than to an empty array.
                                netDownloads = downloads.Where(d => d.NetworkId == net.EntityInfo.ID).ToArray();
                            }

                            net.DownloadStatus.Data = netDownloads;
                        }

                    }
                    catch (Exception ex)
                    {
                        // Caught inside the loop, so one failed pass is logged and polling
                        // continues.
                        RILCommonDebug.ErrorLog(ex);
                    }

                }
            }
            catch (OperationCanceledException)
            {
                // Operation cancelled due to view change or form close.
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Lookup runs on the raising thread and the writes are queued to the dispatcher. Networks
        /// with no matching row are ignored, and nothing happens while the grid is empty.
        /// </summary>
        public void NetworksChanged(object o, EntitiesEventArgs e)
        {
            try
            {
                if (this.EntityCollection == null || this.EntityCollection.Count == 0)
                    return;

                foreach (BaseEntityInfo network in e._entities)
                {
                    //Get the matching network
                    BaseEntityInfo existingNetwork = (BaseEntityInfo)EntityCollection.Where(n => n.EntityInfo.ID == network.ID).FirstOrDefault();
                    if (existingNetwork != null)
                    {
                        //Run from the right thread...
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // Checked again because the collection can be cleared between queuing
                            // and running.
                            if (this.EntityCollection != null)
                            {
                                try
                                {
                                    //Change only the relevant changed properties
                                    existingNetwork.wStatus = network.wStatus;
                                    existingNetwork.bEnabled = network.bEnabled;
                                    // Keeps the array given to the constructor in step with the
                                    // row, matched by ID.
                                    var target = _baseEntityInfos.FirstOrDefault(t => t.ID == existingNetwork.ID);
                                    if (target != null)
                                    {
                                        target.wStatus = existingNetwork.wStatus;
                                        target.bEnabled = existingNetwork.bEnabled;
                                    }
                                    // Forces the grid to re-read the changed properties.
                                    dgNetwork.Items.Refresh();
                                }
                                catch (Exception ex)
                                {
                                    RILCommonDebug.ErrorLog(ex);
                                }
                            }
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        public override int FreeId
        {
            get
            {
                // Asks the server on every read and caches the answer in _freeID.
                _freeID = frmServerRequest.Networks_GetFreeID();
                return _freeID;
            }
        }

        public override void Add()
        {
            try
            {
                int selectedRow = dgNetwork.SelectedIndex;
                // The dialog gets false here and true in Edit, along with this grid.
                frmNetwork frm = new frmNetwork(false, this);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public void ReaderType_Click(object sender, RoutedEventArgs e)
        {
            try
            {                
                frmReaderType frm = new frmReaderType();
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public void ModemStatus_Click(object sender, RoutedEventArgs e)
        {
            frmModemStatus frm = new frmModemStatus();
            frm.ShowDialog();
        }

        public override Boolean Delete()
        {
            try
            {
                if (AskIfDelete())
                {
                    Boolean deleted = false;
                    // Walking backwards keeps lower indices valid if a deleted row leaves
                    // SelectedItems.
                    for (int i = _dg.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        try
                        {
                            BaseEntityInfo delInfo = (BaseEntityInfo)(_dg.SelectedItems[i] as BaseEntityInfoEx);
                            // A rejected item is skipped while the others are still processed, and
                            // each failure is logged without stopping the loop.
                            if (DeleteValidation(delInfo))
                            {
                                frmServerRequest.Networks_DeleteNetwork((BaseNetworkInfo)delInfo);
                                DeleteEntity(delInfo, MainTree.networksNode);
                                deleted = true;
                                // Once the last network is gone, status polling in the shared
                                // cache is stopped.
                                if(this.EntityCollection == null || !this.EntityCollection.Any())
                                {
                                    NetworkConnectionStatusCache.Instance.Stop();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            RILCommonDebug.ErrorLog(ex);
                        }
                    }
                    // Reached only after the user confirms; declining or an outer error returns
                    // false.
                    return RefreshPagesAfterDelete(deleted);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                return false;
            }
            return false;
        }

        public override void InsertEntity()
        {
            // The wait cursor is reset in finally even if the server call fails.
            this.Cursor = Cursors.Wait;
            try
            {
                lock (Program.objNetworksLock)
                {
                    // The server's returned object replaces the local one before the base insert
                    // uses it.
                    _newEntity = frmServerRequest.Networks_InsertNetwork((BaseNetworkInfo)_newEntity);
                    // Rebuilds the networks tree node and reloads its entities before the base
                    // insert runs.
                    Program.frmMainObj.node = new NetworksNode();
                    Program.frmMainObj.node.GetEntities();
                    base.InsertEntity();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                this.Cursor = null;
            }
        }

        public override void EditEntity(bool isCellEdit = false)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                lock (Program.objNetworksLock)
                {
                    SelectedEntity = frmServerRequest.Networks_UpdateNetwork((BaseNetworkInfo)SelectedEntity);
                    // Tree keys are the runtime type name followed by the ID, so ID 7 gives that
                    // type's full name with "7" appended.
                    string key = SelectedEntity.GetType().ToString() + SelectedEntity.ID.ToString();
                    MainTree.networksNode.Nodes[key].Text = SelectedEntity.tDesc;
                    MainTree.networksNode.Toggle();
                    base.EditEntity(isCellEdit);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                this.Cursor = null;
            }
        }

        protected override bool DeleteValidation(BaseEntityInfo delInfo)
        {
            try
            {
                BaseEntityInfo network = delInfo;                
                int panels = frmServerRequest.Panels_GetPanelsNumByNet(network.ID);

                // && binds before ||: an Ac825NetworkInfo may keep one panel, a NetworkInfo none,
                // and other types always pass. For example, Ac825 with 1 panel passes, with 2
                // fails, and NetworkInfo with 1 fails.
                if (((network is Ac825NetworkInfo) && panels > 1) || network is NetworkInfo && panels > 0)
                {
                    MessageBox.Show(String.Format(ErrorMessagesStrings.strcannot_be_deleted_It_has_panels_assigned_to_it, network.tDesc), Strings.strError);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            // Any exception during the check counts as a failed validation.
            return false;
        }

        protected override bool EditDescValidation(string newDesc, int id)
        {
            try
            {
                BaseNetworkInfo[] networks = frmServerRequest.Networks_GetNetworks();
                // Exact, case-sensitive match against other IDs. If "Main" belongs to ID 2,
                // renaming ID 2 to "Main" passes while ID 3 fails.
                if (networks.Where(p => p.tDesc == newDesc && p.ID != id).Count() > 0)
                {
                    return false;
                }
                else
                    return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            // A server error rejects the new description.
            return false;
        }

        public override void Edit()
        {
            try
            {
                int selectedRow = dgNetwork.SelectedIndex;
                // The first call cancels the cell edit and the second the row edit, so no pending
                // edit survives into the dialog.
                dgNetwork.CancelEdit();
                dgNetwork.CancelEdit();
                // Selection is restored before and after the dialog in case cancelling or editing
                // moved it.
                dgNetwork.SelectedIndex = selectedRow;
                frmNetwork frm = new frmNetwork(true, this);
                frm.ShowDialog();
                dgNetwork.SelectedIndex = selectedRow;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public override void DataGridBase_Loaded(object sender, RoutedEventArgs e)
        {
            // dgNetwork is passed instead of sender, so the base always works on this grid.
            base.DataGridBase_Loaded(dgNetwork, e);
            NetworkDataManager.Instance.IsGridExist = true;
            // Balanced by the unsubscribe in Unloaded, so repeated loads do not stack handlers.
            NetworkDataManager.Instance.NetworksChanged += NetworksChanged;
        }

        private void DataGridBase_Unloaded(object sender, RoutedEventArgs e)
        {
            NetworkDataManager.Instance.NetworksChanged -= NetworksChanged;
            NetworkDataManager.Instance.IsGridExist = false;
        }

        private void dgNetwork_ColumnReordered(object sender, DataGridColumnEventArgs e)
        {
        }

        private void dgNetwork_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }

    [ValueConversion(typeof(byte), typeof(string))]
    public class NetworkstatusConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte networkStatus = (byte)value;
            // A new enumerator over "xmleNetworkStatus" is built on every conversion.
            Brarenix.Musketeer.Shared.SharedResources.XmlEnumerator xmleStatusType = new Brarenix.Musketeer.Shared.SharedResources.XmlEnumerator("xmleNetworkStatus");
            string nsString = xmleStatusType.ValueByEnum(networkStatus);

            // A null or empty lookup shows the inactive text instead of a blank cell.
            if (nsString == null || nsString == "")
                return Strings.strInactive;

            return nsString;


        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value becomes null before the reverse lookup.
            string s = value as string;
            Brarenix.Musketeer.Shared.SharedResources.XmlEnumerator xmleStatusType = new Brarenix.Musketeer.Shared.SharedResources.XmlEnumerator("xmleNetworkStatus");
            return xmleStatusType.EnumByValue(s);
        }
    }
}
