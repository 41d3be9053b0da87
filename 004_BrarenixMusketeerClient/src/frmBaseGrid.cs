using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.XPath;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Base of the grids that list one kind of entity for the selected tree node: one row per
    /// entity of baseEntityInfos (a row's Tag is the entity's index), a toolbar to add, edit and
    /// delete, and the edit form that CreateNewForm makes. The columns come from the grid's
    /// manifest, Manifests/&lt;grid&gt;.xml beside the program
    /// (&lt;column type="TextBox|CheckBox|ComboBox" field="..." header="..." bind="..."/&gt;); a
    /// grid without one shows the entities' descriptions.
    /// </summary>
    public class frmBaseGrid : frmBase
    {
        public const string MANIFEST_FOLDER = "Manifests";

        public DGVWithImage grdBase;
        public ToolStrip toolBarMain;

        /// <summary>
        /// The edit form that CreateNewForm made last.
        /// </summary>
        public frmBaseForm frm;

        /// <summary>
        /// The entity being added: set before InsertEntity, appended to baseEntityInfos by it.
        /// </summary>
        public BaseEntityInfo newEntity;

        /// <summary>
        /// The Tag (entity index) of the row being edited; for a new entity the index it will get.
        /// </summary>
        public object tagIndex;

        /// <summary>
        /// The type name of the grid's entities.
        /// </summary>
        public string entityType;

        /// <summary>
        /// The index of the grid's node under its parent in the tree.
        /// </summary>
        public int nodeIndex;

        public EntityLocation entityLocation = new EntityLocation();

        /// <summary>
        /// False while the grid may take no new entity (Add is off).
        /// </summary>
        public bool isInsertable = true;

        public int currentPage;
        public int lastPage;

        /// <summary>
        /// The row to select after the grid was filled again; -1 for none.
        /// </summary>
        public int focusRow = -1;

        /// <summary>
        /// The main window the grid is shown in.
        /// </summary>
        public frmMain fMain;

        private bool bReadOnly;

        /// <summary>
        /// The grid was read-only when its edit form was made (DecideReadOnlyGrid).
        /// </summary>
        protected bool isReadOnlyGrid;

        protected void DecideReadOnlyGrid()
        {
            isReadOnlyGrid = bReadOnly || grdBase.ReadOnly;
        }

        public frmBaseGrid()
        {
            InitializeGrid();
        }

        public frmBaseGrid(BaseEntityInfo[] baseEntityInfos)
            : this()
        {
            SetEntities(baseEntityInfos);
        }

        public frmBaseGrid(BaseEntityInfo[] baseEntityInfos, int nodeIndex)
            : this(baseEntityInfos)
        {
            this.nodeIndex = nodeIndex;
        }

        public frmBaseGrid(BaseEntityInfo[] baseEntityInfos, BaseEntityInfo baseEntityInfo, int nodeIndex)
            : this(baseEntityInfos, nodeIndex)
        {
            this.baseEntityInfo = baseEntityInfo;
        }

        public frmBaseGrid(BaseEntityInfo[][] baseEntityInfoss, BaseEntityInfo[] baseEntityInfos)
            : this(baseEntityInfos)
        {
            this.baseEntityInfoss = baseEntityInfoss;
        }

        public frmBaseGrid(BaseEntityInfo[][] baseEntityInfoss, BaseEntityInfo[] baseEntityInfos, int nodeIndex)
            : this(baseEntityInfoss, baseEntityInfos)
        {
            this.nodeIndex = nodeIndex;
        }

        private void SetEntities(BaseEntityInfo[] infos)
        {
            baseEntityInfos = infos ?? new BaseEntityInfo[0];
            BaseEntityInfo first = baseEntityInfos.FirstOrDefault(i => i != null);
            // An empty grid takes the type its list was made of (a node's GroupInfo[] and so on).
            Type type = first != null ? first.GetType() : baseEntityInfos.GetType().GetElementType();
            if (type != typeof(BaseEntityInfo))
                entityType = type.Name;
            entityLocation.SetCurrentLocation(baseEntityInfos);
        }

        private void InitializeGrid()
        {
            fMain = Program.frmMainObj;
            grdBase = new DGVWithImage();
            grdBase.Name = "grdBase";
            grdBase.Dock = DockStyle.Fill;
            grdBase.AllowUserToAddRows = false;
            grdBase.AllowUserToDeleteRows = false;
            grdBase.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdBase.RowHeadersVisible = false;
            grdBase.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdBase.CellDoubleClick += grdBase_CellDoubleClick;
            grdBase.SelectionChanged += grdBase_SelectionChanged;
            grdBase.UserDeletedRow += grdBase_UserDeletedRow;
            toolBarMain = new ToolStrip();
            toolBarMain.Name = "toolBarMain";
            toolBarMain.Items.Add(NewButton("InsertRow", Strings.strAdd, delegate { AddClick(); }));
            toolBarMain.Items.Add(NewButton("EditRow", Strings.strEdit, delegate { EditClick(); }));
            toolBarMain.Items.Add(NewButton("DeleteRow", Strings.strDelete, delegate { DeleteClick(); }));
            toolBarMain.Items.Add(NewButton("AddToStatusMap", Strings.strAddToStatusMap, delegate { AddToStatusMapClick(); }));
            toolBarMain.Items["AddToStatusMap"].Enabled = false;
            // A grid without a window of its own (CreateNewForm left as the base's) has nothing to add or edit through.
            toolBarMain.Items["InsertRow"].Available = Overrides("CreateNewForm");
            toolBarMain.Items["EditRow"].Available = Overrides("CreateNewForm");
            // One that saves its rows itself (a panel's outputs) saves a typed cell once it is left.
            if (!Overrides("CreateNewForm") && Overrides("UpdateEntity"))
                grdBase.CellEndEdit += delegate(object sender, DataGridViewCellEventArgs e) { UpdateEntity(e.RowIndex, grdBase.Rows[e.RowIndex].Tag); };
            Controls.Add(grdBase);
            Controls.Add(toolBarMain);
        }

        /// <summary>
        /// Whether the grid has its own method (a window, a save) in place of the base's.
        /// </summary>
        private bool Overrides(string method)
        {
            return GetType().GetMethod(method).DeclaringType != typeof(frmBaseGrid);
        }

        private static ToolStripButton NewButton(string name, string text, EventHandler click)
        {
            ToolStripButton b = new ToolStripButton(text);
            b.Name = name;
            b.Click += click;
            return b;
        }

        #region Columns

        /// <summary>
        /// The manifest's columns (or the description column) when the grid has none yet, and its
        /// toolbar items (&lt;toolbarItem name="..." handlerName="..." textName="..."
        /// enabled="..."/&gt;, as AddToolbarItem takes them). A column's header names a
        /// column-header or shared string; its name, where given, is the one the code reads its
        /// cells by.
        /// </summary>
        protected void EnsureColumns()
        {
            if (grdBase.Columns.Count > 0)
                return;
            string path = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(frmBaseGrid).Assembly.Location), MANIFEST_FOLDER), GetType().Name + ".xml");
            if (File.Exists(path))
            {
                xmlManifestPath = path;
                try
                {
                    XPathNavigator manifest = new XPathDocument(path).CreateNavigator();
                    XPathNodeIterator columns = manifest.Select("//column");
                    while (columns.MoveNext())
                    {
                        XPathNavigator c = columns.Current;
                        string header = c.GetAttribute("header", "");
                        AddColumn(c.GetAttribute("type", ""), c.GetAttribute("field", ""), ColumnHeaderStrings.ResourceManager.GetString(header, ColumnHeaderStrings.Culture) ?? HeaderText(header), c.GetAttribute("bind", ""));
                        // The cells that the grids and the status wrappers read by name.
                        if (c.GetAttribute("name", "").Length > 0)
                            grdBase.Columns[grdBase.Columns.Count - 1].Name = c.GetAttribute("name", "");
                    }
                    XPathNodeIterator items = manifest.Select("//toolbarItem");
                    while (items.MoveNext())
                    {
                        XPathNavigator i = items.Current;
                        AddToolbarItem(i.GetAttribute("image", ""), i.GetAttribute("name", ""), i.GetAttribute("imageIndex", ""), i.GetAttribute("handlerName", ""), i.GetAttribute("textName", ""), i.GetAttribute("enabled", ""));
                    }
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            }
            if (grdBase.Columns.Count == 0)
                AddColumn("TextBox", "tDesc", Strings.strDescription, String.Empty);
            // Nor does it take a typed cell, unless it saves its rows itself (UpdateEntity).
            if (!Overrides("CreateNewForm") && !Overrides("UpdateEntity"))
            {
                foreach (DataGridViewColumn c in grdBase.Columns)
                    c.ReadOnly = true;
            }
        }

        /// <summary>
        /// A header that names a shared string (strX) shows that string.
        /// </summary>
        private static string HeaderText(string header)
        {
            if (header.StartsWith("str"))
            {
                string text = Strings.ResourceManager.GetString(header, Strings.Culture);
                if (text != null)
                    return text;
            }
            return header;
        }

        /// <summary>
        /// Adds a column showing the entities' field dataPropertyName: a text, check box or combo
        /// box column (bindArrayString names the combo's list, e.g. $BindToEnum$xmleX).
        /// </summary>
        public virtual void AddColumn(string columnTypeString, string dataPropertyName, string headerText, string bindArrayString)
        {
            DataGridViewColumn column;
            switch ((columnTypeString ?? String.Empty).ToLowerInvariant())
            {
                case "checkbox":
                    column = new DataGridViewCheckBoxColumn();
                    break;
                case "combobox":
                    DataGridViewComboBoxColumn combo = new DataGridViewComboBoxColumn();
                    combo.Tag = bindArrayString;
                    column = combo;
                    break;
                default:
                    column = new DataGridViewTextBoxColumn();
                    break;
            }
            column.Name = "col" + dataPropertyName.Replace(".", "");
            column.DataPropertyName = dataPropertyName;
            column.HeaderText = headerText;
            grdBase.Columns.Add(column);
        }

        private string[] FieldNames(int columnToStart)
        {
            return grdBase.Columns.Cast<DataGridViewColumn>().Where(c => c.Index >= columnToStart).OrderBy(c => c.Index).Select(c => c.DataPropertyName).ToArray();
        }

        private static object GetField(object entity, string fieldName)
        {
            foreach (string part in fieldName.Split('.'))
            {
                if (entity == null || part.Length == 0)
                    return null;
                PropertyInfo p = entity.GetType().GetProperty(part);
                if (p != null)
                {
                    entity = p.GetValue(entity, null);
                    continue;
                }
                FieldInfo f = entity.GetType().GetField(part);
                entity = f == null ? null : f.GetValue(entity);
            }
            return entity;
        }

        private static void SetField(object entity, string fieldName, object value)
        {
            if (entity == null || String.IsNullOrEmpty(fieldName) || fieldName.Contains("."))
                return;
            PropertyInfo p = entity.GetType().GetProperty(fieldName);
            if (p == null || !p.CanWrite)
                return;
            try
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                object v = value;
                if (v == null || v == DBNull.Value)
                    v = t.IsValueType ? Activator.CreateInstance(t) : null;
                else if (t.IsEnum)
                    v = v is string ? Enum.Parse(t, (string)v) : Enum.ToObject(t, v);
                else if (!t.IsInstanceOfType(v))
                    v = Convert.ChangeType(v, t);
                p.SetValue(entity, v, null);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion

        #region Rows and entities

        /// <summary>
        /// The values of one entity's row, for the columns from columnToStart on.
        /// </summary>
        protected virtual object[] FillOneRow(int columnToStart, int indx, string[] fieldNames, BaseEntityInfo[] infos)
        {
            object[] values = new object[columnToStart + fieldNames.Length];
            for (int i = 0; i < fieldNames.Length; i++)
            {
                object v = GetField(infos[indx], fieldNames[i]);
                values[columnToStart + i] = v ?? String.Empty;
            }
            return values;
        }

        /// <summary>
        /// Shows every entity of infos in its row, the columns from columnToStart on.
        /// </summary>
        public void EntitiesToRows(BaseEntityInfo[] infos, int columnToStart)
        {
            EnsureColumns();
            grdBase.Rows.Clear();
            if (infos == null)
                return;
            for (int i = 0; i < infos.Length; i++)
                EntityToRow(infos, columnToStart, i);
        }

        public virtual void EntitiesToRows()
        {
            EntitiesToRows(baseEntityInfos, 0);
        }

        /// <summary>
        /// Shows infos[index] in the row whose Tag is index, adding the row when there is none.
        /// </summary>
        public void EntityToRow(BaseEntityInfo[] infos, int columnToStart, int index)
        {
            EnsureColumns();
            object[] values = FillOneRow(columnToStart, index, FieldNames(columnToStart), infos);
            if (values == null)
                return;
            DataGridViewRow row = RowOfTag(index);
            if (row == null)
            {
                // Tagged before it is added: adding it selects it, and the selection rules read tags.
                row = new DataGridViewRow { Tag = index };
                row.CreateCells(grdBase);
                row = grdBase.Rows[grdBase.Rows.Add(row)];
            }
            for (int c = columnToStart; c < values.Length && c < grdBase.Columns.Count; c++)
            {
                DataGridViewComboBoxCell combo = row.Cells[c] as DataGridViewComboBoxCell;
                if (combo != null && values[c] != null && !combo.Items.Contains(values[c]))
                    combo.Items.Add(values[c]);
                row.Cells[c].Value = values[c];
            }
        }

        /// <summary>
        /// Takes the row's cells back into entity.
        /// </summary>
        protected void RowToEntity(int rowIndex, BaseEntityInfo entity)
        {
            if (rowIndex < 0 || rowIndex >= grdBase.Rows.Count)
                return;
            DataGridViewRow row = grdBase.Rows[rowIndex];
            foreach (DataGridViewColumn c in grdBase.Columns)
            {
                if (!c.ReadOnly && !String.IsNullOrEmpty(c.DataPropertyName))
                    SetField(entity, c.DataPropertyName, row.Cells[c.Index].Value);
            }
        }

        private DataGridViewRow RowOfTag(int index)
        {
            return grdBase.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag is int && (int)r.Tag == index);
        }

        /// <summary>
        /// The entity shown in the row at rowIndex.
        /// </summary>
        public BaseEntityInfo GetEntityByRowIndex(int rowIndex)
        {
            return baseEntityInfos[(int)grdBase.Rows[rowIndex].Tag];
        }

        /// <summary>
        /// Fills the grid again from baseEntityInfos.
        /// </summary>
        public virtual void RefreshGrid()
        {
            try
            {
                EntitiesToRows();
                // The grids' own rules (SetRow: licence, limits, rights) may turn adding off.
                toolBarMain.Items["InsertRow"].Enabled = true;
                SetRow();
                if (focusRow >= 0 && focusRow < grdBase.Rows.Count)
                {
                    grdBase.ClearSelection();
                    grdBase.Rows[focusRow].Selected = true;
                    focusRow = -1;
                }
                SetEdit();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Adjusts the rows after they were filled (read-only rows and cells).
        /// </summary>
        public virtual void SetRow()
        {
            SetReadOnlyRow();
            SetReadOnlyColumns();
        }

        protected virtual void SetReadOnlyRow()
        {
        }

        protected virtual void SetReadOnlyColumns()
        {
        }

        protected virtual void SetReadWriteInsertColumns(bool bReadWrite)
        {
            foreach (DataGridViewColumn c in grdBase.Columns)
                c.ReadOnly = !bReadWrite;
        }

        protected virtual void SetNewLineDefaults()
        {
        }

        /// <summary>
        /// The grid's own toolbar items (AddToolbarItem's).
        /// </summary>
        private readonly List<ToolStripItem> ownItems = new List<ToolStripItem>();

        /// <summary>
        /// The grid shows and edits nothing: Add, Delete, the grid's own items and the cells are off.
        /// </summary>
        public void ReadOnlyStatus()
        {
            bReadOnly = true;
            grdBase.ReadOnly = true;
            toolBarMain.Items["InsertRow"].Enabled = false;
            toolBarMain.Items["DeleteRow"].Enabled = false;
            ownItems.ForEach(i => i.Enabled = false);
        }

        /// <summary>
        /// The user counter button (UserCount) is on for one selected user while some panel
        /// counts users.
        /// </summary>
        protected void UserCounterButton()
        {
            if (toolBarMain.Items.ContainsKey("UserCount"))
                toolBarMain.Items["UserCount"].Enabled = grdBase.SelectedRows.Count == 1 && frmServerRequest.Panels_GetPanelsWithUserCounter().Length > 0;
        }

        /// <summary>
        /// Adds a toolbar button: its text the Strings resource textName, its click the grid's
        /// static handler handlerName, on while enabled reads True.
        /// </summary>
        protected void AddToolbarItem(string image, string name, string imageIndex, string handlerName, string textName, string enabled)
        {
            ToolStripButton b = NewButton(name, Strings.GetByName(textName), (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), GetType(), handlerName));
            b.Enabled = bool.Parse(enabled);
            toolBarMain.Items.Add(b);
            ownItems.Add(b);
        }

        /// <summary>
        /// A new result set starts on its first page.
        /// </summary>
        public void SetPages()
        {
            currentPage = 0;
        }

        /// <summary>
        /// Selects the whole row of the current cell.
        /// </summary>
        public void SelectWholeRow()
        {
            if (grdBase.CurrentCell != null)
                grdBase.Rows[grdBase.CurrentCell.RowIndex].Selected = true;
        }

        #endregion

        #region Add, edit, delete

        /// <summary>
        /// The next free ID for a new entity of the grid; 0 when the grid gives none.
        /// </summary>
        public virtual int FreeId
        {
            get { return 0; }
        }

        /// <summary>
        /// The most entities the grid may hold; 0 for no limit.
        /// </summary>
        public virtual int GetMaxEntities()
        {
            return 0;
        }

        /// <summary>
        /// The edit form of the entity at tagIndex (isUpdateOperation) or of a new one; the grids
        /// set frm and then call this.
        /// </summary>
        public virtual frmBaseForm CreateNewForm()
        {
            return frm;
        }

        /// <summary>
        /// Appends newEntity (or an entity read from the row) to baseEntityInfos.
        /// </summary>
        public virtual void InsertEntity(int rowIndex)
        {
            if (newEntity == null && entityType != null && baseEntityInfos.Length > 0)
            {
                newEntity = (BaseEntityInfo)Activator.CreateInstance(baseEntityInfos[0].GetType());
                RowToEntity(rowIndex, newEntity);
            }
            List<BaseEntityInfo> infos = new List<BaseEntityInfo>(baseEntityInfos);
            infos.Add(newEntity);
            baseEntityInfos = OfListType(infos);
            entityLocation.AddInitLocation(baseEntityInfos.Length - 1, newEntity, baseEntityInfos);
        }

        /// <summary>
        /// Takes the row's cells into the entity at rowTag; the grids save it on the server.
        /// </summary>
        public virtual void UpdateEntity(int rowIndex, object rowTag)
        {
            RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
        }

        /// <summary>
        /// Takes the entity at rowTag out of baseEntityInfos and its row out of the grid; the
        /// rows after it move up one index.
        /// </summary>
        public virtual void DeleteEntity(int rowIndex, object rowTag)
        {
            int index = (int)rowTag;
            List<BaseEntityInfo> infos = new List<BaseEntityInfo>(baseEntityInfos);
            if (index >= 0 && index < infos.Count)
                infos.RemoveAt(index);
            baseEntityInfos = OfListType(infos);
            DataGridViewRow row = RowOfTag(index);
            if (row != null)
                grdBase.Rows.Remove(row);
            foreach (DataGridViewRow r in grdBase.Rows)
            {
                if (r.Tag is int && (int)r.Tag > index)
                    r.Tag = (int)r.Tag - 1;
            }
            entityLocation.SetCurrentLocation(baseEntityInfos);
        }

        /// <summary>
        /// The entities as a list of the type of the grid's list (GroupInfo[]...) while they are
        /// all of it, so the tree node that takes the list keeps its type.
        /// </summary>
        private BaseEntityInfo[] OfListType(List<BaseEntityInfo> infos)
        {
            Type type = baseEntityInfos.GetType().GetElementType();
            BaseEntityInfo[] list = (BaseEntityInfo[])Array.CreateInstance(infos.All(type.IsInstanceOfType) ? type : typeof(BaseEntityInfo), infos.Count);
            infos.CopyTo(list);
            return list;
        }

        /// <summary>
        /// Whether the entity at index may be deleted.
        /// </summary>
        protected virtual bool DeleteValidation(int index)
        {
            return true;
        }

        /// <summary>
        /// Whether the grid may take no new entity now (its limit).
        /// </summary>
        public virtual bool SetNotInsertable()
        {
            int max = GetMaxEntities();
            return max > 0 && baseEntityInfos.Length >= max;
        }

        /// <summary>
        /// Turns adding off while the grid's own rule (isInsertable, which the grids set before
        /// they call this) or its limit refuses a new entity.
        /// </summary>
        protected virtual void SetInsert()
        {
            if (!isInsertable || SetNotInsertable())
                toolBarMain.Items["InsertRow"].Enabled = false;
        }

        /// <summary>
        /// Turns the edit and delete buttons on as the selection allows, and adding off where the
        /// grid is read-only or takes no new entity now.
        /// </summary>
        protected virtual void SetEdit()
        {
            SetInsert();
            bool any = grdBase.SelectedRows.Count > 0;
            if (bReadOnly || !isInsertable)
                toolBarMain.Items["InsertRow"].Enabled = false;
            toolBarMain.Items["EditRow"].Enabled = any;
            toolBarMain.Items["DeleteRow"].Enabled = !bReadOnly && any;
            SetStatusMap();
        }

        /// <summary>
        /// Moves the entity of the row dropped on another tree node; the grids save the move.
        /// </summary>
        public virtual void DragDropUpdate(int rowIndex)
        {
        }

        /// <summary>
        /// Shows the licence (HASP) state on the grid's rows.
        /// </summary>
        public virtual void HASPChangeStatusOnGrid(bool bStatus)
        {
        }

        /// <summary>
        /// Takes the grid off the main window.
        /// </summary>
        public virtual void RemoveGrid()
        {
            if (frmMain.frm == this)
                frmMain.frm = null;
            Close();
        }

        /// <summary>
        /// Add To Status Map is on while a status map is open in design mode and the selected row
        /// holds what a map shows (a door, reader, input or output, panel or camera).
        /// </summary>
        internal virtual void SetStatusMap()
        {
            List<frmBase> maps;
            object tag = grdBase.SelectedRows.Count > 0 ? grdBase.SelectedRows[0].Tag : null;
            BaseEntityInfo entity = tag is int && (int)tag < baseEntityInfos.Length ? baseEntityInfos[(int)tag] : null;
            toolBarMain.Items["AddToStatusMap"].Enabled = frmMain.childForms.TryGetValue("frmStatusMap", out maps) && maps[0] is frmStatusMap && ((frmStatusMap)maps[0]).MapDesignMode
                && (entity is DoorInfo || entity is ReaderInfo || entity is InOutInfo || entity is BasePanelInfo || entity is CameraVallaFenInfo);
        }

        private void AddClick()
        {
            if (!isInsertable || bReadOnly)
                return;
            isUpdateOperation = false;
            newEntity = null;
            tagIndex = baseEntityInfos.Length;
            ShowForm();
        }

        private void EditClick()
        {
            if (grdBase.SelectedRows.Count == 0)
                return;
            CellDoubleClick(grdBase.SelectedRows[0].Index);
        }

        private void ShowForm()
        {
            frmBaseForm form = CreateNewForm();
            if (form == null)
                return;
            // The status map stays open beside the grids, which add their entities to it.
            if (form is frmStatusMap)
            {
                if (!form.Visible)
                    form.Show(fMain ?? (IWin32Window)Program.frmMainObj);
                form.Activate();
                return;
            }
            using (form)
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Puts the selected rows' entities on the open status map (in design mode); SetStatusMap
        /// turns the button on.
        /// </summary>
        private void AddToStatusMapClick()
        {
            List<frmBase> maps;
            if (!frmMain.childForms.TryGetValue("frmStatusMap", out maps) || !(maps[0] is frmStatusMap) || !((frmStatusMap)maps[0]).MapDesignMode)
                return;
            foreach (DataGridViewRow row in grdBase.SelectedRows)
            {
                BaseEntityInfo entity = GetEntityByRowIndex(row.Index);
                if (entity != null)
                    ((frmStatusMap)maps[0]).smControl.AddSmItem(entity);
            }
        }

        /// <summary>
        /// Opens the edit form of the row's entity.
        /// </summary>
        public virtual void CellDoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= grdBase.Rows.Count)
                return;
            isUpdateOperation = true;
            tagIndex = grdBase.Rows[rowIndex].Tag;
            ShowForm();
        }

        public virtual void grdBase_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            CellDoubleClick(e.RowIndex);
        }

        protected virtual void grdBase_SelectionChanged(object sender, EventArgs e)
        {
            SetEdit();
        }

        protected virtual void grdBase_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
        }

        /// <summary>
        /// Deletes the selected rows' entities that their validation lets go, once the operator
        /// confirmed.
        /// </summary>
        private void DeleteClick()
        {
            if (bReadOnly || grdBase.SelectedRows.Count == 0)
                return;
            if (MessageBox.Show(this, Strings.strDelete + "?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            List<DataGridViewRow> rows = grdBase.SelectedRows.Cast<DataGridViewRow>().OrderByDescending(r => (int)r.Tag).ToList();
            foreach (DataGridViewRow row in rows)
            {
                if (DeleteValidation((int)row.Tag))
                    DeleteEntity(row.Index, row.Tag);
            }
            // Adding follows the grid's rules again, as after a refresh (a deleted car parking
            // frees its area).
            toolBarMain.Items["InsertRow"].Enabled = true;
            SetRow();
            SetEdit();
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RefreshGrid();
        }
    }
}
