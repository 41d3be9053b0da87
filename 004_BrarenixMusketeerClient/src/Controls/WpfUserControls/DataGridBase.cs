/*
 * Abstract WPF base control for entity grids. It keeps every entity in an array and shows the
 * current page as wrapper rows in an ObservableCollection bound to a DataGrid. It reacts to grid
 * events: selection, double-click editing, inline description edits and enable check boxes.
 * InsertEntity, EditEntity and DeleteEntity update the array and the visible page, then
 * SendMessage posts an operation record to the server. The grid reference _dg is only assigned in
 * DataGridBase_Loaded, so most members do nothing useful, or throw and log, before that event. The
 * static frmMain.isEditing flag works as a shared re-entrancy guard between the cell-edit and
 * check-box handlers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using DialogResult = System.Windows.Forms.DialogResult;
using TreeNode = System.Windows.Forms.TreeNode;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Client.Properties;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// Subclasses supply FreeId, Add, Delete and Edit, and may override the DeleteValidation and
    /// EditDescValidation hooks, which accept everything by default.
    /// </summary>
    public abstract class DataGridBase : UserControl, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Backing field for EntityCollection; it holds only the wrapper rows of the page currently
        /// shown, not the full entity list.
        /// </summary>
        ObservableCollection<BaseEntityInfoEx>                           _entityCollection;
        /// <summary>
        /// Dependency property with a default of 0, kept in step with the grid's selected-row count
        /// by dataGrid_SelectionChanged.
        /// </summary>
        public static readonly DependencyProperty RowSelectedCountProperty = DependencyProperty.Register("RowSelectedCount", typeof (int), typeof (DataGridBase), new PropertyMetadata(0));

        public string          DATA_GRID_NAME = "DG_Entities";

        public abstract int FreeId { get;}

        public abstract void Add();
        public abstract bool Delete();
        public abstract void Edit();

        public string HeaderText { get; set; }

        /// <summary>
        /// Set to true at the end of DataGridBase_Loaded; TheGrid_CellEditEnding and
        /// CheckBox_Clicked ignore events until then.
        /// </summary>
        protected bool    _isLoaded      = false;
        /// <summary>
        /// Starts at int.MaxValue; the MaxRowsNumber setter raises PropertyChanged on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        protected int     _maxRowsNumber = int.MaxValue;
        /// <summary>
        /// Filled once in the constructor from the server, and only outside the designer.
        /// </summary>
        protected int     _freeID        = 0;

        public int MaxRowsNumber
        {
            get
            {
                return _maxRowsNumber;
            }

            set
            {
                _maxRowsNumber = value;
                OnPropertyChanged("MaxRowsNumber");
            }
        }

        private Brarenix.Musketeer.Shared.ACEntities.BaseEntityInfo _selectedEntity;

        public Brarenix.Musketeer.Shared.ACEntities.BaseEntityInfo[][]   _baseEntityInfoss;
        /// <summary>
        /// Full entity list across all pages; InsertEntity and DeleteEntity replace it with a new
        /// array, while EditEntityExternally swaps a single element in place.
        /// </summary>
        public Brarenix.Musketeer.Shared.ACEntities.BaseEntityInfo[]   _baseEntityInfos;
        public EntityLocation                                   _entityLocation;
        /// <summary>
        /// Must be set before InsertEntity runs, since both the array append and the "insert"
        /// message read it.
        /// </summary>
        public Brarenix.Musketeer.Shared.ACEntities.BaseEntityInfo     _newEntity;

        /// <summary>
        /// Hosting container; the pager and toolbar are reached through it. Only the selection
        /// handler checks it for null.
        /// </summary>
        public frmWpfContainer                                _frmWpfContainer;
        public DataGrid                                       _dg;

        /// <summary>
        /// Index into MainTree.networksNode.Nodes that SyncAndArrangeCollection uses to find the
        /// tree node whose last child it updates.
        /// </summary>
        public int _nodeIndex; //For Tree refresh

        /// <summary>
        /// Assigned directly in DataGridBase_Loaded, which raises no notification, and through
        /// NumOfRows in SendMessage, which does.
        /// </summary>
        protected int _numOfRows;
        public int NumOfRows
        {
            get
            {
                return _numOfRows;
            }

            set
            {
                _numOfRows = value;
                OnPropertyChanged("NumOfRows");
            }
        }

        public int RowSelectedCount
        {
            get
            {
                return (int)GetValue(RowSelectedCountProperty);
            }
            set
            {
                SetValue(RowSelectedCountProperty, value);
            }
        }

        /// <summary>
        /// Raises PropertyChanged only when a different reference is assigned. SendMessage reads
        /// the backing field for the "edit" message.
        /// </summary>
        public Brarenix.Musketeer.Shared.ACEntities.BaseEntityInfo SelectedEntity
        {
            get
            {
                return _selectedEntity;
            }
            set
            {
                if (_selectedEntity != value)
                {
                    _selectedEntity = value;
                    OnPropertyChanged("SelectedEntity");
                }
            }
        }

        /// <summary>
        /// Pushes the selected-row count into RowSelectedCount and to the container, so it can
        /// enable buttons to suit multi-selection. If the sender is not a DataGrid, the null
        /// reference is caught and logged.
        /// </summary>
        public void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                DataGrid dataGrid = sender as DataGrid;
                int selectedCount = dataGrid.SelectedItems.Count;
                RowSelectedCount = selectedCount;
                if (_frmWpfContainer != null) _frmWpfContainer.HandleButtonsInMultiSelection(selectedCount);
            }

            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Before the grid has loaded, _dg is null, so the setter only stores the collection and
        /// raises the notification without rebinding ItemsSource.
        /// </summary>
        public ObservableCollection<BaseEntityInfoEx> EntityCollection
        {
            get
            {
                return _entityCollection;
            }

            set
            {
                if (_entityCollection != value)
                {
                    _entityCollection = value;
                    if (_dg != null)
                    {
                        _dg.ItemsSource = _entityCollection;
                    }

                    OnPropertyChanged("EntityCollection");
                }
            }
        }
        
        /// <summary>
        /// Adds the selected row's entity to the first registered status map form, and only while
        /// that map is in design mode. A missing "frmStatusMap" entry throws, and the exception is
        /// logged.
        /// </summary>
        public void AddToStatusMapWPFIcon()
        {
            try
            {
                if (_dg.SelectedItem != null && ((frmStatusMap)frmMain.childForms["frmStatusMap"][0]).MapDesignMode)
                {
                    ((frmStatusMap)frmMain.childForms["frmStatusMap"][0]).smControl.AddSmItem((BaseEntityInfo)(_dg.SelectedItem as BaseEntityInfoEx));
                }
            }

            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public DataGridBase()
        {
            //Init the item source to avoid changing the columns binding property "Columns[]" throw exception
            EntityCollection = new ObservableCollection<BaseEntityInfoEx>();
            // The designer gets no server call, so _freeID stays 0 there.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                _freeID = frmServerRequest.Networks_GetFreeID();
            }
        }

        /// <summary>
        /// The sender must be the DataGrid itself. The handler stores it as _dg, selects the first
        /// row, and makes the grid read-only unless the operator's Networks authorization is Full.
        /// </summary>
        public virtual void DataGridBase_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                DataGrid dataGrid = sender as DataGrid;
                _dg           = dataGrid;
                // Init.
                SelectRowByIndex(0);
                _isLoaded = true;
                _dg.IsReadOnly = !(Program.curOperator.Networks == eOperatorAuthorized.Full);
                // Counts the full array rather than the visible page; a null array gives 0.
                _numOfRows = _baseEntityInfos == null ? 0 : _baseEntityInfos.Length;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Silently ignores a missing grid, an empty grid and a negative index, so the default -1
        /// from SyncAndArrangeCollection selects nothing. An index past the end throws, and the
        /// exception is logged.
        /// </summary>
        public void SelectRowByIndex(int rowIndex)
        {
            try
            {
                if (_dg == null || _dg.Items.Count == 0 || rowIndex < 0) return;
                DataGridRow rowContainer = _dg.ItemContainerGenerator.ContainerFromIndex(rowIndex) as DataGridRow;
                var item = _dg.Items[rowIndex];
                _dg.SelectedItem = item;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Only operators with Full Networks authorization can edit by double-click.
        /// ContainerFromElement maps the clicked element to its row, so clicks on headers or empty
        /// space give null and are ignored.
        /// </summary>
        public void Row_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (Program.curOperator.Networks != eOperatorAuthorized.Full) return;
                DataGridRow row = ItemsControl.ContainerFromElement((DataGrid)sender, e.OriginalSource as DependencyObject) as DataGridRow;
                if (row == null) return;
                Edit();
                // If _frmWpfContainer is null this throws after Edit has already run; the
                // exception is caught and logged.
                _frmWpfContainer.HandleToolbarButtons(this);
            }

            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public void TheGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                // Cancelled edits pass straight through with no validation and no save.
                if (e.EditAction == DataGridEditAction.Cancel)
                {
                    return;
                }

                // Check-box values are saved by CheckBox_Clicked instead of by this handler.
                if (e.Column is DataGridCheckBoxColumn)
                {
                    //Because of the "Tow Click" problem, we need to cancel this event
                    e.Cancel = true;
                    return;
                }

                // The shared isEditing flag stops a nested edit-ending event from running while
                // EditEntity or CancelEdit below is still working.
                if (_isLoaded && !frmMain.isEditing)
                {
                    try
                    {
                        frmMain.isEditing = true;
                        var col = e.Column;
                        if (col is DataGridCheckBoxColumn)
                        {
                            var dgc = col as DataGridCheckBoxColumn;
                        }

                        else if (col is DataGridTextColumn)
                        {
                        }

                        // The column's SortMemberPath serves as the edited property name. Only
                        // "tDesc" gets special handling; any other text column falls to default
                        // and is still saved through EditEntity.
                        string strPropertyName = col.SortMemberPath;
                        var cellContent = e.EditingElement;

                        string tmpTxt = string.Empty;

                        // Only TextBox editors are processed; any other editing element leaves the
                        // event untouched.
                        if (cellContent is TextBox)
                        {
                            var tb = cellContent as TextBox;
                            if (tb.Text != "")
                            {
                                tmpTxt = tb.Text;
                            }

                            else
                            {
                                tmpTxt = string.Empty;
                            }

                            var selectedRecord = (BaseEntityInfo)(_dg.SelectedItem as BaseEntityInfoEx);
                            if (selectedRecord != null)
                            {
                                switch (strPropertyName)
                                {
                                    case "tDesc":
                                        // An empty description is rejected: the edit is cancelled
                                        // and the cell goes back to its old value.
                                        if (string.IsNullOrEmpty(tmpTxt))
                                        {
                                            System.Windows.MessageBox.Show(col.Header.ToString() + " " + Brarenix.Musketeer.Shared.SharedResources.Resources.ErrorMessagesStrings.strCantbeEmpty);
                                            e.Cancel = true;
                                            _dg.CancelEdit();
                                            return;
                                        }

                                        // The validation hook gets the new text together with the
                                        // record's own ID. The base version accepts every value.
                                        bool ret = EditDescValidation(tmpTxt, selectedRecord.ID);
                                        if (!ret)
                                        {
                                            System.Windows.MessageBox.Show(Brarenix.Musketeer.Shared.SharedResources.Resources.ErrorMessagesStrings.errDuplicateField + "\n" + tmpTxt + " " + Brarenix.Musketeer.Shared.SharedResources.Resources.ErrorMessagesStrings.strAlreadyExist);
                                            e.Cancel = true;
                                            _dg.CancelEdit();
                                            return;
                                        }
                                        selectedRecord.tDesc = tmpTxt;
                                        break;

                                    default:
                                        break;
                                }

                                // EditEntity(true) reselects the edited row instead of refreshing
                                // every item, and it also posts the "edit" message.
                                SelectedEntity = selectedRecord;
                                EditEntity(true);
                                if (frmMain.isEditing) frmMain.isEditing = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        RILCommonDebug.ErrorLog(ex);
                    }
                    finally
                    {
                        // Runs on every path, including the early returns in the validation
                        // branches, so the shared flag is always cleared.
                        if (frmMain.isEditing) frmMain.isEditing = false;
                    }
                }
            }

            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public void CheckBox_Clicked(object sender, RoutedEventArgs e)
        {
            // Clicks before Loaded are ignored, and so are clicks during another edit, which keeps
            // the save from running twice.
            if (!_isLoaded) {return;}
        
            if (frmMain.isEditing)
            {
                return;
            }
        
            frmMain.isEditing = true;
            try
            {
                var cb = sender as CheckBox;
                if (cb == null)
                {
                    return;
                }
        
                // An indeterminate check box (null IsChecked) counts as unchecked.
                bool isChecked = cb.IsChecked.HasValue ? cb.IsChecked.Value : false;
                var selectedRecord = _dg.SelectedItem as BaseEntityInfoEx;
                var selectedPanel  = (BaseEntityInfo)selectedRecord;
        
                if (selectedPanel == null)
                {
                    return;
                }
        
                // For AC825-type panels, enabling is allowed only after ValidatePanelToEdit. That
                // call casts this control to WpfPanelsGrid, so on any other subclass the cast
                // throws, and the exception is logged.
                var isAc825Panel = selectedPanel is PanelExt825Info || selectedPanel is Ac825PanelInfo;

                if (isChecked && isAc825Panel && !((WpfPanelsGrid)this).ValidatePanelToEdit(selectedPanel))
                {
                    _dg.CancelEdit();
                    cb.IsChecked = false;
                    return;
                }

                if (isAc825Panel)
                {
                    // Held only for the duration of this save; the finally block always resets it.
                    EntitiesChangedWrapper.IgnorePanelUpdate = true;
                }

                // IsChanging is set on the wrapper row and is not cleared anywhere in this method.
                selectedRecord.IsChanging = true;

                selectedPanel.bEnabled = isChecked;
                SelectedEntity = selectedPanel;

                // EditEntity catches its own exceptions, so the re-subscription on the next line
                // always runs and the handler is never left detached.
                _dg.CellEditEnding -= new EventHandler<DataGridCellEditEndingEventArgs>(TheGrid_CellEditEnding); //avoid loop
                EditEntity(true);
                _dg.CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(TheGrid_CellEditEnding);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            finally
            {
                // Runs for every return after the flag was set, including the null-sender and
                // no-selection returns.
                frmMain.isEditing = false;
                EntitiesChangedWrapper.IgnorePanelUpdate = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns the cell at the given column index of a realized row, or null if the row is null
        /// or no cells presenter can be found. If the presenter is missing, the row template is
        /// applied first; if the cell is virtualized, it is scrolled into view and looked up again.
        /// </summary>
        public DataGridCell GetCell(DataGrid dataGrid, DataGridRow rowContainer, int column)
        {
            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = FindVisualChild<DataGridCellsPresenter>(rowContainer);

                // try to get the cell but it may possibly be virtualized
                if (presenter == null)
                {
                    rowContainer.ApplyTemplate();
                    presenter = FindVisualChild<DataGridCellsPresenter>(rowContainer);
                }
                if (presenter != null)
                {
                    DataGridCell cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    // try to bring into view and get it but it may possibly be virtualized
                    if (cell == null)
                    {
                        dataGrid.ScrollIntoView(rowContainer, dataGrid.Columns[column]);
                        cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    }
                    return cell;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first, pre-order search of the visual tree that returns the first descendant of
        /// type T, or null if there is none. The object passed in is never matched itself.
        /// </summary>
        public T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T)
                    return (T)child;
                else
                {
                    T childOfChild = FindVisualChild<T>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Asks only when at least one row is selected. It returns false when nothing is selected,
        /// when the grid has not loaded, when the user answers No, or when the dialog throws.
        /// </summary>
        public bool AskIfDelete()
        {
            try
            {
                if (_dg != null && _dg.SelectedItems.Count >= 1)
                {
                    DialogResult result = MessageBox.Show(Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strRemoveQuestion, Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strRemoveCaption, MessageBoxButtons.YesNo);
                    return result == DialogResult.Yes;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

            return false;
        }

        /// <summary>
        /// Hook for subclasses to refuse a delete; the base version allows every delete.
        /// </summary>
        protected virtual bool DeleteValidation(BaseEntityInfo delInfo)
        {
            return true;
        }

        protected virtual bool EditDescValidation(string newDesc, int id)
        {
            return true;
        }

        /// <summary>
        /// Rebuilds the current page only after a real delete. It returns false only if that
        /// refresh throws.
        /// </summary>
        public bool RefreshPagesAfterDelete(bool isDeleted)
        {
            try
            {
                if (isDeleted)
                    _frmWpfContainer._wpfGridElementHost.WpfContentGridContainer.SetPage();
                return true;
            }

            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Updates the tree first, when a node is given, then the entity array, then the visible
        /// page, and finally posts the "delete" message.
        /// </summary>
        protected void DeleteEntity(BaseEntityInfo delInfo, TreeNode nodeType = null)
        {
            try
            {
                // Delete node in tree.
                if (nodeType != null)
                {
                    MainGuiHelper.DeleteNode(nodeType, delInfo.tDesc);
                    // At this point EntityCollection still contains the row being deleted, because
                    // it is removed further down.
                    MainGuiHelper.UpdateRootNode(EntityCollection.Cast<object>().ToArray(), nodeType);
                }

                // The entity is matched by ID against the array. If no entity has that ID, the
                // method returns without touching the page or sending a message.
                var baseEntityInfosLocal = _baseEntityInfos.ToList();
                var tmp = baseEntityInfosLocal.Where(e => e.ID == delInfo.ID).FirstOrDefault();
                if (tmp == null) return;
                baseEntityInfosLocal.Remove(tmp);
                _baseEntityInfos = baseEntityInfosLocal.ToArray();
                // When the last row of a page other than the first is deleted, the pager steps
                // back one page and rebuilds; for example, deleting the single row on page 3 shows
                // page 2. Otherwise, only the wrapper that holds this exact entity reference is
                // removed.
                if (EntityCollection.Count == 1 && _frmWpfContainer._wpfGridElementHost.WpfContentGridContainer.gridPager.PageIndex > 1)
                {
                    _frmWpfContainer._wpfGridElementHost.WpfContentGridContainer.gridPager.PageIndex--;
                    _frmWpfContainer._wpfGridElementHost.WpfContentGridContainer.SetPage();
                }

                else
                {
                    var tmp2 = EntityCollection.FirstOrDefault(x => x.EntityInfo == delInfo);
                    if (tmp2 != null)
                    {
                        EntityCollection.Remove(tmp2);
                    }
                }

                SendMessage("delete", delInfo);
            }

            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Builds one message with the localized and English operation names, the entity's name in
        /// both forms, its description twice, and the current operator and computer. "insert"
        /// describes _newEntity, "edit" describes _selectedEntity and "delete" describes delInfo;
        /// any other operation sends nothing.
        /// </summary>
        public void SendMessage(string operation, BaseEntityInfo delInfo = null)
        {
            try
            {
                Brarenix.Musketeer.Shared.ACEntities.MessageInfo msg = null;
                switch (operation)
                {
                    case "insert":
                        // The row count changes before the message is built, so it has already
                        // moved even if building the message throws.
                        NumOfRows++;
                        msg = new Brarenix.Musketeer.Shared.ACEntities.MessageInfo(Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strInsert,
                                                           Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.GetEngByName("strInsert"),
                                                           MainHelper.GetEntityName(_newEntity, false),
                                                           MainHelper.GetEntityName(_newEntity, true),
                                                           _newEntity.tDesc, _newEntity.tDesc, 0,
                                                           Program.curOperator.tDesc,
                                                           Program.curOperator.ID,
                                                           Program._computerName);
                        break;
                    case "edit":
                        msg = new Brarenix.Musketeer.Shared.ACEntities.MessageInfo(Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strEdit,
                                                           Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.GetEngByName("strEdit"),
                                                           MainHelper.GetEntityName(_selectedEntity, false),
                                                           MainHelper.GetEntityName(_selectedEntity, true),
                                                           _selectedEntity.tDesc, _selectedEntity.tDesc, 0,
                                                           Program.curOperator.tDesc,
                                                           Program.curOperator.ID,
                                                           Program._computerName);
                        
                        break;
                    case "delete":
                        NumOfRows--;
                        msg = new Brarenix.Musketeer.Shared.ACEntities.MessageInfo(Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strDelete,
                                                           Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.GetEngByName("strDelete"),
                                                           MainHelper.GetEntityName(delInfo, false),
                                                           MainHelper.GetEntityName(delInfo, true),
                                                           delInfo.tDesc, delInfo.tDesc, 0,
                                                           Program.curOperator.tDesc,
                                                           Program.curOperator.ID,
                                                           Program._computerName);
                        break;
                    default:
                        break;
                }

                if (msg != null) frmServerRequest.Message_InsertMessage(msg);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                return;
            }
        }

        /// <summary>
        /// Stores the latest server entities, wrapped with their object type, in the Tag of the
        /// last child of the tree node at _nodeIndex. It then rebuilds the current page and selects
        /// the given row; the default -1 leaves nothing selected.
        /// </summary>
        public void SyncAndArrangeCollection(BaseEntityInfo[] LatestEntitiesFromServer, string objectType, bool isInsert, int index = -1)
        {
            try
            {
                MainTree.networksNode.Nodes[_nodeIndex].LastNode.Tag = new CompositeObject(LatestEntitiesFromServer, objectType);
                _frmWpfContainer._wpfGridElementHost.WpfContentGridContainer.SetPage();
                SelectRowByIndex(index);
            }

            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Appends _newEntity to the full array. If the page already holds RowsPerPage rows, the
        /// page is rebuilt instead of growing; for example, with 50 rows per page and 50 shown it
        /// calls SetPage, while with 49 shown it adds a 50th wrapper.
        /// </summary>
        public virtual void InsertEntity()
        {
            try
            {
                if (_newEntity == null) return;
                var baseEntityInfosLocal = _baseEntityInfos.ToList();
                baseEntityInfosLocal.Add(_newEntity);
                _baseEntityInfos = baseEntityInfosLocal.ToArray();
                if (EntityCollection.Count == Settings.Default.RowsPerPage)
                {
                    _frmWpfContainer._wpfGridElementHost.WpfContentGridContainer.SetPage();
                }
            
                else
                {
                    EntityCollection.Add(new BaseEntityInfoEx(_newEntity));
                }
            
                // Selects the last row of whatever the page now shows, which after SetPage is not
                // necessarily the new entity.
                SelectRowByIndex(EntityCollection.Count - 1);
            
                SendMessage("insert");
            }

            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Works on the grid's selected row, so with no selection it throws before any message is
        /// sent, and the exception is logged. For disabled networks and panels, it also drops the
        /// entity's pending entry from EventHelper.UpdateItems.
        /// </summary>
        public virtual void EditEntity(bool isCellEdit = false)
        {
            try
            {
                // The index is captured before any refresh, so a cell edit can restore the same
                // selection afterwards.
                int index = _dg.SelectedIndex;
                var selectedRecord = _dg.SelectedItem as BaseEntityInfoEx;
                var entityInEx = selectedRecord.EntityInfo;

                if ((entityInEx is BaseNetworkInfo || entityInEx is BasePanelInfo)  
                    && entityInEx.bEnabled == false
                    && EventHelper.UpdateItems.ContainsKey(entityInEx.ID))
                {
                    EventHelper.UpdateItems.Remove(entityInEx.ID);
                }

                SelectedEntity = (BaseEntityInfo)selectedRecord;
                if (!isCellEdit) _dg.Items.Refresh();
                else
                {
                    SelectRowByIndex(index);
                }

                SendMessage("edit");
            }

            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public void EditEntityExternally(BaseEntityInfo baseEntityInfo)
        {
            try
            {
                // The row is looked up by the ID of _selectedEntity, not by the argument's ID,
                // while the array entry below is matched by the argument's ID.
                var baseEntityInfoEx = EntityCollection.FirstOrDefault(x => x.EntityInfo.ID == _selectedEntity.ID);
                var editedEntity = (BaseEntityInfo)baseEntityInfoEx;

                // Nothing changes unless a row was found and its entity has a positive ID.
                if (editedEntity != null && editedEntity.ID > 0)
                {
                    baseEntityInfoEx.EntityInfo = baseEntityInfo;
                    var info = _baseEntityInfos.Where(e => e.ID == baseEntityInfo.ID).FirstOrDefault();
                    if (info != null)
                    {
                        int idx = Array.IndexOf(_baseEntityInfos, info);
                        if (idx >= 0) _baseEntityInfos[idx] = baseEntityInfo;
                    }

                    _dg.Items.Refresh();
                }
            }

            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// True only when both the enabled flag and the status match. Any exception, such as a null
        /// argument, gives false.
        /// </summary>
        public bool EquivalenceEntityEnableStatus(BaseEntityInfo first, BaseEntityInfo second)
        {
            try
            {
                return first.bEnabled == second.bEnabled && first.wStatus == second.wStatus;
            }
            catch
            {
            }

            return false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The compiler fills in the calling member's name when no name is passed; the properties
        /// in this class pass their names explicitly.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName]string propertyName = "")
        {
            OnPropertyChangedExplicit(propertyName);
        }

        /// <summary>
        /// Takes the property name from a lambda such as () =&gt; NumOfRows. Bodies that are not a
        /// simple member access are ignored without raising anything.
        /// </summary>
        protected void OnPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> projection)
        {
            if (projection == null)
            {
                return;
            }

            var memberExpression = projection.Body as System.Linq.Expressions.MemberExpression;
            if (memberExpression == null || memberExpression.Member == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(memberExpression.Member.Name))
            {
                OnPropertyChangedExplicit(memberExpression.Member.Name);
            }
        }
        void OnPropertyChangedExplicit(string propertyName)
        {
            // Reading the event into a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Only detaches PropertyChanged subscribers; grid event handlers and collections are left
        /// as they are.
        /// </summary>
        public virtual void Dispose()
        {
            PropertyChanged = null;
        }

        private int lastPage;
        public int currentPage;
    }
}
