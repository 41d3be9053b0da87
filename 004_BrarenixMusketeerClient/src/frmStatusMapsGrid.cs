/*
 * Shows the status maps under the tree node last clicked in the main form, and sends each insert,
 * update and delete to the server through frmServerRequest. After each change it mirrors the
 * result into that node's children and then refreshes the root node through MainGuiHelper. The
 * operator's Events authorization decides whether the grid is read-only and whether deletes run at
 * all. The toolbar and context-menu items InsertRow and AddToStatusMap are enabled from the
 * selected node's depth and child count and from the state of an open frmStatusMap. A row
 * double-click sets bFormInRunMode around the base handler, so CreateNewForm passes true to a
 * status-map form created during that call.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Client.Properties;

namespace Brarenix.Musketeer.Client
{
	/// <summary>
	/// Grid of the status maps under the node selected in the main tree
	/// (Program.frmMainObj.lastTreeClick.Node). Every change is mirrored into that node's children and into the
	/// root node.
	/// </summary>
	public class frmStatusMapsGrid : frmBaseGrid
    {
        /// <summary>
        /// True only while grdBase_CellDoubleClick runs the base handler; CreateNewForm passes it
        /// on to frmStatusMap.
        /// </summary>
        private bool bFormInRunMode = false;
		private IContainer components = null;
        
		public frmStatusMapsGrid(BaseEntityInfo[] baseEntityInfos) : base(baseEntityInfos)
		{
			try
			{
				// Any operator whose Events right is not Enable gets a grid that cannot be edited.
				if (Program.curOperator.Events != eOperatorAuthorized.Enable)
				{
                    grdBase.ReadOnly = true;
				}
			}
			catch(Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = Strings.strStatusMaps;
        }

        public override int FreeId
        {
            get
            {
                return frmServerRequest.StatusMaps_GetFreeID();
            }
        }



		public override void UpdateEntity(int rowIndex, object rowTag)
		{
			try
			{
				// rowTag is an index into baseEntityInfos, not a grid row index, so the
				// empty-array guard also protects the cast lookups below.
				if (baseEntityInfos.Length > 0)
				{
					// The row's cells are copied into the entity first, so the server gets the
					// edited values.
					RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
					frmServerRequest.StatusMaps_UpdateStatusMap((StatusMapInfo) baseEntityInfos[(int)rowTag]);
					// entityLocation.GetInitLocation turns the entity index into the position of
					// its child node under the clicked node, and that node's text is refreshed
					// from tDesc.
					MainGuiHelper.UpdateNodeText(baseEntityInfos[(int)rowTag], Program.frmMainObj.lastTreeClick.Node.Nodes[
                        entityLocation.GetInitLocation((int)rowTag, baseEntityInfos)], "tDesc");
                    MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), Program.frmMainObj.lastTreeClick.Node);
                }
			}
			catch(Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

        public override void InsertEntity(int rowIndex)
		{
			try
			{
				base.InsertEntity(rowIndex);
				// This empty array exists only as the new child node's tag payload and as the
				// source of the type name stored in both tags.
				var statusMaps = new StatusMapInfo[0];
                var parentNode = Program.frmMainObj.lastTreeClick.Node;
                ((StatusMapInfo)newEntity).ParentMapID = GetParentMapID(parentNode);
                // The server assigns the ID, and SetNewLineDefaults then runs on an entity that
                // already has it.
                newEntity.ID = frmServerRequest.StatusMaps_InsertStatusMap((StatusMapInfo) newEntity);
				SetNewLineDefaults();
				lock (Program.frmMainObj.objTreeLock)
				{
					var node = new TreeNode
					{
						Name = newEntity.tDesc,
						Text = newEntity.tDesc,
						Tag = new Shared.CommonHelpers.CompositeObject(statusMaps, 0, statusMaps.GetType().Name),
						ImageIndex = RecursiveNode.thisNode.subImageIndex,
						SelectedImageIndex = RecursiveNode.thisNode.subImageIndex
					};
					// parentNode.Nodes.Count is read before Add, so it equals the index the new node will
					// get. The tree lock keeps the tag, images and children changing together.
					parentNode.Tag = new Shared.CommonHelpers.CompositeObject(baseEntityInfos, parentNode.Nodes.Count, statusMaps.GetType().Name);
					parentNode.ImageIndex = RecursiveNode.thisNode.subImageIndex;
					parentNode.SelectedImageIndex = RecursiveNode.thisNode.subImageIndex;
					parentNode.Nodes.Add(node);
				}
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), parentNode);
            }
            catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}
	    /// <summary>
	    /// Returns the ID at tn's index in its parent's tag. The parent's tag may hold a
	    /// BaseEntityInfo[] or an object[] of entities. Returns 0 when the tag object is null or of
	    /// another type, or when tn is the root node.
	    /// </summary>
	    public static int GetParentMapID(TreeNode tn)
	    {
	        // The status maps' root node is a root of the tree: its maps have no parent map.
	        if (tn.Parent == null)
	            return 0;
	        // The tag is read as a CompositeObject whose Object holds the sibling entities in node
	        // order, so tn.Index selects this node's entity; for example, index 2 in a
	        // BaseEntityInfo[] returns that array's [2].ID.
	        var comp = ((Shared.CommonHelpers.CompositeObject) tn.Parent.Tag).Object;
	        if (comp != null)
	        {
                if (comp is BaseEntityInfo[])
                {
                    return ((BaseEntityInfo[])comp)[tn.Index].ID;
                }                
                if (comp is object[])
                {
                    return ((BaseEntityInfo)((object[])comp)[tn.Index]).ID;
                }
	        }
	        return 0;
	    }
	    public override void  DeleteEntity(int rowIndex, object rowTag)
			{
			try
			{
				// A delete without the Events right is dropped without any message.
				if (Program.curOperator.Events == eOperatorAuthorized.Enable)
				{

					// The server delete comes first; tDesc is read to find the tree child before
					// base.DeleteEntity runs, and the root refresh comes last.
					frmServerRequest.StatusMaps_DeleteStatusMap((StatusMapInfo) baseEntityInfos[(int)rowTag]);
					MainGuiHelper.DeleteNode(Program.frmMainObj.lastTreeClick.Node, baseEntityInfos[(int)rowTag].tDesc);
					base.DeleteEntity(rowIndex, rowTag);
                    MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), Program.frmMainObj.lastTreeClick.Node);
                }
			}
			catch(Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

        public override frmBaseForm CreateNewForm()
        {
            // Only one status-map form exists at a time; when one is open it is returned (the
            // first entry under that key) and no new one is built.
            if (!frmMain.childForms.ContainsKey("frmStatusMap"))
            {
                DecideReadOnlyGrid();
                frm = new frmStatusMap(baseEntityInfos, this, tagIndex, isUpdateOperation, bFormInRunMode);
                return base.CreateNewForm();
            }
            return (frmBaseForm)frmMain.childForms["frmStatusMap"][0];
        }
		protected override void SetInsert()
		{
			try
			{
				if((!isReadOnlyGrid))
				{
					// Inserts are allowed only above a depth limit and below a child limit; for
					// example, with GetMaxEntities() returning 3, nodes at levels 0 to 3 qualify,
					// and only while they hold fewer than ClientConsts.MaxStatusMapsPerNode
					// children.
					var canInsert = (Program.frmMainObj.lastTreeClick.Node.Level < GetMaxEntities() + 1) && (Program.frmMainObj.lastTreeClick.Node.Nodes.Count < ClientConsts.MaxStatusMapsPerNode);

					if (toolBarMain.Items.ContainsKey("InsertRow"))
                        toolBarMain.Items["InsertRow"].Enabled = canInsert;

				    if (Program.frmMainObj.contextMenuRow.MenuItems.ContainsKey("InsertRow"))
                            Program.frmMainObj.contextMenuRow.MenuItems["InsertRow"].Enabled = canInsert;
				}
			}
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        public override bool SetNotInsertable()
        {
            // New rows can only be added on the last page; the method always returns false.
            if ((currentPage != lastPage))
            {
                grdBase.AllowUserToAddRows = false;
            }
            return false;
        }

        public override void EntitiesToRows()
		{
			try
			{
				EntitiesToRows(baseEntityInfos, 0);
				if (grdBase.Rows.Count > 0)
				{
					// Clears the cell selection on the first and last rows, so only the focus row
					// below ends up selected.
					grdBase.Rows[0].Cells[0].Selected = false;
					grdBase.Rows[grdBase.Rows.Count - 1].Cells[0].Selected = false;
				}
				// A focus row outside one page, or none (-1), resets to 0. For example, with
				// RowsPerPage 20, focusRow 20 becomes 0.
				if (this.focusRow >= Settings.Default.RowsPerPage || this.focusRow < 0)
				{
					this.focusRow = 0;
				}
				if (grdBase.Rows.Count > 0)
				{
					grdBase.Rows[this.focusRow].Selected = true;
				}
			}
			catch(Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

		internal override void SetStatusMap()
		{
			try
			{
                // AddToStatusMap needs an open frmStatusMap in design mode, more than one grid row
                // and a selected row.
                bool condChildFormExists = (frmMain.childForms.ContainsKey("frmStatusMap"))
                                           && (grdBase.Rows.Count > 1)
                                           && (grdBase.SelectedRows.Count > 0)
                                           && (((frmStatusMap)frmMain.childForms["frmStatusMap"][0]).MapDesignMode);

			    if (condChildFormExists && GetEntityByRowIndex(grdBase.SelectedRows[0].Index) != null)
			    {
			        // The selected map must also differ from the map being designed.
			        condChildFormExists &= !(GetEntityByRowIndex(grdBase.SelectedRows[0].Index).ID ==
                                             frmMain.childForms["frmStatusMap"][0].baseEntityInfo.ID);
			    }

			    if (toolBarMain.Items != null && toolBarMain.Items.Count > 0)
			    {
			        toolBarMain.Items["AddToStatusMap"].Enabled = condChildFormExists;

			        if (Program.frmMainObj.contextMenuRow.MenuItems["AddToStatusMap"] != null)
			            Program.frmMainObj.contextMenuRow.MenuItems["AddToStatusMap"].Enabled =
			                condChildFormExists;
			    }
			}
			catch(Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        public override void SetRow()
        {
            base.SetRow();
            try
            {
                // Limited operators are read-only even when they hold the Events right.
                if ((Program.curOperator.Events != eOperatorAuthorized.Enable) || Program.curOperator.Limited)
                {
                    ReadOnlyStatus();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        public override void grdBase_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header row, which opens nothing.
            if (e.RowIndex != -1)
            {
                bFormInRunMode = true;
                SetRow();
                try
                {
                    base.grdBase_CellDoubleClick(sender, e);
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex, true);
                }
                // Errors from the base handler are logged inside the try, so the flag is always
                // reset afterwards.
                bFormInRunMode = false;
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
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Text = "frmStatusMapsGrid";
		}
	}
}
