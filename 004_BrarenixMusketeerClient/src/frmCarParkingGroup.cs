/*
 * Edits one user group's car parking limit inside the access area held by the owning grid. The
 * constructor sets permissions and stores the group number limit. OnShown reloads the group from
 * the server and either fills the controls or proposes the grid's free number. OkClick saves
 * through the base form and then sends the cap and the current count as separate server requests
 * when they changed. NewClick saves the current group and starts another, while ValidID checks
 * each proposed number against the limit and locks the form when none fits.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    public partial class frmCarParkingGroup : frmBaseForm
    {
        /// <summary>
        /// The area that owns this group, taken from the grid; its ID is stamped on the group as
        /// iAccessAreaId before every save.
        /// </summary>
        private readonly AccAreaInfo _accAreaInfo;
        /// <summary>
        /// Highest group number allowed; it caps numGroupID in OnShown and is checked by ValidID.
        /// </summary>
        private int _GroupLimit;

        #region Controls

        private TextBox txtDescription;
        private Label lblDescription;
        public NumericUpDown numGroupMaxCounter;
        public Label lblGroupMaxCounter;
        public NumericUpDown numGroupCurrCounter;
        public Label lblGroupCurrCounter;
        private Button btnReset;
        public Label lblGroupID;
        private NumericUpDown numGroupID;
        public Label lblLimit;

        #endregion

        #region Constructor / Destructor

        public frmCarParkingGroup(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation, int groupLimit)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();
            _accAreaInfo = (AccAreaInfo)frmGrid.baseEntityInfo;

            // Without edit rights the form is view-only. Otherwise reset is offered only for an
            // existing group, and the number is fixed once the group exists.
            if (Program.curOperator.Config != eOperatorAuthorized.EditModify)
            {
                DisableComponents();
            }
            else
            {
                btnReset.Enabled = isUpdateOperation;
                numGroupID.Enabled = !isUpdateOperation;
            }
            _GroupLimit = groupLimit;
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            try
            {
                // Replaces the entity with a fresh copy from the server before any values are
                // shown (for a new group an empty one: ControlsToEntity gives it its number).
                baseEntityInfo = frmServerRequest.UserGroupCarParking_GetUserGroupCarParkingById(baseEntityInfo.ID);
                numGroupID.Maximum = _GroupLimit;
                // Example: a limit of 20 appends "20)" to the label text that comes from
                // resources.
                lblLimit.Text += _GroupLimit + ")";

                if (isUpdateOperation)
                {
                    txtDescription.Text = baseEntityInfo.tDesc;
                    numGroupCurrCounter.Value = ((UserGroupCarParkingInfo)baseEntityInfo).iCarParkingCurrCount;
                    numGroupMaxCounter.Value = ((UserGroupCarParkingInfo)baseEntityInfo).iCarParkingMaxCount;
                    // The Maximum was raised to the limit just above, so a stored number within it
                    // is accepted. A number or counter outside a field's range throws and ends in
                    // the catch.
                    numGroupID.Value = baseEntityInfo.ID;
                }
                else
                {
                    // Setting the value fires numGroupID_ValueChanged, which rewrites the
                    // description with the number.
                    var validId = ValidID();
                    if (validId > 0)
                        numGroupID.Value = validId;
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading locks the form and reports a wrong configuration.
                DisableComponents();
                MessageBox.Show(this, Shared.SharedResources.Resources.Strings.strWrongConfiguration);
                Shared.RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void EntityToControls()
        {
            base.EntityToControls();
            if (!isUpdateOperation)
            {
                // A new group gets a default description from the grid's free number and is tied
                // to the owning area.
                txtDescription.Text = Shared.SharedResources.Resources.Strings.strCarParkingGroup + " " + frmGrid.FreeId;
                ((UserGroupCarParkingInfo)baseEntityInfo).iAccessAreaId = _accAreaInfo.ID;
            }
        }

        protected override void NewClick(System.EventArgs e)
        {
            // Saves the group on screen before replacing it with a fresh entity.
            OkClick();
            StartNewEntity();
            var validId = ValidID();
            if (validId > 0)
            {
                numGroupID.Value = validId;
                txtDescription.Text = Shared.SharedResources.Resources.Strings.strCarParkingGroup + " " + frmGrid.FreeId;
                ((UserGroupCarParkingInfo)baseEntityInfo).iAccessAreaId = _accAreaInfo.ID;
                // Re-enabled because a form opened for an update had the number locked by the
                // constructor.
                numGroupID.Enabled = true;
            }
        }
        /// <summary>
        /// The number, description and current counter shown; the cap is taken by OkClick.
        /// </summary>
        protected override void ControlsToEntity()
        {
            baseEntityInfo.ID = (int)numGroupID.Value;
            baseEntityInfo.tDesc = txtDescription.Text;
            ((UserGroupCarParkingInfo)baseEntityInfo).iCarParkingCurrCount = (int)numGroupCurrCounter.Value;
            base.ControlsToEntity();
        }

        protected override void OkClick()
        {
            ((UserGroupCarParkingInfo)baseEntityInfo).iAccessAreaId = _accAreaInfo.ID;
            // Compared before the entity's cap and count are overwritten below. New groups always
            // send both.
            var bChanged = !isUpdateOperation || ((UserGroupCarParkingInfo)baseEntityInfo).iCarParkingMaxCount != (int)numGroupMaxCounter.Value;
            var bCountChanged = !isUpdateOperation || ((UserGroupCarParkingInfo)baseEntityInfo).iCarParkingCurrCount != (int)numGroupCurrCounter.Value;

            ControlsToEntity();
            Save();
            isValidated = true;
            if (bChanged)
            {
                ((UserGroupCarParkingInfo)baseEntityInfo).iCarParkingMaxCount = (int)numGroupMaxCounter.Value;
                // Example: a cap changed from 10 to 15 is sent here; if the count stayed the same,
                // no counter request follows.
                frmServerRequest.UserGroupCarParking_UpdateUserGroupCarParkingMaxCounter((UserGroupCarParkingInfo)baseEntityInfo);
            }
            // So is the current count (the base save writes neither).
            if (bCountChanged)
                frmServerRequest.UserGroupCarParking_UpdateUserGroupCarParkingCounter((UserGroupCarParkingInfo)baseEntityInfo);
        }
        #endregion

        #region Events Handlers

        private void btnReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Shared.SharedResources.Resources.Strings.strSureResetCounter, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                frmServerRequest.mProtocol_DoResetCounter(baseEntityInfo);
        }
        private void numGroupID_ValueChanged(object sender, EventArgs e)
        {
            if (!isUpdateOperation)
            {
                // While adding, the description follows the number, replacing any typed text. For
                // example, number 5 gives the group string followed by " 5".
                txtDescription.Text = Shared.SharedResources.Resources.Strings.strCarParkingGroup + " " + numGroupID.Value;
            }
        }

        #endregion

        private void DisableComponents()
        {
            // Locks the number and every button that saves, adds or resets; Cancel and the text
            // and counter fields stay usable.
            numGroupID.Enabled = false;
            btnOk.Enabled = false;
            btnReset.Enabled = false;
            btnNew.Enabled = false;
        }
        private int ValidID()
        {
            try
            {
                int validId = frmGrid.FreeId;
                // A free number of 0 or above the limit is refused. Example: with a limit of 20
                // and a free number of 21, the message shows 21 and 0 is returned.
                if (validId > _GroupLimit || validId == 0)
                {
                    MessageBox.Show(this, String.Format(Shared.SharedResources.Resources.Strings.strThe_Car_Parking_Area_may_include_only_Groups_Number_lower_than, (_GroupLimit + 1)));
                    DisableComponents();
                    return 0;
                }
                return validId;
            }
            catch (Exception ex)
            {
                DisableComponents();
                Shared.RILShared.RILCommonDebug.ErrorLog(ex);
                // Callers treat 0 as no usable number and leave the number field unchanged.
                return 0;
            }
        }
    }
}
