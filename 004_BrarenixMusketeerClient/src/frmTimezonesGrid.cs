using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Grid of the time zones (the Time Zones root). A time zone is added and edited in
    /// frmTimezone; every change is also given to MainTree.timezonesNode, which the access group,
    /// vehicle access group and antipassback grids read.
    /// </summary>
    public class frmTimezonesGrid : frmBaseGrid
    {
        /// <summary>
        /// Time zones 1 (Never) and 2 (Always) are the ones the entities default to (a reader's
        /// time zone 1, a vehicle group camera's 2); the server never downloads them.
        /// </summary>
        private const int LAST_DEFAULT_TIME_ZONE_ID = 2;

        public frmTimezonesGrid(BaseEntityInfo[] baseEntityInfos)
            : base(baseEntityInfos)
        { }

        public override void RefreshGrid()
        {
            base.RefreshGrid();
            Text = StringsNG.strTimeZones;
        }

        #region Add, Remove, Update

        public override int FreeId
        {
            get { return frmServerRequest.TimeZone_GetFreeID(); }
        }

        public override void InsertEntity(int rowIndex)
        {
            try
            {
                base.InsertEntity(rowIndex);
                // The server assigns the ID, which replaces the one set by the form.
                newEntity.ID = frmServerRequest.TimeZone_InsertTimezone((TimezoneInfo)newEntity);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.timezonesNode);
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
                RowToEntity(rowIndex, baseEntityInfos[(int)rowTag]);
                frmServerRequest.TimeZone_UpdateTimezone((TimezoneInfo)baseEntityInfos[(int)rowTag]);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.timezonesNode);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        /// <summary>
        /// A default time zone, or one that readers, panels, links or groups still use, is not
        /// deleted; the operator is told why.
        /// </summary>
        protected override bool DeleteValidation(int index)
        {
            try
            {
                int id = baseEntityInfos[index].ID;
                if (id <= LAST_DEFAULT_TIME_ZONE_ID || !frmServerRequest.TimeZone_CheckTimeZone(id))
                {
                    MessageBox.Show(Strings.strCant_delete_thisTimeZone + ". \n" + Strings.strTheTimeZone_assigned_to_Configuration);
                    return false;
                }
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
                return false;
            }
            return base.DeleteValidation(index);
        }

        public override void DeleteEntity(int rowIndex, object rowTag)
        {
            try
            {
                // Server first: if this throws, the grid and the tree stay unchanged.
                frmServerRequest.TimeZone_DeleteTimezone(baseEntityInfos[(int)rowTag].ID);
                base.DeleteEntity(rowIndex, rowTag);
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray(), MainTree.timezonesNode);
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }

        #endregion

        public override void SetRow()
        {
            base.SetRow();
            // Below read-write, every row is read-only.
            if (Program.curOperator.Config != eOperatorAuthorized.OA_READ_WRITE)
            {
                ReadOnlyStatus();
            }
        }

        public override frmBaseForm CreateNewForm()
        {
            frm = new frmTimezone(baseEntityInfos, this, tagIndex, isUpdateOperation)
            {
                Text = Strings.strTimeZone
            };
            return base.CreateNewForm();
        }
    }
}
