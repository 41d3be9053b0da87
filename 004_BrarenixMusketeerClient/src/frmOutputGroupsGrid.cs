/*
 * Edits output groups in a grid and keeps the server and the main tree's output-groups node in
 * step with it. It follows the same steps as the input-groups grid, but uses OutputGroup requests.
 * A row's Tag is the int index of its entity in baseEntityInfos. Exceptions in each editing method
 * are logged rather than passed on, and rows are read-only for operators without full
 * authorisation.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;

#endregion

namespace Brarenix.Musketeer.Client
{
    public class frmOutputGroupsGrid : frmBaseGrid
    {
        private IContainer components = null;

        public frmOutputGroupsGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos) { }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = Resources.Strings.strOutputGroups;
        }

        public override int FreeId
        {
            // Asks the server for a free ID on every read.
            get { return frmServerRequest.OutputGroup_GetFreeID(); }
        }

        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // With no entities the update is skipped, since there is nothing to index.
                if (baseEntityInfos.Length > 0)
                {
                    // Row values go into the entity before it is sent and before the tree node at
                    // GetInitLocation's position is updated.
                    RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                    frmServerRequest.OutputGroup_UpdateOutputGroup((GroupInfo)baseEntityInfos[(int)rowTag]);
                    MainGuiHelper.UpdateNode(baseEntityInfos[(int)rowTag], MainTree.outputGroupsNode.Nodes[entityLocation.GetInitLocation((int)rowTag, baseEntityInfos)], "tDesc");
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        public override void InsertEntity(int rowIndex)
        {
            // Any failure here, the server request included, is only logged; no row is removed and
            // no message is shown by this method.
            try
            {
                base.InsertEntity(rowIndex);
                // The server-assigned ID overwrites the new entity's ID.
                newEntity.ID = frmServerRequest.OutputGroup_InsertOutputGroup((GroupInfo)newEntity);
                SetNewLineDefaults();
                MainGuiHelper.AddNode(newEntity.tDesc, newEntity, MainTree.outputGroupsNode, OutputGroupsNode.thisNode.subImageIndex);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.outputGroupsNode);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // The delete request gets the whole GroupInfo; if it throws, the tree and grid
                // steps are skipped.
                frmServerRequest.OutputGroup_DeleteOutputGroup((GroupInfo)baseEntityInfos[(int)rowTag]);
                MainGuiHelper.DeleteNode(MainTree.outputGroupsNode, baseEntityInfos[(int)rowTag].tDesc);
                base.DeleteEntity(rowIndex, rowTag);
                // The root node is rebuilt from the array after the base delete.
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.outputGroupsNode);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        public override frmBaseForm CreateNewForm()
        {
            try
            {
                // A failing constructor is logged and base.CreateNewForm runs anyway.
                frm = new frmOutputGroup(baseEntityInfos, this, tagIndex, isUpdateOperation);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
            return base.CreateNewForm();
        }

        public override void SetRow()
        {
            try
            {
                base.SetRow();

                // Operators below AUTH_FULL see read-only rows.
                if (Program.curOperator.Config != eOperatorAuthorized.AUTH_FULL)
                    ReadOnlyStatus();
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only when disposing and only if one exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

    }
}
