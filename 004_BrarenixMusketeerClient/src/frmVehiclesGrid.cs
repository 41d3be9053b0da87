using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Grid of the vehicles that belong to one vehicle type. The type is chosen by nodeIndex in
    /// baseEntityInfoss[0].
    /// </summary>
    public sealed class frmVehiclesGrid : frmBaseGrid
    {
        #region Programmers

        #region Constructors

        /// <summary>
        /// C'tor for Vehicles grid with args
        /// </summary>
        /// <param name="baseEntityInfos">Set of Vehicles</param>
        public frmVehiclesGrid(BaseEntityInfo[][] baseEntityInfoss, BaseEntityInfo[] baseEntityInfos, int nodeIndex)
            : base(baseEntityInfoss, baseEntityInfos, nodeIndex)
        {
           // Operators without ReadWrite rights get a read-only grid. The check runs again after
           // every refresh.
           if (Program.curOperator.Users != eOperatorAuthorized.ReadWrite)
            {
                ReadOnlyStatus();
            }
            // This vehicle type's ID is stamped as VehicleTypeId on every vehicle inserted from
            // this grid.
            baseEntityInfo = baseEntityInfoss[0][nodeIndex];
            SelectedIndex = nodeIndex;
        }

        #endregion

        #region public functions

        /// <summary>
        /// Refreshes the grid with data
        /// </summary>
        public override void RefreshGrid()
        {
            base.RefreshGrid();

            this.Text = Strings.strVehicle + " " + baseEntityInfoss[0][nodeIndex].tDesc;
             if (Program.curOperator.Users != eOperatorAuthorized.ReadWrite)
            {
                ReadOnlyStatus();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Cast throws InvalidCastException at the first entry of baseEntityInfoss[0] that is not
        /// an AccGrpInfo.
        /// </summary>
        public AccGrpInfo[] AccGrpInfosProperty
        {
            get { return baseEntityInfoss[0].Cast<AccGrpInfo>().ToArray(); }
        }

        /// <summary>
        /// Makes a call to the DAL in order to get the first unused ID in DB
        /// </summary>
        /// <returns>value of Free id</returns>
        public override int FreeId
        {
            // Every read makes a new server request. The value is not cached.
            get { return frmServerRequest.Vehicle_GetFreeID(); }
        }

        #endregion

        #endregion

        #region Overriden Methods

        /// <summary>
        /// overriden InsertEntity
        /// </summary> 
        public override void InsertEntity(int rowIndex)
        {
            try
            {
                // A rowIndex at or past RowCount adds a row first, so that Rows[rowIndex] exists.
                if (rowIndex >= grdBase.RowCount)
                {
                    grdBase.Rows.Add();
                }

                // The tag is the index the new entity takes once appended. For example, with 5
                // vehicles the tag is 5, which equals Length - 1 after AddNewEntityToArray.
                grdBase.Rows[rowIndex].Tag = baseEntityInfos.Length;

                // Create our pointer(by reference)
                VehicleInfo currentInfo = (VehicleInfo)newEntity;

                // A non-null newEntity is reused. It is not created or appended a second time;
                // only the type ID and the server insert are repeated.
                if (newEntity == null)
                {
                    // instanciate new object
                    newEntity = (BaseEntityInfo)MainHelper.CreateObject(entityType, typeof(BaseEntityInfo));

                    // overriding reference
                    currentInfo = (VehicleInfo)newEntity;

                    // set new ID
                    newEntity.ID = FreeId;

                    // Set ID from DAL
                    if (currentInfo.ID < 1)
                    {
                        // A second request is made only when FreeId returned a value below 1.
                        currentInfo.ID = frmServerRequest.Vehicle_GetFreeID();
                    }

                    // Set the row. Can be deleted later
                    RowToEntity(rowIndex, newEntity);
                }

                // Update locally: a vehicle from the row or from its window
                MainHelper.AddNewEntityToArray(newEntity, ref baseEntityInfos);

                // set the vehicle type id, in order to inform DAL which Vehicle Type to choose
                ((VehicleInfo)newEntity).VehicleTypeId = baseEntityInfo.ID;

                // get into 'new' mode in location array
                entityLocation.AddInitLocation(baseEntityInfos.Length - 1, newEntity, baseEntityInfos);

                // set current location
                entityLocation.SetCurrentLocation(baseEntityInfos);

                // Insert entity to DB and set new ID
                currentInfo.ID = frmServerRequest.Vehicle_InsertVehicle((VehicleInfo)newEntity);
                // An ID of 0 from the server leaves the new-line defaults unset.
                if (currentInfo.ID != 0)
                {
                    newEntity = currentInfo;

                    SetNewLineDefaults();
                }
            }
            catch (Exception exc)
            {
                // Errors are logged, not rethrown. By then the row and the local array may already
                // hold the new entity.
                RILCommonDebug.ErrorLog(exc, true);
            }
        }

        /// <summary>
        /// Overriden UpdateEntity For Vehicle Grid.
        /// Updates the Vehicle by its RowTag which is an index in Array.
        /// </summary>
        /// <param name="rowIndex">the index of row to update in grid</param>
        /// <param name="rowTag">The tag, of Vehicles, an index in array</param>
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // With no vehicles loaded there is nothing to update.
                if (baseEntityInfos.Length > 0)
                {
                    // A vehicle moved to another type leaves this type's list.
                    if (((VehicleInfo)baseEntityInfos[(int)rowTag]).VehicleTypeId != baseEntityInfoss[0][nodeIndex].ID)
                    {
                        frmServerRequest.Vehicle_UpdateVehicle((VehicleInfo)baseEntityInfos[(int)rowTag]);
                        base.DeleteEntity(rowIndex, rowTag);
                        // The local array is replaced by the server's list for this type, so
                        // earlier row tags refer to the old array.
                        baseEntityInfos = frmServerRequest.Vehicle_GetVehicleByType(baseEntityInfoss[0][nodeIndex].ID).Cast<BaseEntityInfo>().ToArray();
                    }
                    else
                    {
                        // Only this branch copies the row values into the entity before saving.
                        RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                        frmServerRequest.Vehicle_UpdateVehicle((VehicleInfo)baseEntityInfos[(int)rowTag]);
                    }
                }
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
        }

        /// <summary>
        /// overriden CreateNewForm
        /// </summary>
        /// <returns></returns>
        public override frmBaseForm CreateNewForm()
        {
            try
            {
                frm = new frmVehicle(baseEntityInfoss, baseEntityInfos, this, tagIndex, isUpdateOperation);
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }

            // base.CreateNewForm works on the frm assigned above.
            return base.CreateNewForm();
        }

        /// <summary>
        /// Deletes the Vehicle
        /// </summary>
        /// <param name="rowIndex">Index of the row to be removed</param>
        /// <param name="rowTag">The index of the Vehicle to be removed</param>
        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // The server delete runs first. If it throws, base.DeleteEntity is skipped and the
                // row stays.
                frmServerRequest.Vehicle_DeleteVehicle(baseEntityInfos[(int)rowTag].ID);
                base.DeleteEntity(rowIndex, rowTag);
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
        }

        /// <summary>
        /// Drag Drop Update function to perforom the move operation on the grid
        /// move the selected row instead of 'i'
        /// </summary>
        /// <param name="i">the index of the row</param>
        public override void DragDropUpdate(int i)
        {
            // With no selected row, SelectedRows[0] throws. The error is only logged and nothing
            // moves.
            try
            {
                // Use SelectedRows[0].Index, since index is changed when focus from dsiplayed grid is switched.
                int curentGroup = grdBase.SelectedRows[0].Index;

                base.DragDropUpdate(curentGroup);

            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Calls DAL to request a free ID
        /// </summary>
        /// <returns>value of Free id</returns>
        public static string GetFreeId()
        {
            string iD;
            try
            {
                int iDNum = frmServerRequest.Vehicle_GetFreeID();
                // The invariant culture keeps the text independent of the operator's regional
                // settings.
                iD = iDNum.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
                // An empty string tells the caller that no ID could be fetched.
                iD = "";
            }
            return iD;
        }

        /// <summary>
        /// Calls a static function to get next free id
        /// </summary>
        /// <returns>value of next Free id</returns>
        public static string GetFreeIdNext()
        {
            int iDNum = 0;
            try
            {
                iDNum = frmServerRequest.Vehicle_GetFreeIDSecond();
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc, true);
            }
            // On failure this returns "0", not an empty string as GetFreeId does.
            return iDNum.ToString(CultureInfo.InvariantCulture);
        }

        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVehiclesGrid));
            this.SuspendLayout();
            // 
            // frmVehiclesGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmVehiclesGrid";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Static, so one value is shared by all grid instances.
        /// </summary>
        public static int _employeeIDCur;
        internal int SelectedIndex { get; private set; }

        // so the dispose method below will compile.
        private System.ComponentModel.IContainer components = null;
    }
}
