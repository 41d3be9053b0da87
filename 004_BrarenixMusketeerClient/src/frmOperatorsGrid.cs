using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Client.Forms.Interfaces;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Grid of operators. The operator with ID 1 cannot be deleted and its first cell cannot be
    /// edited. Any other editing needs ReadWrite on the Operators right.
    /// </summary>
    public sealed class frmOperatorsGrid : frmBaseGrid, IIsDeletable
    {
        private System.ComponentModel.IContainer components = null;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the frmOperatorsGrid class.
        /// </summary>
        public frmOperatorsGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        {
            // Without ReadWrite on Operators the whole grid is locked here, and SetRow also locks
            // each row.
            if (Program.curOperator.Operators != eOperatorAuthorized.ReadWrite)
            {
                grdBase.ReadOnly = true;
            }
        }
        #endregion

        #region Members

        public static int operInd = 0;

        #region Overriden Methods

        /// <summary>
        /// Refreshes grid.
        /// </summary>
        public override void RefreshGrid()
        {
            // Do Base Method
            base.RefreshGrid();

            Text = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strOperators;
        }

        /// <summary>
        /// Gets free ID for entity.
        /// </summary>
        public override int FreeId
        {
            get
            {
                // Asks the server on every read, so the value is never cached here.
                return frmServerRequest.Operators_GetFreeID();
            }
        }
        #endregion
        
        #endregion

        /// <summary>
        /// Sets read-only row.
        /// </summary>
        protected override void SetReadOnlyRow()
        {
            try
            {
                // Do Base Method
                base.SetReadOnlyRow();

                // Set Read-Only Row
                IEnumerable<DataGridViewRow> rows = grdBase.Rows.Cast<DataGridViewRow>().Where(
                        r => (this.baseEntityInfos[(int)r.Tag].ID == OperatorInfo.ADMINISTRATOR_ID));
                // A row's Tag is its index into baseEntityInfos, and only the operator with ID 1
                // matches.
                foreach (DataGridViewRow row in rows)
                {
                    row.Cells[0].ReadOnly = true;
                    row.Cells[0].Style.BackColor = DISABLE_COLOR;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Sets editor.
        /// </summary>
        protected override void SetEdit()
        {
            // Do Base Method
            base.SetEdit();

            // Delete stays enabled only while no selected row is the ID 1 operator. A tag at or
            // past the end of baseEntityInfos counts as deletable and is never used as an index.
            bool deleteRowEnable = grdBase.SelectedRows.Cast<DataGridViewRow>().All(
                    row => (this.baseEntityInfos.Length <= (int)row.Tag || this.baseEntityInfos[(int)row.Tag].ID != OperatorInfo.ADMINISTRATOR_ID));

            toolBarMain.Items["DeleteRow"].Enabled = deleteRowEnable;

            // IsDeletableRow changes only when the context menu has a DeleteRow item; otherwise it
            // keeps its last value.
            if (null != Program.frmMainObj.contextMenuRow.MenuItems["DeleteRow"])
            {
                Program.frmMainObj.contextMenuRow.MenuItems["DeleteRow"].Enabled = deleteRowEnable;
                this.IsDeletableRow = deleteRowEnable;
            }
        }

        /// <summary>
        /// Updates the entity. When the server does not store it, the failure is shown and the
        /// stored operator is read back into the entity's place and its row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="rowTag">The row tag.</param>
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // With no entities the tag cannot index the array, so nothing is sent.
                if (this.baseEntityInfos.Length > 0)
                {
                    // Update the entitiesInfo according to row; we will send it to the dal:
                    base.UpdateEntity(rowIndex, rowTag);

                    // Update in DAL:
                    frmServerRequest.Operators_UpdateOperator((OperatorInfo)this.baseEntityInfos[(int)rowTag], true);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                MessageBox.Show(Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strError + " " + ex.Message);
                this.baseEntityInfos[(int)rowTag] = frmServerRequest.Operators_GetOperatorById(this.baseEntityInfos[(int)rowTag].ID);
                EntityToRow(this.baseEntityInfos, 0, (int)rowTag);
            }
        }

        /// <summary>
        /// Inserts the entity.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        public override void InsertEntity(int rowIndex)
        {
            // The base call creates newEntity. The server then returns its ID, which is written
            // back before the line defaults are set and the tree root is rebuilt. A failed insert is
            // shown, and the operator and its row are taken out again.
            try
            {
                // Do base method
                base.InsertEntity(rowIndex);

                // Insert to DAL
                newEntity.ID = frmServerRequest.Operators_InsertOperator((OperatorInfo)newEntity);

                // Set new line defaults.
                this.SetNewLineDefaults();

                // Update the node
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.operatorsNode);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                base.DeleteEntity(rowIndex, grdBase.Rows[rowIndex].Tag);
                MessageBox.Show(Brarenix.Musketeer.Shared.SharedResources.Resources.Strings.strError + " " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes the entity.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="rowTag">The row tag.</param>
        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            // The ID is read through rowTag before base.DeleteEntity runs. If the server call
            // throws, the base delete and the tree update are skipped.
            try
            {
                // Delete In DAL:
                frmServerRequest.Operators_DeleteOperator(this.baseEntityInfos[(int)rowTag].ID);

                // Do base method
                base.DeleteEntity(rowIndex, rowTag);

                // Update the node
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.operatorsNode);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Sets the read only status of the row.
        /// </summary>
        public override void SetRow()
        {
            // Do Base Method
            base.SetRow();

            // Set the read only status of the row.
            try
            {
                // Row-level lock for operators without ReadWrite. Errors are logged, not raised.
                if (Program.curOperator.Operators != eOperatorAuthorized.ReadWrite)
                {
                    this.ReadOnlyStatus();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Creates a new form.
        /// </summary>
        /// <returns></returns>
        public override frmBaseForm CreateNewForm()
        {
            try
            {
                this.frm = new frmOperator(this.baseEntityInfos, this, this.tagIndex, this.isUpdateOperation);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

            return base.CreateNewForm();
        }

        #region IIsDeletable Members

        public bool IsDeletableRow
        {
            get; set;
        }
        #endregion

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
            this.Text = "frmOperatorsGrid";
        }
    }
}
