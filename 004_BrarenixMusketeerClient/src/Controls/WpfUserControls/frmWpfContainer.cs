using System;
using System.Windows;
using System.Windows.Controls;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// The window of a WPF grid (DataGridBase): its element host (_wpfGridElementHost, the control
    /// the main window docks) holds the grid container with the toolbar and the pager. The grid
    /// tells it of loads and selections; each kind of grid window (frmWpfPanels...) puts its own
    /// toolbar items and rules over Insert, Edit and Delete.
    /// </summary>
    public class frmWpfContainer : System.Windows.Forms.Form
    {
        /// <summary>Index of the toolbar where a window's own items start.</summary>
        protected const int STARTING_INDEX_IN_TOOLBAR = 0;

        // The host and the items are held as objects: a field of a WPF type would keep this
        // window's type, which the status wrappers test frmMain.frmWpf against, from loading
        // where WPF is absent (Mono).
        private readonly object host;
        private readonly object[] items = new object[3];

        public WpfCustomElementHost _wpfGridElementHost
        {
            get { return (WpfCustomElementHost)host; }
        }

        protected MenuItem _miInsert
        {
            get { return Item(0, "miInsert"); }
        }

        protected MenuItem _miEdit
        {
            get { return Item(1, "miEdit"); }
        }

        protected MenuItem _miDelete
        {
            get { return Item(2, "miDelete"); }
        }

        private MenuItem Item(int index, string name)
        {
            return (MenuItem)(items[index] ?? (items[index] = new MenuItem { Name = name }));
        }

        public frmWpfContainer()
        {
            var elementHost = new WpfCustomElementHost();
            elementHost.Name = "_wpfGridElementHost";
            host = elementHost;
            Controls.Add(elementHost);
        }

        public frmWpfContainer(DataGridBase wpfGrid) : this()
        {
            Text = wpfGrid.HeaderText;
            wpfGrid._frmWpfContainer = this;
            // Each load of the grid builds the toolbar again, its handlers taken off first.
            wpfGrid.Loaded += delegate
            {
                UnRegisterEvents();
                SetToolBarItems();
            };
        }

        public virtual void UnRegisterEvents()
        {
            var container = _wpfGridElementHost.WpfContentGridContainer;
            _miInsert.Click -= container.GridAdd_Click;
            _miEdit.Click -= container.GridEdit_Click;
            _miDelete.Click -= container.GridDelete_Click;
        }

        /// <summary>
        /// The items every grid window has; a window inserts its own from STARTING_INDEX_IN_TOOLBAR.
        /// </summary>
        public virtual void SetToolBarItems()
        {
        }

        /// <summary>
        /// Insert, Edit and Delete for an operator with write rights over networks, the grid's
        /// items, from STARTING_INDEX_IN_TOOLBAR.
        /// </summary>
        protected void InsertEditItems()
        {
            if (Program.curOperator.Networks != eOperatorAuthorized.ReadWrite)
                return;
            var container = _wpfGridElementHost.WpfContentGridContainer;
            _miInsert.ToolTip = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strInsert;
            _miEdit.ToolTip = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strEdit;
            _miDelete.ToolTip = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDelete;
            _miInsert.Header = _miInsert.ToolTip;
            _miEdit.Header = _miEdit.ToolTip;
            _miDelete.Header = _miDelete.ToolTip;
            _miInsert.Click += container.GridAdd_Click;
            _miEdit.Click += container.GridEdit_Click;
            _miDelete.Click += container.GridDelete_Click;
            container.ToolBarMenuStrip.Items.Insert(STARTING_INDEX_IN_TOOLBAR, _miInsert);
            container.ToolBarMenuStrip.Items.Insert(STARTING_INDEX_IN_TOOLBAR + 1, _miEdit);
            container.ToolBarMenuStrip.Items.Insert(STARTING_INDEX_IN_TOOLBAR + 2, _miDelete);
        }

        /// <summary>
        /// Edit and Delete need a row; Insert stops at the grid's most rows.
        /// </summary>
        public virtual void HandleToolbarButtons(DataGridBase wpfGrid)
        {
            if (wpfGrid == null)
                return;
            bool rows = wpfGrid.EntityCollection != null && wpfGrid.EntityCollection.Count > 0;
            InvisibleInsert(wpfGrid.EntityCollection == null || wpfGrid.EntityCollection.Count < wpfGrid.MaxRowsNumber);
            InvisibleEdit(rows);
            InvisibleDelete(rows);
        }

        /// <summary>
        /// Edit works on one selected row, Delete on one or more.
        /// </summary>
        public virtual void HandleButtonsInMultiSelection(int selectedCount)
        {
            _miEdit.IsEnabled = selectedCount == 1;
            _miDelete.IsEnabled = selectedCount >= 1;
        }

        public virtual void AddToStatusMapWPF(bool add)
        {
        }

        public virtual void EditEntityExternally(BaseEntityInfo baseEntityInfo)
        {
            var grid = _wpfGridElementHost.WpfContentGridContainer.GridContent as DataGridBase;
            if (grid != null)
                grid.EditEntityExternally(baseEntityInfo);
        }

        /// <summary>
        /// Takes every item off the toolbar, so the window's items can be put in once more.
        /// </summary>
        protected void ClearToolBarItems(Menu toolBar)
        {
            toolBar.Items.Clear();
        }

        /// <summary>
        /// A selected row can be put on the status map while a status map is open in design mode.
        /// </summary>
        protected void SetStatusMap(DataGrid dataGrid)
        {
            try
            {
                AddToStatusMapWPF(dataGrid != null && dataGrid.SelectedItems.Count > 0 &&
                    frmMain.childForms.ContainsKey("frmStatusMap") &&
                    ((frmStatusMap)frmMain.childForms["frmStatusMap"][0]).DesignModeChecked());
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected virtual void InvisibleInsert(bool vis = false)
        {
            SetVisible(_miInsert, vis);
        }

        protected void InvisibleEdit(bool vis = false)
        {
            SetVisible(_miEdit, vis);
        }

        protected void InvisibleDelete(bool vis = false)
        {
            SetVisible(_miDelete, vis);
        }

        private void SetVisible(MenuItem item, bool vis)
        {
            if (_wpfGridElementHost.WpfContentGridContainer.ToolBarMenuStrip.Items.Contains(item))
                item.Visibility = vis ? Visibility.Visible : Visibility.Collapsed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var grid = _wpfGridElementHost.WpfContentGridContainer.GridContent as DataGridBase;
                if (grid != null)
                    grid.Dispose();
                _wpfGridElementHost.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
