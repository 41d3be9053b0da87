/*
 * Edits the car parking settings of an access area. When adding, the operator picks one of the
 * areas the server lists as available. When updating, the single area is reloaded by its ID. Two
 * radio buttons choose whether parking is counted for the whole area, with a maximum of at least
 * 1, or per user group, where the maximum is held at 0 and a note is shown. OkClick compares these
 * choices with the stored area and, when the mode or maximum changed, resets or rewrites the
 * server counters before handing over to the base save.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Client;

namespace Brarenix.Musketeer.Client
{
    public partial class frmCarParking : frmBaseForm
    {
        /// <summary>
        /// Areas behind the combo: every available area when adding, or only the edited area when
        /// updating. OkClick indexes it with the combo's SelectedIndex.
        /// </summary>
        private AccAreaInfo[] _accAreaInfos;

        private GroupBox grpUserPhoto;
        private RadioButton rdbUserGroups;
        private RadioButton rdbAccessArea;
        private ComboBox cmbAccessArea;
        private Label lblAccessArea;
        private TextBox txtDescription;
        private Label lblDescription;

        public frmCarParking(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();

            // Only a new entry may pick an area; OnShown reads this Enabled flag to tell adding
            // from updating.
            cmbAccessArea.Enabled = !isUpdateOperation;
            if (Program.curOperator.Config != eOperatorAuthorized.EditModify)
            {
                btnOk.Enabled = false;
                btnNew.Enabled = false;
            }
            // ShowCheckOptions later overwrites this, tying reset to area mode.
            btnReset.Enabled = isUpdateOperation;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            try
            {
                if (cmbAccessArea.Enabled)
                {
                    FullAccessAreas();
                }
                else
                {
                    _accAreaInfos = new AccAreaInfo[1];
                    _accAreaInfos[0] = frmServerRequest.AccessArea_GetAccessAreaByID(baseEntityInfo.ID);
                    // Minimum must drop to 0 before the value is assigned, because group mode
                    // stores a maximum of 0 and NumericUpDown rejects a value below its Minimum.
                    if (_accAreaInfos[0].bCarParkingByGroup)
                        numAreaMaxCounter.Minimum = 0;
                    numAreaMaxCounter.Value = _accAreaInfos[0].iCarParkingMaxCounter;

                    // A one-item list, so the shared SelectedIndex = 0 below works in both
                    // branches.
                    MainGuiHelper.CompositeStringsToCombo(cmbAccessArea, MainHelper.BindToEntity(_accAreaInfos.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID"));
                }
                // The first area is shown, and a new car parking takes its default description from it.
                cmbAccessArea.SelectedIndex = 0;

                MainGuiHelper.RadioButtonCheck(((AccAreaInfo)baseEntityInfo).bCarParkingByGroup, new[] { rdbUserGroups, rdbAccessArea });
                if (string.IsNullOrEmpty(((AccAreaInfo)baseEntityInfo).tDescCarParking))
                    txtDescription.Text = Shared.SharedResources.Resources.Strings.strCarParking + " " + ((CompositeString)cmbAccessArea.SelectedItem).Index;
            }
            catch (Exception ex)
            {
                // Failures are only logged, including an empty area list that makes SelectedIndex
                // = 0 throw, and the form stays open as far as it was filled.
                Shared.RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void EntityToControls()
        {
            base.EntityToControls();
            // The parking description is kept apart from the area's own tDesc, which the combo
            // shows.
            txtDescription.Text = ((AccAreaInfo)baseEntityInfo).tDescCarParking;
        }

        protected override void ControlsToEntity()
        {
            ((AccAreaInfo)baseEntityInfo).tDescCarParking = txtDescription.Text;
            base.ControlsToEntity();
        }

        protected override void OkClick()
        {
            try
            {
                // Every save leaves the area unlocked and under automatic control.
                baseEntityInfo.wStatus = (byte)eLocalAuthorized.Unlocked;
                baseEntityInfo.wStatusManual = (byte)eManualAuthorized.Automatic;

                // ID 0 marks a new entry. The placeholder entity is swapped for the area picked in
                // the combo, so the status is set again on that object.
                if (baseEntityInfo.ID == 0)
                {
                    baseEntityInfo = _accAreaInfos[cmbAccessArea.SelectedIndex];
                    baseEntityInfo.wStatus = (byte)eLocalAuthorized.Unlocked;
                    baseEntityInfo.wStatusManual = (byte)eManualAuthorized.Automatic;
                    ((AccAreaInfo)baseEntityInfo).iCarParkingMaxCounter = (int)numAreaMaxCounter.Value;
                    ((AccAreaInfo)baseEntityInfo).bCarParkingByGroup = rdbUserGroups.Checked;
                }
                else
                {
                    // Switching from area mode to group mode first asks the server to reset the
                    // counter.
                    if (((AccAreaInfo)baseEntityInfo).bCarParkingByGroup != rdbUserGroups.Checked && rdbUserGroups.Checked)
                        frmServerRequest.mProtocol_DoResetCounter(baseEntityInfo);

                    // && binds tighter than ||, so this writes when the maximum changed in area
                    // mode, or whenever the mode changed. Example: area mode with maximum 50
                    // switched to groups gives maximum 0 (set by the radio handler), by-group
                    // true, and a current counter forced to 0.
                    if (((AccAreaInfo)baseEntityInfo).iCarParkingMaxCounter != (int)numAreaMaxCounter.Value && rdbAccessArea.Checked
                        || ((AccAreaInfo)baseEntityInfo).bCarParkingByGroup != rdbUserGroups.Checked)
                    {
                        ((AccAreaInfo)baseEntityInfo).iCarParkingMaxCounter = (int)numAreaMaxCounter.Value;
                        ((AccAreaInfo)baseEntityInfo).bCarParkingByGroup = rdbUserGroups.Checked;
                        frmServerRequest.AccessArea_UpdateAccessAreaMaxCounter((AccAreaInfo)baseEntityInfo);
                        if (rdbUserGroups.Checked)
                        {
                            ((AccAreaInfo)baseEntityInfo).iCarParkingCurrCounter = 0;
                            frmServerRequest.AccessArea_UpdateAccessAreaCounter((AccAreaInfo)baseEntityInfo);
                        }
                    }
                }
                // Runs after the counter requests; if one of them throws, this is skipped and the
                // error only logged.
                base.OkClick();
            }
            catch (Exception ex)
            {
                Shared.RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        private void ShowCheckOptions()
        {
            lblAreaMaxCounter.Enabled = rdbAccessArea.Checked;
            numAreaMaxCounter.Enabled = rdbAccessArea.Checked;
            // Coming back from group mode the value is 0, so it is raised to 1 and the floor of 1
            // restored.
            if (numAreaMaxCounter.Enabled && numAreaMaxCounter.Value == 0)
            {
                numAreaMaxCounter.Value = 1;
                numAreaMaxCounter.Minimum = 1;
            }
            btnReset.Enabled = rdbAccessArea.Checked;
        }

        private void FullAccessAreas()
        {
            _accAreaInfos = frmServerRequest.AccessArea_GetAvailableAccessAreasForCarParking();
            MainGuiHelper.CompositeStringsToCombo(cmbAccessArea, MainHelper.BindToEntity(_accAreaInfos.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID"));
        }

        private void rdbAccessArea_CheckedChanged(object sender, EventArgs e)
        {
            ShowCheckOptions();
        }

        private void rdbUserGroups_CheckedChanged(object sender, EventArgs e)
        {
            ShowCheckOptions();
            if (rdbUserGroups.Checked)
            {
                // Minimum first: a value of 0 is accepted only once the floor is 0.
                numAreaMaxCounter.Minimum = 0;
                numAreaMaxCounter.Value = 0;
            }
            lblNote.Visible = rdbUserGroups.Checked;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // The reset request goes out only after a Yes.
            if (MessageBox.Show(Shared.SharedResources.Resources.Strings.strSureResetCounter, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                frmServerRequest.mProtocol_DoResetCounter(baseEntityInfo);
        }
    }
}
