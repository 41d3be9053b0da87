/*
 * Lets an operator hand-set the current and maximum car-parking counters of an access area, or of
 * the user groups inside an area that counts parking by group. OnShown loads the areas into
 * cmbArea. Picking an area enables either the area checkboxes or the group panel, and for
 * group-counted areas it fetches that area's groups into cmbCarParkingGroups. Each checkbox
 * enables its numeric box. OkClick sends every checked value to the server and stores one
 * manual-operation message per change. SetAccessArea and SetUserGroupCarParking push fresh records
 * into the cached arrays from outside.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
#pragma warning disable 1591

// ReSharper disable once InconsistentNaming
    public class frmCarParkCount : frmBaseForm
    {
        /// <summary>
        /// Groups of the currently selected area, read by cmbCarParkingGroups.SelectedIndex, so
        /// their order must match the combo's items. It is null until a group-counted area is
        /// chosen, and it keeps the last fetched array when a non-group area is picked.
        /// </summary>
        private UserGroupCarParkingInfo[] _userGroupCarParkingInfo;
        /// <summary>
        /// Car-parking areas loaded in OnShown and read by cmbArea.SelectedIndex. Entries are
        /// updated in place by OkClick and replaced by SetAccessArea.
        /// </summary>
        private AccAreaInfo[] _accAreaInfos;
        private GroupBox grpCarParkingGroup;
        public ComboBox cmbCarParkingGroups;
        private GroupBox grGroup_current;
        public NumericUpDown numGroupCurrCounter;
        private CheckBox chkGroup_current;
        private GroupBox grGroup_maximum;
        public NumericUpDown numGroupMaxCounter;
        private CheckBox chkGroup_maximum;
        private GroupBox grpCarParking;
        private GroupBox grArea_current;
        public NumericUpDown numAreaCurrCounter;
        private CheckBox chkArea_current;
        public ComboBox cmbArea;
        private GroupBox grArea_maximum;
        public NumericUpDown numAreaMaxCounter;
        private CheckBox chkArea_maximum;
        private System.ComponentModel.IContainer components = null;

        public frmCarParkCount()
        {
            // Only btnOk is locked for other operators; they can still browse areas and see the
            // counters.
            InitializeComponent();

            // if user isn't a veritrax operator lock controls for editing
            if (Program.curOperator.Events != eOperatorAuthorized.Veritrax)
                btnOk.Enabled = false;
        }

        protected override void OnShown(EventArgs e)
        {
            // Loading runs after the form is shown. If it fails, the error is only logged, cmbArea
            // stays empty and _accAreaInfos may remain null.
            base.OnShown(e);

            try
            {
                _accAreaInfos = frmServerRequest.AccessArea_GetCarParkingAccessAreas();
                var bindedEntities = MainHelper.BindToEntity(_accAreaInfos.Cast<BaseEntityInfo>().ToArray(), "tDescCarParking", "ID");
                MainGuiHelper.CompositeStringsToCombo(cmbArea, bindedEntities);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        /// <summary>
        /// Runs four independent blocks in a fixed order: area current, area maximum, group
        /// maximum, group current. Each block updates the cached entry, sends it to the server and
        /// builds a message. The previous block's message is inserted before a new one is built,
        /// and the last is inserted at the end, so each checked change yields one message. For
        /// example, with area current and group maximum checked, the area message is inserted
        /// inside the group block and the group message at the end.
        /// </summary>
        protected override void OkClick()
        {
            try
            {
                // Holds the message built by the last executed block that has not yet been
                // inserted.
                MessageInfo messagInfo = null;
                //area current counter
                if (chkArea_current.Checked)
                {
                    // A SelectedIndex of -1 throws here. The catch below logs it and the dialog
                    // stays open.
                    _accAreaInfos[cmbArea.SelectedIndex].iCarParkingCurrCounter = (int)numAreaCurrCounter.Value;
                    frmServerRequest.AccessArea_UpdateAccessAreaCounter(_accAreaInfos[cmbArea.SelectedIndex]);
                    // Strings.strManualOperation and its GetEngByName lookup form the first pair.
                    // The group box caption and the area's tDescCarParking are each passed twice,
                    // followed by the privilege, operator and computer name.
                    messagInfo = new MessageInfo(Resources.Strings.strManualOperation, Resources.Strings.GetEngByName("strManualOperation"),
                                                 grArea_current.Text, grArea_current.Text,
                                                 _accAreaInfos[cmbArea.SelectedIndex].tDescCarParking, _accAreaInfos[cmbArea.SelectedIndex].tDescCarParking,
                                                 (int)UsersPrivs.Manual_Operation, Program.curOperator.tDesc, Program.curOperator.ID, Program._computerName);

                }
                //area maximum conter
                if (chkArea_maximum.Checked)
                {
                    if (null != messagInfo) frmServerRequest.Message_InsertMessage(messagInfo);
                    _accAreaInfos[cmbArea.SelectedIndex].iCarParkingMaxCounter = (int)numAreaMaxCounter.Value;
                    frmServerRequest.AccessArea_UpdateAccessAreaMaxCounter(_accAreaInfos[cmbArea.SelectedIndex]);
                    messagInfo = new MessageInfo(Resources.Strings.strManualOperation, Resources.Strings.GetEngByName("strManualOperation"),
                                            grArea_maximum.Text, grArea_maximum.Text,
                                            _accAreaInfos[cmbArea.SelectedIndex].tDescCarParking, _accAreaInfos[cmbArea.SelectedIndex].tDescCarParking,
                                            (int)UsersPrivs.Manual_Operation, Program.curOperator.tDesc, Program.curOperator.ID, Program._computerName);
                }
                //group maximum count
                if (chkGroup_maximum.Checked)
                {
                    if (null != messagInfo) frmServerRequest.Message_InsertMessage(messagInfo);
                    // Group checkboxes sit inside grpCarParkingGroup, which is enabled only for
                    // group-counted areas. ClearGroup unchecks them whenever the area or group
                    // changes.
                    _userGroupCarParkingInfo[cmbCarParkingGroups.SelectedIndex].iCarParkingMaxCount = (int)numGroupMaxCounter.Value;
                    frmServerRequest.UserGroupCarParking_UpdateUserGroupCarParkingMaxCounter(_userGroupCarParkingInfo[cmbCarParkingGroups.SelectedIndex]);
                    messagInfo = new MessageInfo(Resources.Strings.strManualOperation, Resources.Strings.GetEngByName("strManualOperation"),
                                          grGroup_maximum.Text, grGroup_maximum.Text,
                                          _userGroupCarParkingInfo[cmbCarParkingGroups.SelectedIndex].tDesc, _userGroupCarParkingInfo[cmbCarParkingGroups.SelectedIndex].tDesc,
                                          (int)UsersPrivs.Manual_Operation, Program.curOperator.tDesc, Program.curOperator.ID, Program._computerName);
                }
                //group current count
                if (chkGroup_current.Checked)
                {
                    if (null != messagInfo) frmServerRequest.Message_InsertMessage(messagInfo);
                    _userGroupCarParkingInfo[cmbCarParkingGroups.SelectedIndex].iCarParkingCurrCount = (int)numGroupCurrCounter.Value;
                    frmServerRequest.UserGroupCarParking_UpdateUserGroupCarParkingCounter(_userGroupCarParkingInfo[cmbCarParkingGroups.SelectedIndex]);
                    messagInfo = new MessageInfo(Resources.Strings.strManualOperation, Resources.Strings.GetEngByName("strManualOperation"),
                                         grGroup_current.Text, grGroup_current.Text,
                                         _userGroupCarParkingInfo[cmbCarParkingGroups.SelectedIndex].tDesc, _userGroupCarParkingInfo[cmbCarParkingGroups.SelectedIndex].tDesc,
                                         (int)UsersPrivs.Manual_Operation, Program.curOperator.tDesc, Program.curOperator.ID, Program._computerName);
                }
                //insert message to db
                if (null != messagInfo)
                {
                    frmServerRequest.Message_InsertMessage(messagInfo);
                }
                // Reached only if every update and insert succeeded. After an exception the
                // updates already sent stay applied, but the form remains open.
                Close();

            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

        }

        /// <summary>
        /// The order matters. Unchecking chkArea_maximum fires its handler, which lowers
        /// numAreaMaxCounter.Minimum from 1 back to 0, so the later Value = 0 stays in range.
        /// </summary>
        private void ClearArea()
        {
            chkArea_maximum.Checked = false;
            chkArea_current.Checked = false;
            numAreaMaxCounter.Enabled = false;
            numAreaCurrCounter.Enabled = false;
            numAreaMaxCounter.Value = 0;
            numAreaCurrCounter.Value = 0;

        }

        /// <summary>
        /// Resets the group editors the same way as ClearArea. The group maximum has no raised
        /// minimum, so no ordering is needed.
        /// </summary>
        private void ClearGroup()
        {
            chkGroup_maximum.Checked = false;
            chkGroup_current.Checked = false;
            numGroupMaxCounter.Enabled = false;
            numGroupCurrCounter.Enabled = false;
            numGroupMaxCounter.Value = 0;
            numGroupCurrCounter.Value = 0;

        }

        /// <summary>
        /// Finds the cached area with the same ID and replaces it. The numeric boxes are refreshed
        /// only when that area is the selected one, and checkbox states are left as they are. Each
        /// Value setter needs the number to lie within the box's Minimum and Maximum (0 or 1 up to
        /// 2000000000).
        /// </summary>
        public void SetAccessArea(AccAreaInfo accArea)
        {
            for (var i = 0; i < _accAreaInfos.Length; i++)
            {
                //found the area, update the car parking values
                if (_accAreaInfos[i].ID == accArea.ID)
                {
                    _accAreaInfos[i] = accArea;

                    if (cmbArea.SelectedIndex == i)
                    {
                        numAreaCurrCounter.Value = accArea.iCarParkingCurrCounter;
                        numAreaMaxCounter.Value = accArea.iCarParkingMaxCounter;

                    }
                }
            }

        }
        /// <summary>
        /// Returns the cached entry for the selected group, or null when the group list is empty.
        /// </summary>
        public UserGroupCarParkingInfo GetUserGroupCarParking()
        {
            return cmbCarParkingGroups.Items.Count == 0 ? null : _userGroupCarParkingInfo[cmbCarParkingGroups.SelectedIndex];
        }

        /// <summary>
        /// Works like SetAccessArea, but for the group array and the group boxes, matching on ID.
        /// </summary>
        public void SetUserGroupCarParking(UserGroupCarParkingInfo userGroupCarParking)
        {
            for (var i = 0; i < _userGroupCarParkingInfo.Length; i++)
            {
                //fount the user group, update the count values.
                if (_userGroupCarParkingInfo[i].ID == userGroupCarParking.ID)
                {
                    _userGroupCarParkingInfo[i] = userGroupCarParking;

                    if (cmbCarParkingGroups.SelectedIndex == i)
                    {
                        numGroupCurrCounter.Value = userGroupCarParking.iCarParkingCurrCount;
                        numGroupMaxCounter.Value = userGroupCarParking.iCarParkingMaxCount;

                    }
                }
            }


        }

        private void chkArea_maximum_CheckedChanged(object sender, EventArgs e)
        {
            numAreaMaxCounter.Enabled = chkArea_maximum.Checked;
            // While the area maximum is editable, its floor is 1, so it cannot be saved as 0.
            // NumericUpDown lifts a lower Value to the new Minimum, so 0 becomes 1 on checking.
            // Unchecking restores the floor of 0.
            numAreaMaxCounter.Minimum = (numAreaMaxCounter.Enabled ? 1 : 0);
        }

        private void chkGroup_maximum_CheckedChanged(object sender, EventArgs e)
        {
            numGroupMaxCounter.Enabled = chkGroup_maximum.Checked;
        }

        private void chkArea_current_CheckedChanged(object sender, EventArgs e)
        {
            numAreaCurrCounter.Enabled = chkArea_current.Checked;
        }

        private void chkGroup_current_CheckedChanged(object sender, EventArgs e)
        {
            numGroupCurrCounter.Enabled = chkGroup_current.Checked;
        }

        private void cmbArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A SelectedIndex of -1 throws here, and the error is logged by the catch below.
                var accareaInfo = _accAreaInfos[cmbArea.SelectedIndex];

                // The by-group flag decides which side is editable. Group-counted areas enable the
                // group panel and disable both area checkboxes, and other areas do the reverse.
                grpCarParkingGroup.Enabled = accareaInfo.bCarParkingByGroup;
                chkArea_current.Enabled = !accareaInfo.bCarParkingByGroup;
                chkArea_maximum.Enabled = !accareaInfo.bCarParkingByGroup;

                cmbCarParkingGroups.Items.Clear();
                // Clearing comes before loading the new values, so the zeroing does not overwrite
                // them. Pending checks from the previous area are dropped, so they cannot be
                // applied to the new area.
                ClearArea();
                ClearGroup();


                //set area car parking values
                numAreaMaxCounter.Value = accareaInfo.iCarParkingMaxCounter;
                numAreaCurrCounter.Value = accareaInfo.iCarParkingCurrCounter;

                //based on the selected area, retreve the access groups
                if (accareaInfo.bCarParkingByGroup)
                {
                    // Fetched per area each time one is selected. The array replaces the previous
                    // area's groups before the combo is refilled.
                    _userGroupCarParkingInfo = frmServerRequest.UserGroupCarParking_GetUserGroupCarParkingByAccAreaId(accareaInfo.ID);
                    var bindedEntities = MainHelper.BindToEntity(_userGroupCarParkingInfo.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID");
                    MainGuiHelper.CompositeStringsToCombo(cmbCarParkingGroups, bindedEntities);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void cmbCarParkingGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unchecks and zeroes the group editors on every group change, so an edit made for one
            // group is not sent for another.
            ClearGroup();
            //update group counters
            if (cmbCarParkingGroups.Items.Count > 0 && cmbCarParkingGroups.SelectedIndex >= 0)
            {
                numGroupMaxCounter.Value = _userGroupCarParkingInfo[cmbCarParkingGroups.SelectedIndex].iCarParkingMaxCount;
                numGroupCurrCounter.Value = _userGroupCarParkingInfo[cmbCarParkingGroups.SelectedIndex].iCarParkingCurrCount;
            }
        }



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal, not during
            // finalization. The base call then disposes the form and its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCarParkCount));
            this.grpCarParkingGroup = new System.Windows.Forms.GroupBox();
            this.cmbCarParkingGroups = new System.Windows.Forms.ComboBox();
            this.grGroup_current = new System.Windows.Forms.GroupBox();
            this.numGroupCurrCounter = new System.Windows.Forms.NumericUpDown();
            this.chkGroup_current = new System.Windows.Forms.CheckBox();
            this.grGroup_maximum = new System.Windows.Forms.GroupBox();
            this.numGroupMaxCounter = new System.Windows.Forms.NumericUpDown();
            this.chkGroup_maximum = new System.Windows.Forms.CheckBox();
            this.grpCarParking = new System.Windows.Forms.GroupBox();
            this.grArea_current = new System.Windows.Forms.GroupBox();
            this.numAreaCurrCounter = new System.Windows.Forms.NumericUpDown();
            this.chkArea_current = new System.Windows.Forms.CheckBox();
            this.cmbArea = new System.Windows.Forms.ComboBox();
            this.grArea_maximum = new System.Windows.Forms.GroupBox();
            this.numAreaMaxCounter = new System.Windows.Forms.NumericUpDown();
            this.chkArea_maximum = new System.Windows.Forms.CheckBox();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.grpCarParkingGroup.SuspendLayout();
            this.grGroup_current.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupCurrCounter)).BeginInit();
            this.grGroup_maximum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupMaxCounter)).BeginInit();
            this.grpCarParking.SuspendLayout();
            this.grArea_current.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAreaCurrCounter)).BeginInit();
            this.grArea_maximum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAreaMaxCounter)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grpCarParkingGroup);
            this.pnlMain.Controls.Add(this.grpCarParking);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            // 
            // grpCarParkingGroup
            // 
            this.grpCarParkingGroup.Controls.Add(this.cmbCarParkingGroups);
            this.grpCarParkingGroup.Controls.Add(this.grGroup_current);
            this.grpCarParkingGroup.Controls.Add(this.grGroup_maximum);
            resources.ApplyResources(this.grpCarParkingGroup, "grpCarParkingGroup");
            this.grpCarParkingGroup.Name = "grpCarParkingGroup";
            this.grpCarParkingGroup.TabStop = false;
            // 
            // cmbCarParkingGroups
            // 
            this.cmbCarParkingGroups.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCarParkingGroups.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbCarParkingGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCarParkingGroups, "cmbCarParkingGroups");
            this.cmbCarParkingGroups.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCarParkingGroups.Name = "cmbCarParkingGroups";
            this.cmbCarParkingGroups.SelectedIndexChanged += new System.EventHandler(this.cmbCarParkingGroups_SelectedIndexChanged);
            // 
            // grGroup_current
            // 
            this.grGroup_current.Controls.Add(this.numGroupCurrCounter);
            this.grGroup_current.Controls.Add(this.chkGroup_current);
            resources.ApplyResources(this.grGroup_current, "grGroup_current");
            this.grGroup_current.Name = "grGroup_current";
            this.grGroup_current.TabStop = false;
            // 
            // numGroupCurrCounter
            // 
            resources.ApplyResources(this.numGroupCurrCounter, "numGroupCurrCounter");
            this.numGroupCurrCounter.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.numGroupCurrCounter.Name = "numGroupCurrCounter";
            // 
            // chkGroup_current
            // 
            resources.ApplyResources(this.chkGroup_current, "chkGroup_current");
            this.chkGroup_current.Name = "chkGroup_current";
            this.chkGroup_current.UseVisualStyleBackColor = true;
            this.chkGroup_current.CheckedChanged += new System.EventHandler(this.chkGroup_current_CheckedChanged);
            // 
            // grGroup_maximum
            // 
            this.grGroup_maximum.Controls.Add(this.numGroupMaxCounter);
            this.grGroup_maximum.Controls.Add(this.chkGroup_maximum);
            resources.ApplyResources(this.grGroup_maximum, "grGroup_maximum");
            this.grGroup_maximum.Name = "grGroup_maximum";
            this.grGroup_maximum.TabStop = false;
            // 
            // numGroupMaxCounter
            // 
            resources.ApplyResources(this.numGroupMaxCounter, "numGroupMaxCounter");
            this.numGroupMaxCounter.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.numGroupMaxCounter.Name = "numGroupMaxCounter";
            // 
            // chkGroup_maximum
            // 
            resources.ApplyResources(this.chkGroup_maximum, "chkGroup_maximum");
            this.chkGroup_maximum.Name = "chkGroup_maximum";
            this.chkGroup_maximum.UseVisualStyleBackColor = true;
            this.chkGroup_maximum.CheckedChanged += new System.EventHandler(this.chkGroup_maximum_CheckedChanged);
            // 
            // grpCarParking
            // 
            this.grpCarParking.Controls.Add(this.grArea_current);
            this.grpCarParking.Controls.Add(this.cmbArea);
            this.grpCarParking.Controls.Add(this.grArea_maximum);
            resources.ApplyResources(this.grpCarParking, "grpCarParking");
            this.grpCarParking.Name = "grpCarParking";
            this.grpCarParking.TabStop = false;
            // 
            // grArea_current
            // 
            this.grArea_current.Controls.Add(this.numAreaCurrCounter);
            this.grArea_current.Controls.Add(this.chkArea_current);
            resources.ApplyResources(this.grArea_current, "grArea_current");
            this.grArea_current.Name = "grArea_current";
            this.grArea_current.TabStop = false;
            // 
            // numAreaCurrCounter
            // 
            resources.ApplyResources(this.numAreaCurrCounter, "numAreaCurrCounter");
            this.numAreaCurrCounter.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.numAreaCurrCounter.Name = "numAreaCurrCounter";
            // 
            // chkArea_current
            // 
            resources.ApplyResources(this.chkArea_current, "chkArea_current");
            this.chkArea_current.Name = "chkArea_current";
            this.chkArea_current.UseVisualStyleBackColor = true;
            this.chkArea_current.CheckedChanged += new System.EventHandler(this.chkArea_current_CheckedChanged);
            // 
            // cmbArea
            // 
            this.cmbArea.BackColor = System.Drawing.SystemColors.Window;
            this.cmbArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbArea, "cmbArea");
            this.cmbArea.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbArea.Name = "cmbArea";
            this.cmbArea.SelectedIndexChanged += new System.EventHandler(this.cmbArea_SelectedIndexChanged);
            // 
            // grArea_maximum
            // 
            this.grArea_maximum.Controls.Add(this.numAreaMaxCounter);
            this.grArea_maximum.Controls.Add(this.chkArea_maximum);
            resources.ApplyResources(this.grArea_maximum, "grArea_maximum");
            this.grArea_maximum.Name = "grArea_maximum";
            this.grArea_maximum.TabStop = false;
            // 
            // numAreaMaxCounter
            // 
            resources.ApplyResources(this.numAreaMaxCounter, "numAreaMaxCounter");
            this.numAreaMaxCounter.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.numAreaMaxCounter.Name = "numAreaMaxCounter";
            // 
            // chkArea_maximum
            // 
            resources.ApplyResources(this.chkArea_maximum, "chkArea_maximum");
            this.chkArea_maximum.Name = "chkArea_maximum";
            this.chkArea_maximum.UseVisualStyleBackColor = true;
            this.chkArea_maximum.CheckedChanged += new System.EventHandler(this.chkArea_maximum_CheckedChanged);
            // 
            // frmCarParkCount
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCarParkCount";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.grpCarParkingGroup.ResumeLayout(false);
            this.grGroup_current.ResumeLayout(false);
            this.grGroup_current.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupCurrCounter)).EndInit();
            this.grGroup_maximum.ResumeLayout(false);
            this.grGroup_maximum.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupMaxCounter)).EndInit();
            this.grpCarParking.ResumeLayout(false);
            this.grArea_current.ResumeLayout(false);
            this.grArea_current.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAreaCurrCounter)).EndInit();
            this.grArea_maximum.ResumeLayout(false);
            this.grArea_maximum.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAreaMaxCounter)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
#pragma warning restore 1591
}
