/*
 * Shows the car parking user groups of one access area, which is passed in as baseEntityInfo and
 * cast to AccAreaInfo in SetRow. Each insert, update and delete goes to the server through
 * frmServerRequest. After each insert and delete, SetAvailableGroups asks the server for the next
 * free group ID to decide whether Insert stays enabled. The group ID ceiling _GroupLimit is set
 * once in the constructor and handed to the frmCarParkingGroup editor built by CreateNewForm.
 * Operators without full configuration rights get a read-only grid, and the ceiling is never set
 * for them.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Client.Resources;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    public class frmCarParkingGroupsGrid : frmBaseGrid
    {
        /// <summary>
        /// Highest group ID allowed for this access area: 127 when the server reports an access
        /// area with an old panel, otherwise 255. It stays 0 for operators without full
        /// configuration rights.
        /// </summary>
        private int _GroupLimit;

        private System.ComponentModel.IContainer components = null;

        public frmCarParkingGroupsGrid(BaseEntityInfo[] baseEntityInfos, BaseEntityInfo baseEntityInfo, int nodeIndex)
            : base(baseEntityInfos, baseEntityInfo, nodeIndex)
        {
            InitializeComponent();

            if (Program.curOperator.Config != eOperatorAuthorized.Full)
            {
                grdBase.ReadOnly = true;
            }
            else
            {
                _GroupLimit = frmServerRequest.AccessArea_IsAccessAreaWithOldPanel(baseEntityInfo.ID)
                    ? 127
                    : 255;
            }
        }

        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // The row tag is the index of the entity in baseEntityInfos. The row values are
                // copied into that entity first, so the server receives the edited values.
                RowToEntity(rowIndex, baseEntityInfos[(int) rowTag]);
                frmServerRequest.UserGroupCarParking_UpdateUserGroupCarParking((UserGroupCarParkingInfo) baseEntityInfos[(int) rowTag]);
            }
            catch (Exception err)
            {
                err.ErrorLog();
            }
        }

        public override void InsertEntity(int rowIndex)
        {
            try
            {
                base.InsertEntity(rowIndex);
                // The ID returned by the server insert replaces newEntity.ID, so later updates and
                // deletes of that row use the server's ID.
                newEntity.ID = frmServerRequest.UserGroupCarParking_InsertUserGroupCarParking((UserGroupCarParkingInfo) newEntity);
                SetAvailableGroups();
            }
            catch (Exception err)
            {
                err.ErrorLog();
            }
        }

        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // A group still assigned to at least one employee is not deleted; the message is
                // shown and nothing is sent to the server.
                if (frmServerRequest.Employees_GetEmployeesByCarParkingGroup(baseEntityInfos[(int)rowTag].ID) > 0)
                {
                    MessageBox.Show(Musketeer.Shared.SharedResources.Resources.Strings.strCant_delete_this + " " + Musketeer.Shared.SharedResources.Resources.Strings.strCarParkingGroup + ". " + '\n' + Musketeer.Shared.SharedResources.Resources.Strings.strSome_users_assigned_to_the + " " + Musketeer.Shared.SharedResources.Resources.Strings.strCarParkingGroup);
                    return;
                }

                // The server record is removed before the row. If the server call throws, the row
                // stays and the error is only logged.
                frmServerRequest.UserGroupCarParking_DeleteUserGroupCarParkingById(baseEntityInfos[(int) rowTag].ID);
                base.DeleteEntity(rowIndex, rowTag);
                SetAvailableGroups();
            }
            catch (Exception err)
            {
                err.ErrorLog();
            }
        }

        private void SetAvailableGroups()
        {
            try
            {
                int freeId = FreeId;

                // Insertion needs a free ID that is non-zero and within the ceiling. For an
                // old-panel area (limit 127), a free ID of 128 disables Insert, while 127 keeps it
                // enabled.
                isInsertable = (freeId != 0) && (freeId <= _GroupLimit);

                SetInsert();
            }
            catch (Exception err)
            {
                err.ErrorLog();
            }
        }

        public override frmBaseForm CreateNewForm()
        {
            frm = new frmCarParkingGroup(baseEntityInfos, this, tagIndex, isUpdateOperation, _GroupLimit);
            return base.CreateNewForm();
        }

        public override int FreeId
        {
            get
            {
                // Queried from the server on every read rather than cached.
                return frmServerRequest.UserGroupCarParking_GetFreeID();
            }
        }

        public override void SetRow()
        {
            try
            {
                base.SetRow();

                if (Program.curOperator.Config != eOperatorAuthorized.Full)
                {
                    ReadOnlyStatus();
                }
                else
                {
                    // Groups can be added only when the access area has bCarParkingByGroup set;
                    // otherwise Insert is switched off without asking the server for a free ID.
                    isInsertable = ((AccAreaInfo) baseEntityInfo).bCarParkingByGroup;

                    if (!isInsertable)
                    {
                        SetInsert();
                    }
                    else
                    {
                        SetAvailableGroups();
                    }
                }
            }
            catch (Exception err)
            {
                err.ErrorLog();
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCarParkingGroupsGrid));
            this.SuspendLayout();
            // 
            // frmCarParkingGroupsGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCarParkingGroupsGrid";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
