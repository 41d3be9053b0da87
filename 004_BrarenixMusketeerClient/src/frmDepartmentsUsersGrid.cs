using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Class for frmDepartmentsUsersGrid.
    /// </summary>
    public sealed class frmDepartmentsUsersGrid : frmBaseGrid
    {
        /// <summary>
        /// Grid of user departments. Editing needs ReadWrite on the Users right. Departments with
        /// an ID below 2 open no edit form on update, and departments that have users cannot be
        /// deleted.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the frmDepartmentsUsersGrid class.
        /// </summary>
        public frmDepartmentsUsersGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        {
            // Departments are governed by the Users right; without ReadWrite the whole grid is
            // locked.
            if (Program.curOperator.Users != eOperatorAuthorized.ReadWrite)
            {
                grdBase.ReadOnly = true;
            }
        }
        #endregion

        #region Overriden Methods

        /// <summary>
        /// Refreshes grid.
        /// </summary>
        public override void RefreshGrid()
        {
            // Do Base Method
            base.RefreshGrid();

            Text = Strings.strDepartmentsUsers;
        }

        /// <summary>
        /// Gets free ID for entity.
        /// </summary>
        public override int FreeId
        {
            get
            {
                return frmServerRequest.Departments_GetFreeID();
            }
        }

        /// <summary>
        /// Updates the entity.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="rowTag">The row tag.</param>
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // With no entities the tag cannot index the array, so nothing is sent. The tree
                // node is found through entityLocation.GetInitLocation from the tag, and its text
                // is taken from tDesc.
                if (baseEntityInfos.Length != 0)
                {
                    // Update the entitiesInfo according to row; we will send it to the dal:
                    RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);

                    // Update In DAL:
                    frmServerRequest.Departments_UpdateDepartment((DepartmentInfo)baseEntityInfos[(int)rowTag]);

                    // Update Node
                    MainGuiHelper.UpdateNode(this.baseEntityInfos[(int)rowTag],
                                             MainTree.departmentsUsersNode.Nodes[entityLocation.GetInitLocation((int)rowTag, this.baseEntityInfos)],
                                             "tDesc");
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Inserts the entity.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        public override void InsertEntity(int rowIndex)
        {
            try
            {
                // Do base method
                base.InsertEntity(rowIndex);

                // Insert to DAL
                newEntity.ID = frmServerRequest.Departments_InsertDepartment((DepartmentInfo)newEntity);

                // Set new line defaults.
                SetNewLineDefaults();

                // Insert node.
                Program.frmMainObj.node = new DepartmentsUsersNode();
                // The whole departments node is rebuilt after an insert instead of one child being
                // added.
                Program.frmMainObj.node.GetEntities();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion

        #region IDeletable Implementation

        /// <summary>
        /// Validation before delete.
        /// </summary>
        /// <param name="index">Index of row as integer.</param>
        /// <returns>Returns a System.Boolean value.</returns>
        protected override bool DeleteValidation(int index)
        {
            try
            {
                // Here index addresses baseEntityInfos directly. While any employee is in the
                // department, the delete is refused with a message. If the check throws, the error
                // is logged and the base validation decides.
                if (frmServerRequest.Employees_GetIfEmployeesInDep(this.baseEntityInfos[index].ID))
                {
                    MessageBox.Show(Strings.strCant_delete_this + @" " + Strings.strDepartment + ". \n" + Strings.strSome_users_assigned_to_the + @" " + Strings.strDepartment + @".");
                    return false;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

            return base.DeleteValidation(index);
        }

        /// <summary>
        ///     Deletes the Entity from DAL.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="rowTag">The row tag.</param>
        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            // The node is removed by tDesc, which is read before base.DeleteEntity runs. If the
            // server delete throws, no other step here runs.
            try
            {
                // Delete In DAL:
                frmServerRequest.Departments_DeleteDepartment(this.baseEntityInfos[(int)rowTag].ID);

                // Delete node.
                MainGuiHelper.DeleteNode(MainTree.departmentsUsersNode, this.baseEntityInfos[(int)rowTag].tDesc);

                // Do base method
                base.DeleteEntity(rowIndex, rowTag);

                // Update the node
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.departmentsUsersNode);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion

        #region IPopupForm Implementation

        /// <summary>
        /// Create new form as new row.
        /// </summary>
        /// <returns>Returns a System.Windows.Forms.Form object.</returns>
        public override frmBaseForm CreateNewForm()
        {
            try
            {
                // On update, departments with ID 0 or 1 get no form. Null is returned, as it is
                // after an exception.
                if (isUpdateOperation && (this.baseEntityInfos[(int)this.tagIndex].ID < 2)) return null;

                // frmSimple receives the free-ID lookup as a delegate and calls the server itself.
                frm = new frmSimple(this.baseEntityInfos, this, this.tagIndex, this.isUpdateOperation, frmServerRequest.Departments_GetFreeID)
                          {
                              Text = Strings.strDepartment
                          };
                    
                return base.CreateNewForm();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Sets row.
        /// </summary>
        public override void SetRow()
        {
            // Do Base Method
            base.SetRow();

            // This row-level lock follows the same Users right as the grid lock in the
            // constructor.
            if (Program.curOperator.Users != eOperatorAuthorized.ReadWrite)
            {
                this.ReadOnlyStatus();
            }
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Text = "frmUsersGrid";
        }
    }
}
