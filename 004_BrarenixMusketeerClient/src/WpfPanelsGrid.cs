/*
 * Shows one network's panels in a WPF DataGrid whose rows are BaseEntityInfoEx items, with columns
 * bound to their EntityInfo. Add and Edit show the modal panel window first, and only then call
 * InsertEntity or EditEntity. Those methods send the change to the server while holding
 * Program.objPanelsLock, then bring the network's tree node and the base grid up to date. The
 * network is found through _nodeIndex, both in _networkInfos and in MainTree.networksNode.Nodes,
 * so both must hold the networks in the same order.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Brarenix.Musketeer.Client.Controls.WpfUserControls;
using Brarenix.Musketeer.Client.PopUpForms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The WPF grid of one network's panels (the network at _nodeIndex of the networks node),
    /// shown in frmWpfPanels: the enabled box and description are edited in the row, a panel is
    /// added, edited and deleted through the server, and the toolbar sets the panels' time, finds
    /// the network's panels and puts a panel on the status map.
    /// </summary>
    public class WpfPanelsGrid : DataGridBase
    {
        /// <summary>
        /// The grid that becomes the control's Content; its rows are BaseEntityInfoEx items, and
        /// each column binds through their EntityInfo.
        /// </summary>
        public readonly DataGrid dgPanels;

        /// <summary>The networks of the networks node; the grid's network is at _nodeIndex.</summary>
        public BaseEntityInfo[] _networkInfos;

        public WpfPanelsGrid(BaseEntityInfo[] panelInfos, BaseEntityInfo[] networkInfos, int nodeIndex)
        {
            // Null arrays become empty ones, so Network and the find-panels window see no entries
            // instead of failing.
            _baseEntityInfos = panelInfos ?? new BaseEntityInfo[0];
            _networkInfos = networkInfos ?? new BaseEntityInfo[0];
            _nodeIndex = nodeIndex;
            // There is one slot per EntityType value; only the Network slot is filled here.
            _baseEntityInfoss = new BaseEntityInfo[Enum.GetValues(typeof(EntityType)).Length][];
            _baseEntityInfoss[(int)EntityType.Network] = _networkInfos;
            HeaderText = Strings.strPanel;

            dgPanels = new DataGrid { Name = DATA_GRID_NAME, AutoGenerateColumns = false, CanUserAddRows = false };
            var enabledBox = new FrameworkElementFactory(typeof(CheckBox));
            // The binding is OneWay, so ticking the box does not write bEnabled; the click goes to
            // CheckBox_Clicked instead.
            enabledBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new Binding("EntityInfo.bEnabled") { Mode = BindingMode.OneWay });
            enabledBox.AddHandler(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, new RoutedEventHandler(CheckBox_Clicked));
            dgPanels.Columns.Add(new DataGridTemplateColumn { Header = Strings.strEnabled, CellTemplate = new DataTemplate { VisualTree = enabledBox } });
            dgPanels.Columns.Add(new DataGridTextColumn { Header = Strings.strDescription, Binding = new Binding("EntityInfo.tDesc"), SortMemberPath = "tDesc" });
            // Read-only, and it shows wStatus as its raw number.
            dgPanels.Columns.Add(new DataGridTextColumn { Header = Strings.strStatus, Binding = new Binding("EntityInfo.wStatus"), IsReadOnly = true });
            dgPanels.Loaded += DataGridBase_Loaded;
            dgPanels.CellEditEnding += TheGrid_CellEditEnding;
            dgPanels.SelectionChanged += dataGrid_SelectionChanged;
            dgPanels.MouseDoubleClick += Row_MouseDoubleClick;
            Content = dgPanels;
        }

        private BaseNetworkInfo Network
        {
            // Null when _nodeIndex is out of range or the entry is not a BaseNetworkInfo; for
            // example, index 2 with two networks gives null.
            get { return _nodeIndex >= 0 && _nodeIndex < _networkInfos.Length ? _networkInfos[_nodeIndex] as BaseNetworkInfo : null; }
        }

        public override int FreeId
        {
            get
            {
                // Each read asks the server for a new free ID and keeps it in _freeID.
                _freeID = frmServerRequest.Panels_GetFreeID();
                return _freeID;
            }
        }

        /// <summary>
        /// An AC825 panel or extension is enabled only on an enabled network.
        /// </summary>
        public bool ValidatePanelToEdit(BaseEntityInfo panel)
        {
            // The panel's network is looked up by ID; when no network matches, the panel passes.
            var network = _networkInfos.FirstOrDefault(n => n.ID == ((BasePanelInfo)panel).IdNetwork);
            if (network != null && !network.bEnabled)
            {
                System.Windows.Forms.MessageBox.Show(Strings.strNetworkDisabled + ": " + network.tDesc, Strings.strError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The panel's window for a new panel of the network; OK saves it through InsertEntity.
        /// </summary>
        public override void Add()
        {
            // Insert is shown on networks of PanelInfo panels only (frmWpfPanels.InvisibleInsert).
            var panel = new PanelInfo { ID = FreeId, IdNetwork = Network.ID, IdHardware = frmServerRequest.Panels_GetFreeHardware(Network.ID) };
            // The default description is the panel text plus the hardware number, for example
            // hardware 3 gives strPanel + " 3".
            panel.tDesc = Strings.strPanel + " " + panel.IdHardware;
            using (var frm = new frmPanel { baseEntityInfo = panel })
            {
                if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;
                // InsertEntity reads _newEntity, so it must be set before that call.
                _newEntity = frm.baseEntityInfo;
            }
            InsertEntity();
        }

        public override void Edit()
        {
            var panel = (BaseEntityInfo)(dgPanels.SelectedItem as BaseEntityInfoEx);
            if (panel == null)
                return;
            // With isUpdateOperation the window edits the selected entity itself; EditEntity then
            // sends that same selected item.
            using (var frm = new frmPanel { baseEntityInfo = panel, isUpdateOperation = true })
            {
                if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;
            }
            EditEntity();
        }

        public override bool Delete()
        {
            if (!AskIfDelete())
                return false;
            bool deleted = false;
            // Walks the selection backwards, so deleting an entry does not shift the indices of
            // the items not yet visited.
            for (int i = _dg.SelectedItems.Count - 1; i >= 0; i--)
            {
                // Each panel has its own try, so one failed delete is logged and the loop goes on
                // to the rest.
                try
                {
                    var panel = (BaseEntityInfo)(_dg.SelectedItems[i] as BaseEntityInfoEx);
                    frmServerRequest.Panels_DeletePanel((BasePanelInfo)panel);
                    // Takes the panel off this network's tree node as well as the grid.
                    DeleteEntity(panel, MainTree.networksNode.Nodes[_nodeIndex]);
                    deleted = true;
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            }
            // deleted is true when at least one panel was removed.
            return RefreshPagesAfterDelete(deleted);
        }

        public override void InsertEntity()
        {
            Cursor = Cursors.Wait;
            try
            {
                lock (Program.objPanelsLock)
                {
                    // The server's returned panel replaces _newEntity before base.InsertEntity
                    // adds it to the grid.
                    _newEntity = frmServerRequest.Panels_InsertPanel((BasePanelInfo)_newEntity, null, null, null);
                    // Reads this network's panels again into its tree node.
                    new PanelsNode(_nodeIndex).GetEntities();
                    base.InsertEntity();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                // Null gives the cursor back to the parent's setting.
                Cursor = null;
            }
        }

        public override void EditEntity(bool isCellEdit = false)
        {
            Cursor = Cursors.Wait;
            try
            {
                lock (Program.objPanelsLock)
                {
                    var panel = (BasePanelInfo)(BaseEntityInfo)(_dg.SelectedItem as BaseEntityInfoEx);
                    frmServerRequest.Panels_UpdatePanel(panel, null, null, null);
                    // Tree nodes are keyed by the panel's full type name followed by its ID, for
                    // example that name plus "5" for panel 5; a missing node is skipped.
                    var node = MainTree.networksNode.Nodes[_nodeIndex].Nodes[panel.GetType().ToString() + panel.ID];
                    if (node != null)
                        node.Text = panel.tDesc;
                    base.EditEntity(isCellEdit);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                Cursor = null;
            }
        }

        public void SetTime_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (var frm = new frmSetTime(Network.ID))
                    frm.ShowDialog();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Searches the network for its panels: the find-panels wrapper fills the window's rows
        /// until the window closes, which ends the search.
        /// </summary>
        public void FindPanels_Click(object sender, RoutedEventArgs e)
        {
            var network = Network as NetworkInfo;
            if (network == null)
                return;
            try
            {
                using (var frm = new frmFindPanels { baseEntityInfo = network, existingPanels = _baseEntityInfos.OfType<BasePanelInfo>().ToArray() })
                {
                    // The wrapper is added before the search starts, so no found panel arrives
                    // unhandled.
                    EventManager.Instance.AddWrapper(FindPanelsWrapper.Instance);
                    frmServerRequest.Networks_StartFindPanel(network);
                    frm.ShowDialog();
                }
                // The search is stopped only after the window has closed.
                frmServerRequest.Networks_StopFindPanel(network);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                // Removed by name even when the search or the window throws.
                EventManager.Instance.RemoveWrapper("FindPanelsWrapper");
            }
        }

        public void AddToStatusMap_Click(object sender, RoutedEventArgs e)
        {
            AddToStatusMapWPFIcon();
        }

        /// <summary>
        /// The list of the linked ViTrax servers, whose windows hold their cameras.
        /// </summary>
        public void CameraLocation(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shown modally; any error is logged and not shown.
                using (var frm = new frmVallafenServerList())
                    frm.ShowDialog();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
