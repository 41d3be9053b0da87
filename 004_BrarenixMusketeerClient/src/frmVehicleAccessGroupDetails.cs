/*
 * Links cameras to the vehicle access group shown in the parent grid, all under one chosen time
 * zone. FillCombos loads the time zones into the combo, and EntityToControls reads the group ID
 * from frmGrid and fills the available side of the selection list from the server. OkClick builds
 * one link record per selected camera, inserts them in one server call, then appends the returned
 * records to the shared baseEntityInfos array, the grid paging and the tree. NewClick runs OkClick
 * and, only if it set isValidated, clears and reloads the lists for another batch. accessGroupId
 * is shared state, so EntityToControls must run before OkClick. Every override logs exceptions
 * instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.CommonHelpers;

namespace Brarenix.Musketeer.Client
{
    public partial class frmVehicleAccessGroupDetails : frmBaseForm
    {
        /// <summary>
        /// Set in EntityToControls and copied into every record OkClick builds.
        /// </summary>
        int accessGroupId;
        public frmVehicleAccessGroupDetails(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();
        }

        #region Overrides
        protected override void FillCombos()
        {
            try
            {
                TimezoneInfo[] timeZoneInfos = frmServerRequest.TimeZone_GetTimezones();
                base.FillCombos();

                List<CompositeString> sourceLST = MainHelper.BindToEntity(timeZoneInfos.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID");
                // The combo gets one entry fewer than BindToEntity returned, and SelectedIndex 0
                // then picks the entry that followed the removed one.
                sourceLST.RemoveAt(0);
                MainGuiHelper.CompositeStringsToCombo(cmbTimeZone, sourceLST, null);
                // Preselecting keeps SelectedItem non-null for the CompositeString cast in
                // OkClick. On an empty combo this assignment throws ArgumentOutOfRangeException,
                // which the catch below logs.
                cmbTimeZone.SelectedIndex = 0;
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }
        protected override void EntityToControls()
        {
            try
            {
                base.EntityToControls();

                // The group comes from the parent grid's current entity, not from the row tag
                // passed to the constructor.
                accessGroupId = frmGrid.baseEntityInfo.ID;

                CameraVallaFenInfo[] baseEntityInfos = frmServerRequest.CameraViTraxs_GetFreeLPRCamerasForAccessGroup(accessGroupId);

                lstSelect.FillAvailableList(baseEntityInfos.Cast<object>().ToArray<object>());
                // Replaces the designer's fixed "Available" and "Selected" captions with localized
                // strings.
                lstSelect.lblAvailable.Text = Strings.strAvailable;
                lstSelect.lblSelected.Text = Strings.strSelected;
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
        }
        protected override void OkClick()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Every record shares the combo's time zone index and accessGroupId. Example:
                // three cameras selected with zone index 5 give three records, each with
                // IdTimeZone 5 and its own IdLPRCamera and tDesc.
                VehicleAccessGrpCameraTZInfo[] veDeviceInfos =
                    (from object obj in lstSelect.SelectedItems
                     select new VehicleAccessGrpCameraTZInfo
                     {
                         IdLPRCamera = ((BaseEntityInfo)obj).ID,
                         IdTimeZone = ((CompositeString)cmbTimeZone.SelectedItem).Index,
                         IdVehicleAccessGroup = accessGroupId,
                         tDesc = ((BaseEntityInfo)obj).tDesc,
                     }).ToArray();

                // The array is replaced by what the server returns, so only those records reach
                // the grid.
                veDeviceInfos = frmServerRequest.VehicleAccessGrpCameraTZ_InsertMassVehicleAccessGrpCameraTZ(veDeviceInfos);

                foreach (VehicleAccessGrpCameraTZInfo info in veDeviceInfos)
                {
                    // Each record is appended to the end of baseEntityInfos, and that last index
                    // is registered as its initial location. Once the grid holds more rows than
                    // the RowsPerPage setting, currentPage advances once per added record; with
                    // RowsPerPage 20 and 21 rows, it moves ahead.
                    MainHelper.AddNewEntityToArray(info, ref baseEntityInfos);
                    frmGrid.entityLocation.AddInitLocation(baseEntityInfos.Length - 1, info, baseEntityInfos);
                    frmGrid.entityLocation.SetCurrentLocation(baseEntityInfos);
                    if (frmGrid.grdBase.Rows.Count > Brarenix.Musketeer.Client.Properties.Settings.Default.RowsPerPage)
                    {
                        frmGrid.currentPage++;
                    }
                }

                // Audit entry with the localized and English names of the action, the group and
                // this form's title, plus the current operator and computer.
                MessageInfo messageInfo = new MessageInfo(
                                    Strings.strEdit, Strings.GetEngByName("strEdit"),
                                    Strings.strAccessGroup, Strings.GetEngByName("strAccessGroup"),
                                    Text, Strings.GetEngByName(Text), 0,
                                    Program.curOperator.tDesc, Program.curOperator.ID, Program._computerName);
                frmServerRequest.Message_InsertMessage(messageInfo);

                // The grid gets the extended array before the tree child at the last clicked
                // node's index and the grid are refreshed.
                frmGrid.baseEntityInfos = baseEntityInfos;
                MainGuiHelper.UpdateRootNode(baseEntityInfos.Cast<object>().ToArray<object>(),
                                 MainTree.vehicleAccessGroupNode.Nodes[Program.frmMainObj.lastTreeClick.Node.Index]);
                frmGrid.RefreshGrid();
                // Reached only when every step above succeeded; NewClick reads this flag.
                isValidated = true;
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        protected override void NewClick(EventArgs e)
        {
            try
            {
                // Saves first. OkClick logs its own errors, so the reset below runs only if the
                // save succeeded.
                isValidated = false;
                OkClick();
                if (!isValidated)
                {
                    return;
                }
                Cursor = Cursors.WaitCursor;

                // Closes once the entity count reaches the maximum; with GetMaxEntities returning
                // 4, a count of 4 closes the form.
                if (frmGrid.baseEntityInfos.Length > frmGrid.GetMaxEntities() - 1)
                {
                    Close();
                }

                // Both sides are emptied so EntityToControls rebuilds the available list from the
                // server.
                lstSelect.SelectedItems.Clear();
                lstSelect.AvailableItems.Clear();

                EntityToControls();
            }
            catch (Exception exception)
            {
                RILCommonDebug.ErrorLog(exception);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion
    }

}
