/*
 * Lists card and card group entries in a grid and keeps each change in step with the server.
 * Inserts get their ID from the server, and after an insert or delete the card and card groups
 * tree node is rebuilt. A delete is refused while the server reports employees assigned to that
 * entry. New entries are edited in a frmSimple dialog that asks the server for free IDs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.RILShared;
using System.Linq;

namespace Brarenix.Musketeer.Client
{
    public class frmCardAndCardGroupsGrid : frmBaseGrid
    {
        private System.ComponentModel.IContainer components = null;

        public frmCardAndCardGroupsGrid(BaseEntityInfo[] baseEntityInfos):base(baseEntityInfos)
        {

        }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = Resources.Strings.strCardAndCardGroups;
        }
        /// <summary>
        /// Each read makes a new request to the server.
        /// </summary>
        public override int FreeId
        {
            get
            {
                return frmServerRequest.UserCardAndCardGroup_GetFreeID();
            }
        }
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                if (baseEntityInfos.Length > 0)
                {
                    // Row values are copied into the entry before the entry is sent to the server.
                    RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);

                    
                    frmServerRequest.UserCardAndCardGroup_UpdateUserCardAndCardGroup((UserCardAndCardGroupInfo)baseEntityInfos[(int)rowTag]);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        public override void InsertEntity(int rowIndex)
        {
            try
            {
                // The base creates newEntity from the row, and the ID returned by the server's
                // insert then replaces the entry's ID.
                base.InsertEntity(rowIndex);
                newEntity.ID = frmServerRequest.UserCardAndCardGroup_InsertUserCardAndCardGroup((UserCardAndCardGroupInfo)newEntity);
                // Defaults are applied again so the next new row starts fresh.
                SetNewLineDefaults();

                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.cardAndCardGroupsNode);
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
                // A count above zero means employees still use this entry, so only a message is
                // shown and nothing is deleted.
                if (frmServerRequest.Employees_GetEmployeesByCardAndCardGroup((baseEntityInfos[(int)rowTag]).ID) > 0)
                {
                    MessageBox.Show(Resources.Strings.strCant_delete_this + " " + Resources.Strings.strCardAndCardGroup + ". \n" + Resources.Strings.strSome_users_assigned_to_the + " " + Resources.Strings.strCardAndCardGroup);
                }
                else
                {
                    // The server deletes the entry before the row is removed and the tree is
                    // rebuilt.
                    frmServerRequest.UserCardAndCardGroup_DeleteUserCardAndCardGroup((baseEntityInfos[(int)rowTag]).ID);
                base.DeleteEntity(rowIndex, rowTag);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.cardAndCardGroupsNode);

                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        public override frmBaseForm CreateNewForm()
        {
            try
            {
                // The frm field is set before the base call, so the base opens this frmSimple,
                // titled for one card and card group.
                frm = new frmSimple(baseEntityInfos, this, tagIndex,isUpdateOperation, 
                    new FreeIdDelegate(frmServerRequest.UserCardAndCardGroup_GetFreeID)) { Text = Resources.Strings.strCardAndCardGroup };
                return base.CreateNewForm();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            // Also reached after an exception, so the base is still called even if building the
            // dialog failed.
            return base.CreateNewForm();
        }

        public override void SetRow()
        {
            try
            {
                base.SetRow();
                // Operators whose Config is not system get a read-only grid.
                if (Program.curOperator.Config != eOperatorAuthorized.system)
            {
                ReadOnlyStatus();
            }
    }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCardAndCardGroupsGrid));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmCardAndCardGroupsGrid";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
