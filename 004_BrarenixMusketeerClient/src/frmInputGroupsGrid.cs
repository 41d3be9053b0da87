/*
 * Edits input groups in a grid and keeps the server and the main tree's input-groups node in step
 * with it. Each override runs the base grid step and the matching InputGroup server request, then
 * mirrors the change on the tree. A row's Tag holds the int index of its entity in
 * baseEntityInfos. Exceptions in each editing method are logged rather than passed on, and
 * operators without full authorisation get read-only rows.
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
    public class frmInputGroupsGrid : frmBaseGrid
    {
        private IContainer components = null;

        public frmInputGroupsGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos) { }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            // The title is set after the base refresh has run.
            Text = Resources.Strings.strInputGroups;
        }

        public override int FreeId
        {
            // Asks the server for a free ID on every read; nothing is cached here.
            get { return frmServerRequest.InputGroup_GetFreeID(); }
        }

        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // With no entities there is nothing to index, so the update is skipped.
                if (baseEntityInfos.Length > 0)
                {
                    // The edited cells are copied into the entity first, so the server and the
                    // tree node both get the new values; the node is found at the position
                    // GetInitLocation gives for the index in rowTag.
                    RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                    frmServerRequest.InputGroup_UpdateInputGroup((GroupInfo)baseEntityInfos[(int)rowTag]);
                    MainGuiHelper.UpdateNode(baseEntityInfos[(int)rowTag], MainTree.inputGroupsNode.Nodes[entityLocation.GetInitLocation((int)rowTag, baseEntityInfos)], "tDesc");
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        public override void InsertEntity(int rowIndex)
        {
            // stored turns true only once the server has returned an ID, so a later failure in
            // SetNewLineDefaults or the tree steps is only logged and the stored group and its row
            // stay.
            bool stored = false;
            try
            {
                base.InsertEntity(rowIndex);
                // The ID the server returns replaces whatever ID the new entity held.
                newEntity.ID = frmServerRequest.InputGroup_InsertInputGroup((GroupInfo)newEntity);
                stored = true;
                SetNewLineDefaults();
                MainGuiHelper.AddNode(newEntity.tDesc, newEntity, MainTree.inputGroupsNode, InputGroupsNode.thisNode.subImageIndex);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.inputGroupsNode);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
                // A group that the server did not store is shown as failed and, with its row,
                // taken out again.
                if (!stored)
                {
                    base.DeleteEntity(rowIndex, grdBase.Rows[rowIndex].Tag);
                    MessageBox.Show(Resources.Strings.strError + " " + exception.Message);
                }
            }
        }
   
        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // The server delete runs first; if it throws, the tree and grid steps below are
                // skipped. The description used to find the tree node is read before the base
                // delete runs.
                frmServerRequest.InputGroup_DeleteInputGroup(baseEntityInfos[(int)rowTag].ID);
                MainGuiHelper.DeleteNode(MainTree.inputGroupsNode, baseEntityInfos[(int)rowTag].tDesc);
                base.DeleteEntity(rowIndex, rowTag);
                // The root node is refreshed from the array as it stands after the base delete.
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.inputGroupsNode);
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
                // If the constructor throws, the failure is logged and base.CreateNewForm still
                // runs with whatever frm already held.
                frm = new frmInputGroup(baseEntityInfos, this, tagIndex, isUpdateOperation);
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

                // Any level other than AUTH_FULL makes the rows read-only, after base.SetRow has
                // run.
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
            // The container is released only when disposing and only if one was created.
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
