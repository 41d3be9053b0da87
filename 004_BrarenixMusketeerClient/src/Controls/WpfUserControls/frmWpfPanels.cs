/*
 * Hosts a panels grid inside the container form and drives the grid's toolbar: which buttons
 * exist, how they look, which grid handlers they call, and when each one shows. SetToolBarItems
 * builds the items, but only for an operator with ReadWrite network rights, and then calls
 * HandleToolbarButtons. HandleToolbarButtons first shows every button and then hides or disables
 * some according to the selected network, its panels, the current selection and the row limit. The
 * visibility helpers defined here only change items already in the toolbar, so they do nothing
 * until SetToolBarItems has inserted them. The camera location item is appended on its own and its
 * visibility is set on the host's UI thread. UnRegisterEvents detaches the click handlers that
 * SetToolBarItems attaches.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Image = System.Windows.Controls.Image;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    public partial class frmWpfPanels : frmWpfContainer
    {
        /// <summary>
        /// Typed view of the grid passed to the constructor, so the panel-specific click handlers
        /// and state can be reached without casting again.
        /// </summary>
        private WpfPanelsGrid _wpfPanelsGrid;

        #region Embended Images

        /// <summary>
        /// These static images are converted once, when the type is first used, from the main
        /// form's image list, so Program.frmMainObj and imglstMain must already exist by then.
        /// </summary>
        private static BitmapImage bInsertImage = WpfGridContainer.ToWpfBitmap((Bitmap)Program.frmMainObj.imglstMain.Images["27_new.png"]);
        private static BitmapImage bEditImage = WpfGridContainer.ToWpfBitmap((Bitmap)Program.frmMainObj.imglstMain.Images["28_edit.png"]);
        private static BitmapImage bDeleteImage = WpfGridContainer.ToWpfBitmap((Bitmap)Program.frmMainObj.imglstMain.Images["29_delete.png"]);
        private static BitmapImage bSetTimeImage = WpfGridContainer.ToWpfBitmap((Bitmap)Program.frmMainObj.imglstMain.Images["34_set-time.png"]);
        private static BitmapImage bFindPanelsImage = WpfGridContainer.ToWpfBitmap((Bitmap)Program.frmMainObj.imglstMain.Images["30_FindPanelNew.png"]);
        private static BitmapImage bAddToStatusMapImage = WpfGridContainer.ToWpfBitmap((Bitmap)Program.frmMainObj.imglstMain.Images["31_mapAdd.png"]);
        private static BitmapImage bDownPanelImage = WpfGridContainer.ToWpfBitmap((Bitmap)Program.frmMainObj.imglstMain.Images["18_DownPanel.png"]);
        private static BitmapImage bCameraLocationImage = WpfGridContainer.ToWpfBitmap((Bitmap)Program.frmMainObj.imglstMain.Images["19_CameraList.png"]);
        /// <summary>
        /// Converted from the same image-list key as bFindPanelsImage; SetToolBar uses this one for
        /// the item it creates.
        /// </summary>
        private static BitmapImage bFindPanelImage = WpfGridContainer.ToWpfBitmap((Bitmap)Program.frmMainObj.imglstMain.Images["30_FindPanelNew.png"]);
        #endregion
        /// <summary>
        /// The explicit cast below throws InvalidCastException unless wpfGrid is a WpfPanelsGrid,
        /// so this form only works with that grid type.
        /// </summary>
        public frmWpfPanels(DataGridBase wpfGrid) : base(wpfGrid)
        {
            InitializeComponent();
            
            _wpfGridElementHost.WpfContentGridContainer.GridContent = wpfGrid;
            _wpfPanelsGrid = (WpfPanelsGrid)wpfGrid;
            // Called only after GridContent has been assigned, so it works on the grid passed in.
            _wpfGridElementHost.WpfContentGridContainer.SetPage();
        }

        /// <summary>
        /// These items are created once per form and reused by every SetToolBarItems call; the
        /// Insert, Edit and Delete items come from the base class.
        /// </summary>
        private readonly MenuItem _miSetTime = new MenuItem();
        private readonly MenuItem _miFindPanels = new MenuItem();
        private readonly MenuItem _miAddToStatusMap = new MenuItem();
        private readonly MenuItem _miDownPanel = new MenuItem();
        private readonly MenuItem _miCameraLocation = new MenuItem();
        
        
        /// <summary>
        /// Removing a handler that was never attached has no effect, so this can also run when the
        /// operator lacked ReadWrite rights and nothing was wired.
        /// </summary>
        public override void UnRegisterEvents()
        {
            try
            {
                base.UnRegisterEvents();
                _miInsert.Click -= _wpfGridElementHost.WpfContentGridContainer.GridAdd_Click;
                _miDelete.Click -= _wpfGridElementHost.WpfContentGridContainer.GridDelete_Click;
                _miCameraLocation.Click-= _wpfPanelsGrid.CameraLocation;
                _miSetTime.Click -= _wpfPanelsGrid.SetTime_Click;
                _miFindPanels.Click -= _wpfPanelsGrid.FindPanels_Click;                
                _miAddToStatusMap.Click -= _wpfPanelsGrid.AddToStatusMap_Click;
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// Rebuilds the toolbar from an empty state, then applies the visibility rules that match
        /// the grid's current data.
        /// </summary>
        public override void SetToolBarItems()
        {
            try
            {
                // The toolbar is cleared first so that a repeated call does not insert the same
                // items a second time.
                ClearToolBarItems(_wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip);
                base.SetToolBarItems();
                // Without ReadWrite network rights no panel actions are inserted;
                // HandleToolbarButtons still runs, but its helpers find nothing to change.
                if (Program.curOperator.Networks == eOperatorAuthorized.ReadWrite)
                {
                    this._miInsert.Style = _wpfGridElementHost.WpfContentGridContainer.Resources["MenuItemStyle"] as Style;
                    this._miEdit.Style = _wpfGridElementHost.WpfContentGridContainer.Resources["MenuItemStyle"] as Style;
                    this._miDelete.Style = _wpfGridElementHost.WpfContentGridContainer.Resources["MenuItemStyle"] as Style;
                    this._miSetTime.Style = _wpfGridElementHost.WpfContentGridContainer.Resources["MenuItemStyle"] as Style;
                    this._miFindPanels.Style = _wpfGridElementHost.WpfContentGridContainer.Resources["MenuItemStyle"] as Style;
                    this._miAddToStatusMap.Style = _wpfGridElementHost.WpfContentGridContainer.Resources["MenuItemStyle"] as Style;
                    this._miDownPanel.Style = _wpfGridElementHost.WpfContentGridContainer.Resources["MenuItemStyle"] as Style;
                    this._miCameraLocation.Style = _wpfGridElementHost.WpfContentGridContainer.Resources["MenuItemStyle"] as Style;
                    _miAddToStatusMap.Name = "AddToStatusMap";

                    #region Items Tooltips

                    _miInsert.ToolTip = Strings.strInsert;
                    _miEdit.ToolTip = Strings.strEdit;
                    _miDelete.ToolTip = Strings.strDelete;
                    _miSetTime.ToolTip = Strings.strSetTime;
                    _miFindPanels.ToolTip = Strings.strFindPanels;
                    _miAddToStatusMap.ToolTip = Strings.strAddToStatusMap;
                    _miDownPanel.ToolTip = Strings.strDownload_failed_data_manual;
                    _miCameraLocation.ToolTip = Strings.strCameras_location;
                   
                    #endregion

                    #region Icons

                    
                    _miInsert.Icon = new Image { Source = bInsertImage };
                    

                    #endregion

                    #region Events

                    // Each call adds these handlers again with +=, so repeated calls rely on
                    // UnRegisterEvents having detached the earlier ones.
                    _miInsert.Click += _wpfGridElementHost.WpfContentGridContainer.GridAdd_Click;
                    _miDelete.Click += _wpfGridElementHost.WpfContentGridContainer.GridDelete_Click;
                    _miCameraLocation.Click += _wpfPanelsGrid.CameraLocation;
                    _miSetTime.Click += _wpfPanelsGrid.SetTime_Click;
                    _miFindPanels.Click += _wpfPanelsGrid.FindPanels_Click;
                    _miAddToStatusMap.Click += _wpfPanelsGrid.AddToStatusMap_Click;

                    #endregion

                    #region Images On Items

                    _miEdit.Icon = new Image { Source = bEditImage };
                    _miEdit.Click += _wpfGridElementHost.WpfContentGridContainer.GridEdit_Click;
                    _miDelete.Icon = new Image { Source = bDeleteImage };
                    _miSetTime.Icon = new Image { Source = bSetTimeImage };
                    _miFindPanels.Icon = new Image { Source = bFindPanelsImage };
                    _miAddToStatusMap.Icon = new Image { Source = bAddToStatusMapImage };
                    _miDownPanel.Icon = new Image { Source = bDownPanelImage };
                    _miCameraLocation.Icon = new Image { Source = bCameraLocationImage };

                    #endregion
                    
                    // Only six items are inserted here, in a fixed order starting at
                    // STARTING_INDEX_IN_TOOLBAR. The download and camera items are not inserted by
                    // this method, and the camera item is appended later by
                    // SetCameraLocationButtonWithInvoke.
                    _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip.Items.Insert(STARTING_INDEX_IN_TOOLBAR, _miInsert);
                    _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip.Items.Insert(STARTING_INDEX_IN_TOOLBAR + 1, _miEdit);
                    _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip.Items.Insert(STARTING_INDEX_IN_TOOLBAR + 2, _miDelete);
                    _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip.Items.Insert(STARTING_INDEX_IN_TOOLBAR + 3, _miSetTime);
                    _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip.Items.Insert(STARTING_INDEX_IN_TOOLBAR + 4, _miFindPanels);
                    _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip.Items.Insert(STARTING_INDEX_IN_TOOLBAR + 5, _miAddToStatusMap);
                }

                // Runs after the items are in place, because the visibility helpers skip any item
                // that the toolbar does not contain.
                HandleToolbarButtons(_wpfGridElementHost.WpfContentGridContainer.GridContent as DataGridBase);
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// Order matters here: every button is shown first, and each later step can only hide or
        /// disable a button again. Any exception hides all the buttons.
        /// </summary>
        public override void HandleToolbarButtons(DataGridBase wpfGrid)
        {
            try
            {
                // This local shadows the field and comes from the parameter. If wpfGrid is not a
                // WpfPanelsGrid the cast gives null, the next access throws, and the catch hides
                // every button.
                var _wpfPanelsGrid = wpfGrid as WpfPanelsGrid;
                // With no network list loaded there is nothing to act on, so all buttons stay
                // hidden.
                if (_wpfPanelsGrid._baseEntityInfoss == null ||
                    _wpfPanelsGrid._baseEntityInfoss[(int) EntityType.Network] == null)
                {
                    InvisibleButtons();
                    return;
                }
                InvisibleButtons(true);
                // With no panels there is no row to edit or delete.
                if (_wpfPanelsGrid._baseEntityInfos == null || _wpfPanelsGrid._baseEntityInfos.Length == 0)
                {
                    InvisibleEdit(false);
                    InvisibleDelete(false);
                }
                if (_wpfPanelsGrid._baseEntityInfoss[(int)EntityType.Network].Any())
                {
                    // Only an enabled network keeps Set Time and Find Panels available. Set Time
                    // also needs at least one enabled panel.
                    if (_wpfPanelsGrid._baseEntityInfoss[(int)EntityType.Network][_wpfPanelsGrid._nodeIndex].bEnabled)
                    {
                        if (_wpfPanelsGrid._baseEntityInfos != null && _wpfPanelsGrid._baseEntityInfos.Any(baseEntity => baseEntity.bEnabled))
                        {
                            InvisibleSetTime(true);
                        }
                        else
                        {
                            InvisibleSetTime(false);
                        }
                        // Panel When Ac-825 
                        // if there are less than 16 panels present, enable the find panel button
                        // another condition is when there are less than 32 panels present, enable the find panel button.
                        if ((_wpfPanelsGrid._baseEntityInfos != null && _wpfPanelsGrid._networkInfos[_wpfPanelsGrid._nodeIndex] is Ac825NetworkInfo && _wpfPanelsGrid._baseEntityInfos.Length >= 16)
                            || (_wpfPanelsGrid._networkInfos[_wpfPanelsGrid._nodeIndex] is NetworkInfo && _wpfPanelsGrid._baseEntityInfos != null && _wpfPanelsGrid._baseEntityInfos.Length >= 32))
                        {
                            InvisibleFindPanels(false);
                        }
                    }
                    else
                    {
                        InvisibleSetTime(false);
                        InvisibleFindPanels(false);
                    }
                }
                // This tests the first network in the list, not the one selected by _nodeIndex. A
                // single selected Ac825PanelInfo hides Delete.
                if (_wpfPanelsGrid._networkInfos[0] is Ac825NetworkInfo)
                {
                    if (_wpfPanelsGrid._baseEntityInfos != null && _wpfPanelsGrid.dgPanels.SelectedItems.Count == 1 &&
                        _wpfPanelsGrid.dgPanels.SelectedItems[0] is Ac825PanelInfo)
                        InvisibleDelete(false);
                }
                // For example, a Count of 10 with a MaxRowsNumber of 10 passes false and the
                // button is hidden. InvisibleInsert can still hide it even when this passes true.
                InvisibleInsert(_wpfPanelsGrid.EntityCollection.Count < _wpfPanelsGrid.MaxRowsNumber);
                // enable add to status map only when panels exists.
                this.InvisibleAddToStatusMap(_wpfPanelsGrid._baseEntityInfos != null && _wpfPanelsGrid._baseEntityInfos.Length != 0);
                // Runs after the other buttons are set, and returns early when the grid has no
                // entities.
                SetCameraLocationButton();
                this.SetStatusMap(_wpfPanelsGrid.dgPanels);
            }
            catch
            {
                InvisibleButtons();
            }
        }

        /// <summary>
        /// Only changes the enabled state, and only while the item is in the toolbar and visible; a
        /// hidden item keeps its current state.
        /// </summary>
        public override void AddToStatusMapWPF(bool add)
        {
            var toolBar = _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip;
            if (toolBar.Items.Contains(_miAddToStatusMap) && ((MenuItem) toolBar.Items.GetItemAt(toolBar.Items.IndexOf(_miAddToStatusMap))).Visibility == Visibility.Visible)
            {
                ((MenuItem) toolBar.Items.GetItemAt(toolBar.Items.IndexOf(_miAddToStatusMap))).IsEnabled = add;
            }

        }
        /// <summary>
        /// A single switch for the six inserted actions. The default false hides them all, and true
        /// shows them before the later rules narrow them down.
        /// </summary>
        private void InvisibleButtons(bool vis = false)
        {
            InvisibleInsert(vis);
            InvisibleEdit(vis);
            InvisibleDelete(vis);
            InvisibleFindPanels(vis);
            InvisibleSetTime(vis);
            InvisibleAddToStatusMap(vis);
        }
        /// <summary>
        /// Skips all work when the grid holds no non-null entity, so the camera item then keeps
        /// whatever state it already had.
        /// </summary>
        public void SetCameraLocationButton()
        {
            try
            {
                if (!_wpfPanelsGrid.EntityCollection.Any(baseEntity => baseEntity != null))
                    return;
                SetCameraLocationButtonWithInvoke();
            }
            catch (Exception x)
            {
                RILCommonDebug.ErrorLog(x);
            }
        }
         /// <summary>
         /// When called off the host's UI thread, this calls itself again through Invoke on that
         /// thread and does nothing else on the calling thread.
         /// </summary>
         private void SetCameraLocationButtonWithInvoke()
        {
            try
            {
                if (_wpfGridElementHost.InvokeRequired)
                    _wpfGridElementHost.Invoke(new VoidDelegate(SetCameraLocationButtonWithInvoke));
                else
                {
                    var toolBar = _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip;

                    // Length is checked before indexing with _nodeIndex. The camera button shows
                    // only for an enabled network while at least one Vallafen server is known and
                    // VallafenFailed is false.
                    if (_wpfPanelsGrid._baseEntityInfoss[(int)EntityType.Network].Length != 0 &&
                        _wpfPanelsGrid._baseEntityInfoss[(int)EntityType.Network]
                            .Length >
                        _wpfPanelsGrid._nodeIndex &&
                        _wpfPanelsGrid._baseEntityInfoss[(int)EntityType.Network][_wpfPanelsGrid._nodeIndex] is
                            BaseNetworkInfo
                        && _wpfPanelsGrid._baseEntityInfoss[(int)EntityType.Network][_wpfPanelsGrid._nodeIndex].bEnabled &&
                            Program.frmMainObj.VallafenServers.Count != 0 && !Program.frmMainObj.VallafenFailed)
                    {
                        // Either branch appends the camera item at the end of the toolbar the
                        // first time it is needed, so later calls only toggle its visibility.
                        if (!toolBar.Items.Contains(_miCameraLocation))
                        {
                            toolBar.Items.Add(_miCameraLocation);
                        }
                        ((MenuItem) toolBar.Items.GetItemAt(toolBar.Items.IndexOf(_miCameraLocation))).Visibility =
                            Visibility.Visible;
                    }
                    else
                    {
                        if (!toolBar.Items.Contains(_miCameraLocation))
                        {
                            toolBar.Items.Add(_miCameraLocation);
                        }
                        ((MenuItem) toolBar.Items.GetItemAt(toolBar.Items.IndexOf(_miCameraLocation))).Visibility =
                            Visibility.Collapsed;
                    }
                }
            }
            catch (Exception x)
            {
                RILCommonDebug.ErrorLog(x);
            }
        }
        /// <summary>
        /// Overrides the base rule with network-specific limits, and reads the grid from
        /// GridContent rather than the field.
        /// </summary>
        protected override void InvisibleInsert(bool vis = false)
        {
            var toolBar = _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip;
            var _wpfPanelsGrid = _wpfGridElementHost.WpfContentGridContainer.GridContent as WpfPanelsGrid;
            if (toolBar.Items.Contains(_miInsert))
            {
                // The network type decides the result before vis does. An Ac825NetworkInfo always
                // hides Insert. For a NetworkInfo, 31 panels with vis true shows it and 32 panels
                // hides it.
                if ((_wpfPanelsGrid._networkInfos[_wpfPanelsGrid._nodeIndex] is Ac825NetworkInfo)
                    || ((_wpfPanelsGrid._networkInfos[_wpfPanelsGrid._nodeIndex] is NetworkInfo) &&
                        _wpfPanelsGrid._baseEntityInfos != null && _wpfPanelsGrid._baseEntityInfos.Length >=
                        32))
                {
                    ((MenuItem) toolBar.Items.GetItemAt(toolBar.Items.IndexOf(_miInsert))).Visibility = Visibility.Collapsed;
                }
                else
                {
                    ((MenuItem) toolBar.Items.GetItemAt(toolBar.Items.IndexOf(_miInsert))).Visibility = vis ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }


        /// <summary>
        /// Shows the Find Panels item for true and collapses it for false, but only if the item is
        /// in the toolbar.
        /// </summary>
        private void InvisibleFindPanels(bool vis = false)
        {
            var toolBar = _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip;
            if (toolBar.Items.Contains(_miFindPanels))
            {
                ((MenuItem)toolBar.Items.GetItemAt(toolBar.Items.IndexOf(_miFindPanels))).Visibility = vis ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Shows the Set Time item for true and collapses it for false, but only if the item is in
        /// the toolbar.
        /// </summary>
        private void InvisibleSetTime(bool vis = false)
        {
            var toolBar = _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip;
            if (toolBar.Items.Contains(_miSetTime))
            {
                ((MenuItem)toolBar.Items.GetItemAt(toolBar.Items.IndexOf(_miSetTime))).Visibility = vis ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Showing the item also recomputes its enabled state, while hiding it leaves the enabled
        /// state as it was.
        /// </summary>
        private void InvisibleAddToStatusMap(bool vis = false)
        {
            var toolBar = _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip;
            if (toolBar.Items.Contains(_miAddToStatusMap))
            {
                ((MenuItem)toolBar.Items.GetItemAt(toolBar.Items.IndexOf(_miAddToStatusMap))).Visibility = vis ? Visibility.Visible : Visibility.Collapsed;
                // The item is enabled only when a status map child form is open and its first
                // instance reports design mode as checked.
                if (vis)
                {
                    ((MenuItem)toolBar.Items.GetItemAt(toolBar.Items.IndexOf(_miAddToStatusMap))).IsEnabled = frmMain.childForms.ContainsKey("frmStatusMap") && ((frmStatusMap)frmMain.childForms["frmStatusMap"][0]).DesignModeChecked();
                }
            }
        }

        /// <summary>
        /// Hides the first toolbar MenuItem named miInsert, then appends a new 16x16 Find Panels
        /// item that has no click handler.
        /// </summary>
        private void SetToolBar()
        {
            try
            {
                // The test compares the exact type, so items of a class derived from MenuItem are
                // skipped.
                foreach (var o in _wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip.Items)
                {
                    if (o.GetType() == typeof(MenuItem))
                    {
                        if (((MenuItem)o).Name == "miInsert")
                        {
                            ((MenuItem)o).Visibility = Visibility.Collapsed;
                            break;
                        }
                    }
                }
                var miFindPanelImage = new Image { Source = bFindPanelImage, Height = 16, Width = 16 };
                var miFindPanel = new MenuItem { Name = @"miFindPanels", Icon = miFindPanelImage };
                this._wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip.Items.Add(miFindPanel);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Passes the entity straight to the panels grid, which does the actual editing.
        /// </summary>
        public override void EditEntityExternally(BaseEntityInfo baseEntityInfo)
        {
            _wpfPanelsGrid.EditEntityExternally(baseEntityInfo);
        }
    }
}
