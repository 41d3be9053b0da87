/*
 * Grid of the camera and time-zone links of one vehicle access group, held in baseEntityInfo. For
 * the master LPR group, EntitiesToRows replaces the stored links with one generated entry per LPR
 * camera, and SetRow makes that grid read-only. Updates and deletes go to the server one record at
 * a time, then refresh the group's tree child at the last clicked node's index. New links are
 * added through frmVehicleAccessGroupDetails, which receives this grid and writes its results back
 * into it. The entity limit is the LPR camera count, fetched once and cached.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public partial class frmVehicleAccessGroupGrid : frmBaseGrid
    {
        #region Private Fields
        /// <summary>
        /// -1 means the count has not been fetched. A failed fetch leaves it at -1, so
        /// GetMaxEntities returns 0 and tries again on the next call.
        /// </summary>
        private int LPRNum = -1;
        /// <summary>
        /// Assigned only by TimezoneInfosProperty, which rebuilds it on every read.
        /// </summary>
        private TimezoneInfo[] timezoneInfos;

        #endregion

        #region Contructor and Destructor
        public frmVehicleAccessGroupGrid(BaseEntityInfo[] baseEntityInfos, BaseEntityInfo baseEntityInfo, int nodeIndex)
            : base(baseEntityInfos, baseEntityInfo, nodeIndex)
        { }
        #endregion

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = Strings.strVehicleAccessGroup + " " + baseEntityInfo.tDesc;
        }
        public override frmBaseForm CreateNewForm()
        {
            // Passes this grid as frmGrid so the details form can read the group ID and append its
            // records here.
            frm = new frmVehicleAccessGroupDetails(baseEntityInfos, this, tagIndex, isUpdateOperation);
            return base.CreateNewForm();
        }
        public TimezoneInfo[] TimezoneInfosProperty
        {
            get
            {
                // Reads the time zones node's entities, drops the one with ID 1 and casts the
                // rest; any remaining entity that is not a TimezoneInfo throws
                // InvalidCastException.
                timezoneInfos = (from BaseEntityInfo info in NodeEx.GetArray<BaseEntityInfo>(MainTree.timezonesNode)
                                 where info.ID != 1
                                 select info).Cast<TimezoneInfo>().ToArray();
                return timezoneInfos;
            }
        }
        public override int GetMaxEntities()
        {
            try
            {
                if (LPRNum == -1)
                {
                    LPRNum = frmServerRequest.CameraViTraxs_GetCamerasLPRCount();
                }
                return LPRNum;
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
            return 0;
        }
        public override void EntitiesToRows()
        {
            try
            {
                // Entries are numbered by position and all get time zone 2. Example: three LPR
                // cameras give IDs 1, 2 and 3.
                if (baseEntityInfo.ID == VehicleAccessGroupInfo.LPR_MASTER_ID)
                {
                    CameraVallaFenInfo[] cameraVallaFenInfos = frmServerRequest.CameraViTraxs_GetCamerasLPR();
                    baseEntityInfos = new BaseEntityInfo[cameraVallaFenInfos.Length];
                    for (int i = 0; i < cameraVallaFenInfos.Length; i++)
                    {
                        baseEntityInfos[i] = new VehicleAccessGrpCameraTZInfo
                        {
                            ID = i + 1,
                            tDesc = cameraVallaFenInfos[i].tDesc,
                            IdLPRCamera = cameraVallaFenInfos[i].ID,
                            IdTimeZone = 2,
                        };
                    }
                }

                base.EntitiesToRows();
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }
        public override void UpdateEntity(int rowIndex, object rowTag)
        {
            try
            {
                // rowTag indexes baseEntityInfos; an empty array skips the update.
                if (baseEntityInfos.Length > 0)
                {
                    // Copies the edited row into the entity before sending it to the server.
                    RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                    frmServerRequest.VehicleAccessGrpCameraTZ_UpdateVehicleAccessGrpCameraTZ((VehicleAccessGrpCameraTZInfo)baseEntityInfos[(int)rowTag]);
                    MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray<object>(),
                                     MainTree.vehicleAccessGroupNode.Nodes[Program.frmMainObj.lastTreeClick.Node.Index]);
                }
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
                // The server delete runs first; if it throws, the grid row and tree stay
                // unchanged.
                frmServerRequest.VehicleAccessGrpCameraTZ_DeleteVehicleAccessGrpCameraTZ((VehicleAccessGrpCameraTZInfo)baseEntityInfos[(int)rowTag]);
                base.DeleteEntity(rowIndex, rowTag);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray<object>(),
                                     MainTree.vehicleAccessGroupNode.Nodes[Program.frmMainObj.lastTreeClick.Node.Index]);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }
        protected override void SetNewLineDefaults()
        {
            // Base defaults apply only when the last row is the grid's new-row placeholder.
            if (grdBase.Rows.Count > 0 && grdBase.Rows[grdBase.Rows.Count - 1].IsNewRow)
            {
                base.SetNewLineDefaults();
            }
        }
        public override void SetRow()
        {
            base.SetRow();
            // Editable only for a High operator on a group other than the master LPR group.
            if (Program.curOperator.Config != eOperatorAuthorized.High || baseEntityInfo.ID == VehicleAccessGroupInfo.LPR_MASTER_ID)
            {
                ReadOnlyStatus();
            }
        }
    }

}
