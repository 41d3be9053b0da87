/*
 * Shows live camera streams in a grid of 1, 4 or 9 video tiles and keeps track of which camera
 * each tile shows. Each layout has its own list of tiles, stored in screen order. Each layout also
 * has a saved list of per-tile configs that identify a camera by server title and camera title.
 * AssignLiveViewControls is the central step: it sizes the tiles, hides the tiles of other
 * layouts, restores cameras from the saved configs and, for a layout with no config, auto-fills
 * empty tiles with live cameras. Layout and configs are persisted to application settings after
 * each change, so they are restored in the constructor at next start.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DORTENOR.DVRLPR
{
    /// <summary>
    /// Takes care of switching between 1x1, 2x2, and 3x3 layouts.
    /// </summary>
    public partial class CameraVideoForm : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Stored value behind CurrentLayout; the hide handler also writes it directly, setting it
        /// to None and bypassing the setter.
        /// </summary>
        private ViewScreenLayout _currentLayout;
        // Key: ViewScreenLayout. Value: List of LiveVideoCtrls.
        private readonly Dictionary<ViewScreenLayout, List<LiveVideoControl>> _viewControls = new Dictionary<ViewScreenLayout, List<LiveVideoControl>>();
        // Key: ViewScreenLayout. Value: List of LiveVideoControlConfigs.
        private List<List<LiveVideoControlConfig?>> _layoutConfigs = new List<List<LiveVideoControlConfig?>>();

        /// <summary>
        /// Builds the layout-to-tile map and loads the persisted layout and configs, then shows the
        /// restored layout at once.
        /// </summary>
        public CameraVideoForm()
        {
            InitializeComponent();
            // Only the single 1x1 tile is docked to fill the form; the 2x2 and 3x3 tiles are
            // placed by hand in SetCurrentViewControlSizes.
            liveVideo1x1_0.Dock = DockStyle.Fill;
            // None maps to an empty tile list, so _viewControls[_currentLayout] never misses and
            // the None layout shows no tiles.
            _viewControls.Add(ViewScreenLayout.None, new List<LiveVideoControl>());
            _viewControls.Add(ViewScreenLayout.View1x1, new List<LiveVideoControl>() { liveVideo1x1_0 });
            _viewControls.Add(ViewScreenLayout.View2x2, new List<LiveVideoControl>() { liveVideo2x2_0, liveVideo2x2_1, liveVideo2x2_2, liveVideo2x2_3 });
            _viewControls.Add(ViewScreenLayout.View3x3, new List<LiveVideoControl>() { liveVideo3x3_0, liveVideo3x3_1, liveVideo3x3_2, liveVideo3x3_3, liveVideo3x3_4, liveVideo3x3_5, liveVideo3x3_6, liveVideo3x3_7, liveVideo3x3_8 });
            // One null slot per enum value, so _layoutConfigs can be indexed by (int)layout; null
            // means the layout has no config and may be auto-filled.
            foreach (ViewScreenLayout layout in Enum.GetValues(typeof(ViewScreenLayout)))
            {
                _layoutConfigs.Add(null);
            }
            // Last known layout & configs.
            _currentLayout = Properties.Settings.Default.ViewScreenLayout;
            if (Properties.Settings.Default.ViewScreenConfigs != null)
            {
                // The saved list replaces the default slots wholesale. An empty saved list is
                // turned into null below, so that layout counts as unconfigured and is auto-filled
                // again.
                _layoutConfigs = MiscFuncs.DeserializeXml<List<List<LiveVideoControlConfig?>>>(Properties.Settings.Default.ViewScreenConfigs);
                for (int i = 0; i < _layoutConfigs.Count; i++)
                    if (_layoutConfigs[i] != null && _layoutConfigs[i].Count == 0)
                        _layoutConfigs[i] = null;
            }
            AssignLiveViewControls();
        }

        /// <summary>
        /// Clear current layout configurations, but don't actually change layout.
        /// </summary>
        public void ClearLayoutConfigs()
        {
            // Only the in-memory and persisted configs are dropped; the layout stays. Reassigning
            // afterwards lets every layout auto-fill again.
            for (int i = 0; i < _layoutConfigs.Count; i++)
                _layoutConfigs[i] = null;
            Properties.Settings.Default.ViewScreenConfigs = null;
            Properties.Settings.Default.Save();
            AssignLiveViewControls();
        }

        /// <summary>
        /// Gets or sets the current camera video layout.
        /// </summary>
        public ViewScreenLayout CurrentLayout
        {
            get
            {
                return _currentLayout;
            }
            // The layout is forced to None when the form is hidden, so no tiles register streams
            // while nothing is on screen; the forced value, not the requested one, is what gets
            // persisted.
            set
            {
                _currentLayout = value;
                if (_currentLayout != ViewScreenLayout.None && !Visible)
                {
                    Log.Warning(this, "Fix current layout due to invisible camera video form");
                    _currentLayout = ViewScreenLayout.None;
                }
                AssignLiveViewControls();
                Properties.Settings.Default.ViewScreenLayout = _currentLayout;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Saves the current layout configuration permanently for future restoring.
        /// </summary>
        public void SaveCurrentLayoutConfig()
        {
            // Update current layout's config.
            List<LiveVideoControlConfig?> config = new List<LiveVideoControlConfig?>();
            // One entry per tile, in tile order, with null for an empty tile. Position i in this
            // list is restored to tile i by AssignLiveViewControls. Cameras are recorded by titles
            // rather than object references, so the config can be matched again after a restart.
            foreach (LiveVideoControl ctrl in _viewControls[_currentLayout])
            {
                if (ctrl.CameraEngine != null)
                {
                    LiveVideoControlConfig controlConfig = new LiveVideoControlConfig();
                    controlConfig.ServerTitle = ctrl.CameraEngine.ServerWrapper.Title;
                    controlConfig.CameraTitle = ctrl.CameraEngine.Config.CameraTitle;
                    controlConfig.FreezeTimeMs = ctrl.FreezeTimeMs;
                    config.Add(controlConfig);
                }
                else
                    config.Add(null);
            }
            // Only the current layout's slot is replaced, but the whole list is serialized, so the
            // other layouts' configs are kept.
            _layoutConfigs[(int)_currentLayout] = config;
            // Save all configs.
            Properties.Settings.Default.ViewScreenConfigs = MiscFuncs.SerializeXml(_layoutConfigs);
            Properties.Settings.Default.Save();
        }



        /// <summary>
        /// Hides unused views.
        /// </summary>
        private void HideNonCurrentLayouts()
        {
            // Tiles of other layouts are unregistered as well as hidden, so hidden tiles do not
            // keep streams; SendToBack keeps them beneath the current layout's tiles.
            foreach (ViewScreenLayout layout in (ViewScreenLayout[])Enum.GetValues(typeof(ViewScreenLayout)))
            {
                if (layout != _currentLayout)
                {
                    foreach (LiveVideoControl vc in _viewControls[layout])
                    {
                        vc.UnregisterView();
                        vc.Visible = false;
                        vc.SendToBack();
                    }
                }
            }
        }

        /// <summary>
        /// Resets the assignment from camera engine to the view control. All non-assigned controls will still receive new streams from empty camera engines, if any, during the same program session. Typically called when the current layout has been changed.
        /// </summary>
        public void AssignLiveViewControls()
        {
            // Sizes are set before the tiles are shown, so the current layout appears at its final
            // grid positions.
            SetCurrentViewControlSizes();
            HideNonCurrentLayouts();
            // Counts the empty tiles in the current layout; the auto-fill below stops once it
            // reaches zero.
            int emptyTiles = 0;
            // Assign video controls to saved configurations, if any.
            for (int i = 0; i < _viewControls[_currentLayout].Count; i++)
            {
                // A saved entry only overrides a tile that has a non-null entry; a tile whose
                // entry is null keeps whatever engine it already had.
                _viewControls[_currentLayout][i].Visible = true;
                _viewControls[_currentLayout][i].BringToFront();
                if (_layoutConfigs[(int)_currentLayout] != null && _layoutConfigs[(int)_currentLayout][i] != null)
                {
                    var config = _layoutConfigs[(int)_currentLayout][i].Value;
                    DVRCameraEngine engine = null;
                    // The break leaves only the camera loop while the server loop keeps going, so
                    // if several servers share a title, the last match wins.
                    foreach (DVRServerWrapper wrapper in MainScreen.ServerWrappers)
                        if (wrapper.Title == config.ServerTitle)
                            foreach (DVRCameraEngine ce in wrapper.CameraEngines)
                                if (ce.CameraTitle == config.CameraTitle)
                                {
                                    engine = ce;
                                    _viewControls[_currentLayout][i].FreezeTimeMs = config.FreezeTimeMs;
                                    break;
                                }
                    if (engine != null)
                    {
                        // A matched engine with no camera, or no match at all, leaves the tile
                        // empty rather than showing a stale stream.
                        if (engine.Camera != null)
                            _viewControls[_currentLayout][i].RegisterView(engine);
                        else
                            _viewControls[_currentLayout][i].UnregisterView();
                    }
                    else
                    {
                        _viewControls[_currentLayout][i].UnregisterView();
                    }
                }
                // The count includes tiles that were left empty because their saved camera could
                // not be found.
                if (_viewControls[_currentLayout][i].CameraEngine == null)
                    emptyTiles++;
            }
            // Go thru each camera engine to see if there are any very recently assigned camera engines to this layout.
            if (_layoutConfigs[(int)_currentLayout] != null) // No need if we have layout config already.
                return;
            // Auto-fill only runs for a layout with no config. It walks every live camera, skips
            // any already shown in this layout and puts each remaining one into the first empty
            // tile. For example, a 2x2 layout with four empty tiles and three live cameras A, B
            // and C ends as A, B, C and one empty tile, and the config saved is [A, B, C, null].
            int filledTiles = 0;
            try
            {
                foreach (DVRServerWrapper wrapper in MainScreen.ServerWrappers)
                    foreach (DVRCameraEngine ce in wrapper.CameraEngines)
                        if (ce.Camera != null)
                        {
                            bool duplicate = false;
                            for (int i = 0; i < _viewControls[_currentLayout].Count; i++)
                                if (_viewControls[_currentLayout][i].CameraEngine == ce)
                                {
                                    duplicate = true;
                                    break;
                                }
                            if (!duplicate)
                            {
                                for (int i = 0; i < _viewControls[_currentLayout].Count; i++)
                                    if (_viewControls[_currentLayout][i].CameraEngine == null)
                                    {
                                        _viewControls[_currentLayout][i].RegisterView(ce);
                                        filledTiles++;
                                        // Returning from inside try still runs the finally block,
                                        // so a full grid is saved too.
                                        if (--emptyTiles == 0)
                                            return;
                                        break;
                                    }
                            }
                        }
            }
            finally
            {
                // Saving gives the layout a non-null config, so later calls restore these tiles
                // instead of auto-filling again.
                if (filledTiles > 0)
                    SaveCurrentLayoutConfig();
            }
        }

        /// <summary>
        /// Brute-force searches all empty LiveVideoControls in the current layout to 'pour' in the specified camera engine's video stream.
        /// </summary>
        /// <param name="cameraEngine">The camera engine to assign into empty LiveVideoControls.</param>
        public void AssignNewCameraIfPossible(DVRCameraEngine cameraEngine)
        {
            // Only the first empty tile is filled. When no tile is empty, nothing changes and
            // nothing is saved.
            for (int i = 0; i < _viewControls[_currentLayout].Count; i++)
                if (_viewControls[_currentLayout][i].CameraEngine == null)
                {
                    _viewControls[_currentLayout][i].RegisterView(cameraEngine);
                    SaveCurrentLayoutConfig();
                    break;
                }
        }

        /// <summary>
        /// Resizes live video control contained in the current layout.
        /// </summary>
        private void SetCurrentViewControlSizes()
        {
            // Integer division gives the first columns and rows their share, and the last column
            // or row takes the remainder, so the tiles cover the client area exactly. For example,
            // a 3x3 layout 1001 pixels wide gives x3 = 333 and column widths of 333, 333 and 335.
            // The 1x1 and None layouts have no case here, because the 1x1 tile is docked.
            switch (this._currentLayout)
            {
                case ViewScreenLayout.View2x2:
                    // Width 801 gives x2 = 400, so the left column is 400 pixels wide and the
                    // right column 401.
                    int x2 = this.ClientSize.Width / 2;
                    int y2 = this.ClientSize.Height / 2;
                    //line 1
                    _viewControls[ViewScreenLayout.View2x2][0].Location = new Point(0, 0);
                    _viewControls[ViewScreenLayout.View2x2][0].Size = new Size(x2, y2);
                    _viewControls[ViewScreenLayout.View2x2][1].Location = new Point(x2, 0);
                    _viewControls[ViewScreenLayout.View2x2][1].Size = new Size(this.ClientSize.Width - x2, y2);
                    //line2
                    _viewControls[ViewScreenLayout.View2x2][2].Location = new Point(0, y2);
                    _viewControls[ViewScreenLayout.View2x2][2].Size = new Size(x2, this.ClientSize.Height - y2);
                    _viewControls[ViewScreenLayout.View2x2][3].Location = new Point(x2, y2);
                    _viewControls[ViewScreenLayout.View2x2][3].Size = new Size(this.ClientSize.Width - x2, this.ClientSize.Height - y2);
                    break;
                case ViewScreenLayout.View3x3:
                    int x3 = this.ClientSize.Width / 3;
                    int y3 = this.ClientSize.Height / 3;
                    //line1
                    _viewControls[ViewScreenLayout.View3x3][0].Location = new Point(0, 0);
                    _viewControls[ViewScreenLayout.View3x3][0].Size = new Size(x3, y3);

                    _viewControls[ViewScreenLayout.View3x3][1].Location = new Point(x3, 0);
                    _viewControls[ViewScreenLayout.View3x3][1].Size = new Size(x3, y3);

                    _viewControls[ViewScreenLayout.View3x3][2].Location = new Point(x3 * 2, 0);
                    _viewControls[ViewScreenLayout.View3x3][2].Size = new Size(this.ClientSize.Width - x3 * 2, y3);
                    //line2
                    _viewControls[ViewScreenLayout.View3x3][3].Location = new Point(0, y3);
                    _viewControls[ViewScreenLayout.View3x3][3].Size = new Size(x3, y3);

                    _viewControls[ViewScreenLayout.View3x3][4].Location = new Point(x3, y3);
                    _viewControls[ViewScreenLayout.View3x3][4].Size = new Size(x3, y3);

                    _viewControls[ViewScreenLayout.View3x3][5].Location = new Point(x3 * 2, y3);
                    _viewControls[ViewScreenLayout.View3x3][5].Size = new Size(this.ClientSize.Width - x3 * 2, y3);
                    //line3
                    _viewControls[ViewScreenLayout.View3x3][6].Location = new Point(0, y3 * 2);
                    _viewControls[ViewScreenLayout.View3x3][6].Size = new Size(x3, this.ClientSize.Height - y3 * 2);

                    _viewControls[ViewScreenLayout.View3x3][7].Location = new Point(x3, y3 * 2);
                    _viewControls[ViewScreenLayout.View3x3][7].Size = new Size(x3, this.ClientSize.Height - y3 * 2);

                    _viewControls[ViewScreenLayout.View3x3][8].Location = new Point(x3 * 2, y3 * 2);
                    _viewControls[ViewScreenLayout.View3x3][8].Size = new Size(this.ClientSize.Width - x3 * 2, this.ClientSize.Height - y3 * 2);
                    break;
            }
        }
        /// <summary>
        /// Re-tiles on every resize so the grid keeps filling the form.
        /// </summary>
        private void CameraVideoForm_SizeChanged(object sender, EventArgs e)
        {
            SetCurrentViewControlSizes();
        }

        /// <summary>
        /// Releases every tile's stream in every layout, not only the current one.
        /// </summary>
        private void CameraVideoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Log.Trace(this, "Invoke");
            foreach (ViewScreenLayout layout in (ViewScreenLayout[])Enum.GetValues(typeof(ViewScreenLayout)))
            {
                foreach (LiveVideoControl vc in _viewControls[layout])
                    vc.UnregisterView();
            }
        }

        private void CameraVideoForm_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding releases all streams and persists None as the layout. A later show reassigns
            // using the current value, so after a hide no tiles appear until CurrentLayout is set
            // again.
            if (!Visible)
            {
                foreach (ViewScreenLayout layout in (ViewScreenLayout[])Enum.GetValues(typeof(ViewScreenLayout)))
                {
                    foreach (LiveVideoControl vc in _viewControls[layout])
                        vc.UnregisterView();
                }
                _currentLayout = ViewScreenLayout.None;
                Properties.Settings.Default.ViewScreenLayout = _currentLayout;
                Properties.Settings.Default.Save();
            }
            else
                AssignLiveViewControls();
        }

        /// <summary>
        /// Accepts two kinds of drop. A camera engine from a tree node re-registers the target
        /// tile. A tile dragged from another tile swaps the two tiles' screen positions, and each
        /// tile keeps its own stream.
        /// </summary>
        private void LiveVideoControl_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                LiveVideoControl source = null;
                DVRCameraEngine engine;
                // Figure if it's coming from a tree node item or video control.
                if (e.Data.GetDataPresent(typeof(DVRCameraEngine)))
                {
                    engine = (DVRCameraEngine)e.Data.GetData(typeof(DVRCameraEngine));
                }
                else if (e.Data.GetDataPresent(typeof(LiveVideoControl)))
                {
                    source = (LiveVideoControl)e.Data.GetData(typeof(LiveVideoControl));
                    engine = source.CameraEngine;
                }
                else
                    return;
                LiveVideoControl target = (LiveVideoControl)sender;
                // Reporting None means DoDragDrop in LiveVideoControl_MouseDown does not see a
                // Move, so the source tile is not unregistered after a swap.
                e.Effect = DragDropEffects.None;
                // A tile dropped onto itself, or a camera without a live stream, changes nothing
                // and saves nothing.
                if (engine == null || engine.Camera == null || ReferenceEquals(source, target)) // Must be currently associated with a live camera.
                    return;
                if (source != null) // Drag-drop a video screen and swap locations.
                {
                    Point loc = source.Location;
                    source.Location = target.Location;
                    target.Location = loc;
                    source.Invalidate(true);
                    target.Invalidate(true);
                    // The list entries are swapped as well as the locations, because
                    // SaveCurrentLayoutConfig and the restore step rely on list order matching
                    // screen position.
                    int sourceIndex = -1;
                    int targetIndex = -1;
                    for (int i = 0; i < _viewControls[_currentLayout].Count; i++)
                    {
                        if (ReferenceEquals(_viewControls[_currentLayout][i], source))
                            sourceIndex = i;
                        else if (ReferenceEquals(_viewControls[_currentLayout][i], target))
                            targetIndex = i;
                    }
                    _viewControls[_currentLayout][sourceIndex] = target;
                    _viewControls[_currentLayout][targetIndex] = source;
                }
                else // Drag-drop a treeview node item.
                {
                    // The target is re-registered only if it belongs to the current layout.
                    for (int i = 0; i < _viewControls[_currentLayout].Count; i++) // Don't switch location, just re-register.
                    {
                        if (ReferenceEquals(_viewControls[_currentLayout][i], target))
                        {
                            target.UnregisterView();
                            target.RegisterView(engine);
                            break;
                        }
                    }
                }
                // Persists the new tile order or the new assignment, so it survives a layout
                // switch or a restart.
                SaveCurrentLayoutConfig();
            }
            catch (Exception ex)
            {
                // A failure during the drop is logged and not rethrown, so the drag operation
                // itself still ends.
                Log.Error(this, ex);
            }
        }

        /// <summary>
        /// Starts a drag from a tile that has an engine, and only if the tile belongs to the
        /// current layout; an empty tile starts no drag.
        /// </summary>
        private void LiveVideoControl_MouseDown(object sender, MouseEventArgs e)
        {
            LiveVideoControl source = (LiveVideoControl)sender;
            DVRCameraEngine engine = source.CameraEngine;
            if (engine == null) // Must be currently associated with a live camera.
                return;
            // Make sure mouse is over source first.
            for (int i = 0; i < _viewControls[_currentLayout].Count; i++)
                if (ReferenceEquals(_viewControls[_currentLayout][i], source))
                {
                    // Moves the cursor to the screen position of the click inside the tile.
                    Cursor.Position = source.PointToScreen(new Point(e.X, e.Y));
                    // DoDragDrop blocks until the drop ends; the source tile is unregistered only
                    // if the drop reports a Move.
                    if (DoDragDrop(source, DragDropEffects.Move) == DragDropEffects.Move) // Drag over to another live video control. On the move.
                    {
                        source.UnregisterView();
                        break;
                    }
                }
        }

        /// <summary>
        /// Sets the 1x1 layout config to the given camera engine's stream and switches the layout to 1x1.
        /// </summary>
        /// <param name="cameraEngine">The camera engine to get the stream from.</param>
        public void ShowMaximized(DVRCameraEngine cameraEngine)
        {
            // A null engine throws ArgumentNullException, and a call while already in 1x1 throws
            // ApplicationException.
            if (cameraEngine == null)
                throw new ArgumentNullException();
            if (_currentLayout == ViewScreenLayout.View1x1)
                throw new ApplicationException();
            // Set up the 1x1 layout's config.
            _layoutConfigs[(int)ViewScreenLayout.View1x1] = new List<LiveVideoControlConfig?>()
            {
                new LiveVideoControlConfig()
                {
                    // Freeze time is copied from the first tile of the current layout, or, when
                    // that layout has no tiles (None), from the 1x1 tile itself.
                    ServerTitle = cameraEngine.ServerWrapper.Title,
                    CameraTitle = cameraEngine.Config.CameraTitle,
                    FreezeTimeMs = _viewControls[_currentLayout].Count > 0 ? _viewControls[_currentLayout][0].FreezeTimeMs : _viewControls[ViewScreenLayout.View1x1][0].FreezeTimeMs
                }
            };
            // The setter runs AssignLiveViewControls, which registers the 1x1 tile from the config
            // just built; the save afterwards then records what the tile actually holds.
            CurrentLayout = ViewScreenLayout.View1x1;
            SaveCurrentLayoutConfig();
        }
    }
}
