using System;
using System.Windows.Forms;
using System.Globalization;
using System.Linq;

using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Grid to manage Vehicle Types
    /// </summary>
    public sealed class frmVehicleTypesGrid : frmBaseGrid
    {
        #region Programmers

        #region Constructors

        /// <summary>
        /// C'tor for Vehicle Types grid with args
        /// </summary>
        /// <param name="baseEntityInfos">Set of Vehicle Types</param>
        public frmVehicleTypesGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        {
            // Operators without ReadWrite rights get a read-only grid. The check runs again in
            // RefreshGrid.
            if (Program.curOperator.Users != eOperatorAuthorized.ReadWrite)
            {
                ReadOnlyStatus();
            }
        }

        #endregion

        /// <summary>
        /// Makes a call to the DAL in order to get the first unused ID in DB
        /// </summary>
        /// <returns>value of Free id</returns>
        public override int FreeId
        {
            // Every read makes a new server request.
            get { return frmServerRequest.VehicleTypes_GetFreeID(); }
        }

        /// <summary>
        /// Refreshes the grid with data
        /// </summary>
        public override void RefreshGrid()
        {
            base.RefreshGrid();

            this.Text = Strings.strVehicle;

            // The base refresh runs first, then the read-only state is applied on top of it.
            if (Program.curOperator.Users != eOperatorAuthorized.ReadWrite)
            {
                ReadOnlyStatus();
            }
        }
        #endregion

        #region Overriden Methods

        /// <summary>
        /// Overriden UpdateEntity
        /// </summary>
        /// <param name="rowIndex">Index of the row that is to be changed</param>
        /// <param name="rowTag">Tag of the row to be changed. Represent the object being changed</param>
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                if (baseEntityInfos.Length > 0)
                {
                    // copy the row values to the entity
                    RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);

                    //Update node name (this will propage throughout the system automatically)
                    MainTree.vehicleTypeNode.Nodes[(int)rowTag].Text = baseEntityInfos[(int)rowTag].tDesc;

                    // update DB
                    if (baseEntityInfos[(int)rowTag] is VehicleTypeInfo)
                    {
                        VehicleTypeInfo currentInfo = baseEntityInfos[(int)rowTag] as VehicleTypeInfo;
                        if (currentInfo != null)
                            frmServerRequest.VehicleTypes_UpdateVehicleType((VehicleTypeInfo)baseEntityInfos[(int)rowTag]);
                    }
                }
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
        }

        /// <summary>
        /// overriden DeleteValidation
        /// </summary>
        /// <param name="index">the index in array</param>
        /// <returns></returns>
        protected override bool DeleteValidation(int index)
        {
            // Don't allow to delete a type that still has vehicles assigned
            try
            {
                // If this check throws, the error is logged and the base validation alone decides
                // whether the delete goes ahead.
                if (frmServerRequest.Vehicle_GetIfVehicleInType(baseEntityInfos[index].ID))
                {
                    MessageBox.Show(Strings.strCant_delete_this + " " + Strings.strVehicleType + ". \n" + Strings.strSome_Vehicle_assigned_to_the + " " + Strings.strVehicleType + ".");
                    return false;
                }
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }

            return base.DeleteValidation(index);
        }

        /// <summary>
        /// overriden InsertEntity
        /// </summary> 
        public override void InsertEntity(int rowIndex)
        {
            // The wait cursor is reset in finally, even when the insert fails.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                base.InsertEntity(rowIndex);
                // The new row's tag is the last index of baseEntityInfos after the base insert.
                grdBase.Rows[rowIndex].Tag = baseEntityInfos.Length - 1;
                // The server's returned ID replaces any ID set before the insert.
                newEntity.ID = frmServerRequest.VehicleTypes_InsertVehicleType((VehicleTypeInfo)newEntity);
                SetNewLineDefaults();
                // The vehicle types node is recreated and reloaded so the tree lists the new type.
                Program.frmMainObj.node = new VehicleTypesNode();
                Program.frmMainObj.node.GetEntities();

                // For the ID that wan given by the server
                baseEntityInfos[baseEntityInfos.Length - 1] = newEntity;
                // Only the last row is redrawn, now showing the server's ID.
                EntityToRow(baseEntityInfos, 0, baseEntityInfos.Length - 1);
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// overriden CreateNewForm
        /// </summary>
        /// <returns></returns>
        public override frmBaseForm CreateNewForm()
        {
            // frmSimple gets VehicleTypes_GetFreeID as a delegate so it can fetch free IDs on its
            // own.
            frm = new frmSimple(baseEntityInfos, this, tagIndex, isUpdateOperation, new FreeIdDelegate(frmServerRequest.VehicleTypes_GetFreeID))
            {
                Text = Strings.strVehicleType
            };

            return base.CreateNewForm();
        }

        /// <summary>
        /// Choose the functions to run when deleting the Vehicle Type
        /// </summary>
        /// <param name="rowIndex">Index of the row to be removed</param>
        /// <param name="rowTag">The index of the Vehicle Type to be removed</param>
        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {

                //Delete from database and update the node.
                frmServerRequest.VehicleTypes_DeleteVehicleType(baseEntityInfos[(int)rowTag].ID);
                // The tree node is found by its description text. That text is read while rowTag
                // still indexes this type.
                MainGuiHelper.DeleteNode(MainTree.vehicleTypeNode, baseEntityInfos[(int)rowTag].tDesc);



                // Do the basic removal
                base.DeleteEntity(rowIndex, rowTag);

                // The root node is rebuilt from the entries that remain after removal.
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.vehicleTypeNode);
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
        }

        /// <summary>
        /// overriden SetEdit
        /// </summary>
        protected override void SetEdit()
        {
            base.SetEdit();

            // enable deletion only if none of the selected rows is the vehicle type with ID 1
            bool enableDeletion = grdBase.SelectedRows.Cast<DataGridViewRow>().All(row => ((int)row.Tag >= baseEntityInfos.Length) || (baseEntityInfos[(int)row.Tag].ID != 1));
            // A tag at or past the array length marks a new, unsaved row, which never blocks
            // deletion. A selected type with ID 1 disables deletion in both the toolbar and the
            // context menu.
            toolBarMain.Items["DeleteRow"].Enabled = enableDeletion;
            // The context menu may lack a DeleteRow item, so it is updated only when present.
            if (Program.frmMainObj.contextMenuRow.MenuItems["DeleteRow"] != null)
            {
                Program.frmMainObj.contextMenuRow.MenuItems["DeleteRow"].Enabled = enableDeletion;
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Calls the static method to create the Manafactors grid
        /// </summary>
        /// <param name="sender">The caller of the event</param>
        /// <param name="args">Parameter list (if any) for this event</param>
        public static void EditManufator(object sender, EventArgs args)
        {
            try
            {
                frmManufactorBrand manufactorGrid = new frmManufactorBrand();
                manufactorGrid.ShowDialog();
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
        }
        #endregion

        // used to get a valid ID from frmMain.frm.FreeId
        public static string GetFreeId()
        {
            // The ID comes from whichever grid frmMain.frm currently holds.
            return (frmMain.frm.FreeId).ToString(CultureInfo.InvariantCulture);
        }

        #region Auto-Generated Windows Form Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmVehicleTypesGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmVehicleTypesGrid";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmVehicleTypesGrid";
            this.ResumeLayout(false);

        }

        #endregion

        // so the Dispose method above will compile
        // (auto-generated windows form code)
        private System.ComponentModel.IContainer components = null;
    }
}
