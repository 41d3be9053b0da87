/*
 * Shows the reader and time zone entries of one access group in an editable grid, where only each
 * row's time zone can change. A search box and a filter button are added to the toolbar to hide
 * rows whose first cell lacks the typed text. The group's id and name come from the last clicked
 * tree node in SetReadOnlyColumns. That id controls whether GetMaxEntities allows the group's edit
 * dialog to open from CreateNewForm. Each finished cell edit sends its entry to the server and
 * rebuilds the group's tree node.
 */
using System;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.CommonHelpers;
using System.Linq;

namespace Brarenix.Musketeer.Client
{
    public class frmAccessGroupGrid : frmBaseGrid
    {
        /// <summary>
        /// Holds -1 and is not read by any code in this class.
        /// </summary>
        int readerNum = -1;

        /// <summary>
        /// Cache of the time zone list, overwritten on each read of TimezoneInfosProperty.
        /// </summary>
        TimezoneInfo[] timezoneInfos;

        private readonly string _desc;
        private ToolStripTextBox txtSearch;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the list again from the tree's time zones node on every read, leaving out the
        /// entry whose ID is 1.
        /// </summary>
        public TimezoneInfo[] TimezoneInfosProperty
        {
            get
            {
                timezoneInfos = NodeEx.GetArray<BaseEntityInfo>(MainTree.timezonesNode).Where(info => info.ID != 1).Cast<TimezoneInfo>().ToArray();
                return timezoneInfos;
            }
        }

        public int AccessGroupId { get; private set; }

        public string AccessGroupName { get; private set; }

        /// <summary>
        /// The search box is created here but joins the toolbar only in RefreshGrid.
        /// </summary>
        public frmAccessGroupGrid(BaseEntityInfo[] baseEntityInfos, string desc)
            : base(baseEntityInfos)
        {
            _desc = desc;
            txtSearch = new ToolStripTextBox { AutoSize = false, Width = 200 };
            grdBase.CellEndEdit += grdBase_CellEndEdit;
        }

        /// <summary>
        /// The time zone column (the manifest's IdTimeZone) offers the time zones by name.
        /// </summary>
        public override void AddColumn(string columnTypeString, string dataPropertyName, string headerText, string bindArrayString)
        {
            // The base adds the new column at the end, so the last column is the one just added.
            base.AddColumn(columnTypeString, dataPropertyName, headerText, bindArrayString);
            DataGridViewComboBoxColumn timeZones = grdBase.Columns[grdBase.Columns.Count - 1] as DataGridViewComboBoxColumn;
            // Any combo box column added this way is filled with the time zones, showing tDesc and
            // keeping ID.
            if (timeZones != null)
            {
                timeZones.Items.AddRange(MainHelper.BindToEntity(TimezoneInfosProperty, "tDesc", "ID").ToArray());
            }
        }

        /// <summary>
        /// A row shows its entry's reader and, in the time zone cell, the offered time zone of its
        /// IdTimeZone.
        /// </summary>
        protected override object[] FillOneRow(int columnToStart, int indx, string[] fieldNames, BaseEntityInfo[] infos)
        {
            // The base row holds the raw IdTimeZone number; it is swapped for the combo item whose
            // Index equals it, and kept as it was if no item matches.
            object[] values = base.FillOneRow(columnToStart, indx, fieldNames, infos);
            DataGridViewComboBoxColumn timeZones = (DataGridViewComboBoxColumn)grdBase.Columns["IdTimeZone"];
            values[timeZones.Index] = timeZones.Items.Cast<CompositeString>().FirstOrDefault(t => t.Index == ((AccReaderTZInfo)infos[indx]).IdTimeZone) ?? values[timeZones.Index];
            return values;
        }

        /// <summary>
        /// A time zone chosen in a row's cell is saved at once.
        /// </summary>
        void grdBase_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The row's Tag is the entry's position in baseEntityInfos, which UpdateEntity uses to
            // find it.
            UpdateEntity(e.RowIndex, grdBase.Rows[e.RowIndex].Tag);
        }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = Resources.Strings.strAccessGroup + " " + _desc;
            txtSearch.Text = string.Empty;
            // RefreshGrid can run many times, so the toolbar items are added only when the search
            // box is not already there.
            if (!toolBarMain.Items.Contains(txtSearch))
            {
                toolBarMain.Items.AddRange(new ToolStripItem[]
				{
					new ToolStripSeparator(), 
					txtSearch,
					new ToolStripButton(String.Empty, Program.frmMainObj.imglstMain.Images[14], frmAccessGroupGrid_FilterClick)
				});
            }
        }

        void frmAccessGroupGrid_FilterClick(object sender, EventArgs e)
        {
            // A blank or whitespace-only search clears the box and makes every row visible again.
            bool empty = false;
            if (string.IsNullOrWhiteSpace(txtSearch.Text))
            {
                txtSearch.Text = string.Empty;
                empty = true;
            }
            var searchString = txtSearch.Text.ToLowerInvariant();
            if (grdBase.RowCount > 0)
            {
                foreach (DataGridViewRow row in grdBase.Rows)
                {
                    if (row.IsNewRow)
                    {
                        continue;
                    }
                    // The match is a case-insensitive substring test on the first column; for
                    // example "door" keeps a row showing "Front Door". The grid's new-row
                    // placeholder is skipped.
                    row.Visible = empty || Convert.ToString(row.Cells[0].Value).ToLowerInvariant().Contains(searchString);
                }
            }
        }
        /// <summary>
        /// Returns null on every path; the real work is the modal group dialog.
        /// </summary>
        public override frmBaseForm CreateNewForm()
        {
            // GetMaxEntities is 0 until SetReadOnlyColumns has set a qualifying AccessGroupId, so
            // nothing opens before that.
            if (GetMaxEntities() > 0)
            {
                // The main form is moved back to page 0 and refreshed before the dialog opens.
                frmMain.frm.currentPage = 0;
                frmMain.frm.RefreshGrid();

                using (frmAccessGroup frm = new frmAccessGroup(AccessGroupId, AccessGroupName))
                {
                    // The dialog is owned by the main form when one exists.
                    if ((Program.frmMainObj == null ? frm.ShowDialog() : frm.ShowDialog(Program.frmMainObj)) ==
                        DialogResult.OK)
                    {
                        try
                        {
                            TreeNode node = Program.frmMainObj.tvwMain.SelectedNode;
                            // After OK, the selected tree node takes the saved group's tDesc, and
                            // a simulated left click reloads the view for that node.
                            MainGuiHelper.UpdateNode(frm.AccessGroupInfo, node, "tDesc");
                            Program.frmMainObj.tvwMain_NodeMouseClick(node,
                                                                      new TreeNodeMouseClickEventArgs(node,
                                                                                                      MouseButtons.Left,
                                                                                                      1, node.Bounds.X,
                                                                                                      node.Bounds.Y));
                        }
                        catch (Exception ex)
                        {
                            RILCommonDebug.ErrorLog(ex);
                        }
                    }
                }
            }

            return null;
        }

        public override int GetMaxEntities()
        {
            try
            {
                // Only ids above 1, other than 1000000, return a nonzero count.
                if (AccessGroupId > 1 && AccessGroupId != 1000000)
                {
                    return Int32.MaxValue;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return 0;
        }

        protected override void SetReadOnlyColumns()
        {
            try
            {
                base.SetReadOnlyColumns();
                // The reader is chosen in the group's window; only its time zone changes here.
                grdBase.Columns[0].ReadOnly = true;
                // The clicked node's Index is used as a position in its parent's entity array, so
                // the array must be in the same order as the sibling nodes.
                var selectedindex = Program.frmMainObj.lastTreeClick.Node.Index;
                if (Program.frmMainObj.lastTreeClick.Node.Parent != null)
                {
                    var accessGroups = NodeEx.GetArray<BaseEntityInfo>(Program.frmMainObj.lastTreeClick.Node.Parent);
                    if (accessGroups != null)
                    {
                        AccessGroupId = accessGroups[selectedindex].ID;
                        AccessGroupName = accessGroups[selectedindex].tDesc;
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                if (baseEntityInfos.Length > 0)
                {
                    RowToEntity(rowIndex, baseEntityInfos[(int) rowTag]);
                    // The chosen time zone: the offered one that the cell shows (Mono's cell holds its text).
                    string shown = Convert.ToString(grdBase.Rows[rowIndex].Cells["IdTimeZone"].Value);
                    // The combo item is found by comparing its text with the cell's value as text,
                    // and the entry's IdTimeZone changes only when an item matches.
                    CompositeString timeZone = ((DataGridViewComboBoxColumn) grdBase.Columns["IdTimeZone"]).Items.Cast<CompositeString>().FirstOrDefault(t => t.ToString() == shown);
                    if (timeZone != null)
                    {
                        ((AccReaderTZInfo) baseEntityInfos[(int) rowTag]).IdTimeZone = timeZone.Index;
                    }

                    // The entry is sent to the server before the access group's tree node is
                    // rebuilt from baseEntityInfos.
                    frmServerRequest.AccReaderTZ_UpdateAccReaderTZ((AccReaderTZInfo) baseEntityInfos[(int) rowTag]);

                    // The node is found by the last clicked node's Index among the access groups
                    // node's children.
                    MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.accessGroupsNode.Nodes[Program.frmMainObj.lastTreeClick.Node.Index]);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                 // The server delete runs first; if it throws, the row stays in the grid and the
                 // tree is left unchanged.
                 frmServerRequest.AccReaderTZ_DeleteAccReaderTZ
                        ((AccReaderTZInfo) baseEntityInfos[(int) rowTag]);
                base.DeleteEntity(rowIndex, rowTag);

                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.accessGroupsNode.Nodes[Program.frmMainObj.lastTreeClick.Node.Index]);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void SetNewLineDefaults()
        {
            // Defaults are applied only when the grid's last row is the new-row placeholder.
            if (grdBase.Rows.Count > 0 && grdBase.Rows[grdBase.Rows.Count - 1].IsNewRow)
            {
                base.SetNewLineDefaults();
            }
        }

        public override void SetRow()
        {
            base.SetRow();
            // Operators whose Config is not system get a read-only grid.
            if (Program.curOperator.Config != eOperatorAuthorized.system)
            {
                ReadOnlyStatus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Text = "frmAccessGrpReaderGrid";
        }
       }
}
