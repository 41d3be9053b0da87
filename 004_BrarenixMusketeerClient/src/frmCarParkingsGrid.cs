/*
 * Lists car parkings, each stored as the car parking fields (tDescCarParking, the counters,
 * bCarParkingByGroup) of an AccAreaInfo access area. Every change is mirrored in three places: the
 * grid rows, the car parkings branch of the main tree through MainGuiHelper, and the server
 * through frmServerRequest. Deleting a car parking does not remove the access area; it clears that
 * area's car parking fields. After inserts and deletes, SetAvailableAccAreas asks the server which
 * access areas can still become car parkings and enables Insert only if at least one is left.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Client.Resources;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    public class frmCarParkingsGrid : frmBaseGrid
    {
        /// <summary>
        /// Access areas the server reports as available for a new car parking, refreshed by
        /// SetAvailableAccAreas. Only the array's length is used in this class.
        /// </summary>
        private AccAreaInfo[] accAreaInfos;

        private System.ComponentModel.IContainer components = null;

        public frmCarParkingsGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        {
            if (Program.curOperator.Config != eOperatorAuthorized.Full)
            {
                grdBase.ReadOnly = true;
            }
            SetAvailableAccAreas();
        }

        public override void InsertEntity(int rowIndex)
        {
            try
            {
                base.InsertEntity(rowIndex);
                // The new tree node is titled with tDescCarParking, the same title DeleteEntity
                // later uses to find and remove it.
                MainGuiHelper.AddNode(((AccAreaInfo) newEntity).tDescCarParking, newEntity,
                                      MainTree.carParkingsNode, CarParkingsNode.thisNode.subImageIndex);
                // The root node is refreshed from the whole entity array after the node is added,
                // so it reflects the new entry.
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.carParkingsNode);
                frmServerRequest.AccessArea_UpdateAccessArea((AccAreaInfo) newEntity);
                frmServerRequest.AccessArea_UpdateAccessAreaMaxCounter((AccAreaInfo) newEntity);
                SetAvailableAccAreas();
            }
            catch (Exception err)
            {
                err.ErrorLog();
            }
        }

        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // The old bCarParkingByGroup value is captured before RowToEntity overwrites the
                // entity, so a change of grouping mode can be detected after the save.
                var accAreaInfo = (AccAreaInfo) baseEntityInfos[(int) rowTag];
                bool bTempCarParkingByGroup = accAreaInfo.bCarParkingByGroup;
                RowToEntity(rowIndex, accAreaInfo);
                // The tree node is found by mapping the row tag back to the entity's original
                // position with entityLocation.GetInitLocation, then retitled from
                // tDescCarParking.
                MainGuiHelper.UpdateNode(accAreaInfo,
                                         MainTree.carParkingsNode.Nodes[
                                             entityLocation.GetInitLocation((int) rowTag, baseEntityInfos)],
                                         "tDescCarParking");
                frmServerRequest.AccessArea_UpdateAccessArea(accAreaInfo);
                if (accAreaInfo.bCarParkingByGroup != bTempCarParkingByGroup)
                {
                    // Only a switch from grouped to ungrouped deletes the area's car parking
                    // groups on the server; switching grouping on adds nothing.
                    if (!accAreaInfo.bCarParkingByGroup)
                    {
                        frmServerRequest.UserGroupCarParking_DeleteUserGroupCarParkingByAccArea(accAreaInfo.ID);
                    }
                }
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
                // A car parking that still has users assigned is kept; the message is shown and no
                // entity, server or tree data changes.
                if (frmServerRequest.AccessArea_GetUsersByCarParking(baseEntityInfos[(int) rowTag].ID))
                {
                    MessageBox.Show(Musketeer.Shared.SharedResources.Resources.Strings.strCant_delete_this + " " + Musketeer.Shared.SharedResources.Resources.Strings.strCarParking + ". " + '\n'+ Musketeer.Shared.SharedResources.Resources.Strings.strSome_users_assigned_to_the + " " + Musketeer.Shared.SharedResources.Resources.Strings.strCarParking);
                    return;
                }

                var accAreaInfo = (AccAreaInfo) baseEntityInfos[(int) rowTag];
                // The title is saved before tDescCarParking is cleared, because DeleteNode locates
                // the tree node by this title and the description below is rebuilt from it.
                string nodeTitle = accAreaInfo.tDescCarParking;

                // Clearing the grouping flag, both counters and the description takes the car
                // parking off the access area. The groups are then deleted and the cleared values
                // written back in separate server calls.
                accAreaInfo.bCarParkingByGroup = false;
                accAreaInfo.iCarParkingCurrCounter = 0;
                accAreaInfo.iCarParkingMaxCounter = 0;
                accAreaInfo.tDescCarParking = string.Empty;

                frmServerRequest.UserGroupCarParking_DeleteUserGroupCarParkingByAccArea(accAreaInfo.ID);
                frmServerRequest.AccessArea_UpdateAccessArea(accAreaInfo);
                frmServerRequest.AccessArea_UpdateAccessAreaMaxCounter(accAreaInfo);
                frmServerRequest.AccessArea_UpdateAccessAreaCounter(accAreaInfo);

                MainGuiHelper.DeleteNode(MainTree.carParkingsNode, nodeTitle);
                baseEntityInfos[(int) rowTag].tDesc = nodeTitle + " " + baseEntityInfos[(int) rowTag].tDesc;
                baseEntityInfos[(int) rowTag].wStatusManual = 10;
                base.DeleteEntity(rowIndex, rowTag);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.carParkingsNode);

                SetAvailableAccAreas();
            }
            catch (Exception err)
            {
                err.ErrorLog();
            }
        }

        private void SetAvailableAccAreas()
        {
            try
            {
                accAreaInfos = frmServerRequest.AccessArea_GetAvailableAccessAreasForCarParking();
                // If the server call throws, the exception is logged, and isInsertable and the
                // Insert state keep their earlier values.
                isInsertable = (accAreaInfos.Length > 0);
                SetInsert();
            }
            catch (Exception err)
            {
                err.ErrorLog();
            }
        }

        public override frmBaseForm CreateNewForm()
        {
            frm = new frmCarParking(baseEntityInfos, this, tagIndex, isUpdateOperation);
            return base.CreateNewForm();
        }

        public override void SetRow()
        {
            try
            {
                base.SetRow();
                // After base.SetRow, operators without full configuration rights get each row
                // switched to read-only.
                if (Program.curOperator.Config != eOperatorAuthorized.Full)
                {
                    ReadOnlyStatus();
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "frmCarParkingsGrid";
        }
        #endregion
    }
}
