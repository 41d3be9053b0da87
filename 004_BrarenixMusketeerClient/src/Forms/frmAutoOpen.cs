/*
 * Edits one auto-open entry made of an output group, a timezone, a minutes-and-seconds time and a
 * set of readers. The constructor fills both combos and the reader selection list from cached
 * protocol arrays. When a cached array holds none of the wanted type, it queries the server
 * directly instead. It then either shows the given entry or sets defaults for a new one. OkClick
 * checks the choices, stores a new AutoOpenInfo in baseEntityInfo and closes with OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client.Forms
{
    public sealed class frmAutoOpen : frmBaseForm
    {
        #region Members

        private Label lblTimezone;
        private ComboBox cmbOutputGroup;
        private Label lblOutputGroup;
        private SelectionList dslReaders;
        private Label lblReaders;
        private DateTimePicker dtpTime;
        private Label lblTime;
        private ComboBox cmbTimezone;
        private System.ComponentModel.IContainer components = null;

        #endregion Members

        #region CTOR
        public frmAutoOpen(AutoOpenInfo info) : base(info)
        {
            InitializeComponent();

            // Each slot of the returned array is filtered by type below; slots 2, 4 and 7 supply
            // output groups, timezones and readers.
            BaseEntityInfo[][] lstProtocol_GetArrays = frmServerRequest.mProtocol_GetArrays
                (ProtocolOwnerIndex.SendRecievedbyServerClient, false);

            GroupInfo[] outputGroups = lstProtocol_GetArrays[2].OfType<GroupInfo>().ToArray();

            // An empty cache slot triggers a server request; the same fallback is repeated for
            // timezones and readers.
            if (outputGroups.Length == 0)
            {
                outputGroups = frmServerRequest.OutputGroup_GetOutputGroup();
            }

            // Entities become composite strings of description and ID, so a combo selection maps
            // back to an ID through CompositeString.Index, both here and in OkClick.
            var outputGId = MainHelper.BindToEntity(outputGroups.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID");

            MainGuiHelper.CompositeStringsToCombo(cmbOutputGroup, outputGId);

            TimezoneInfo[] timezones = lstProtocol_GetArrays[4].OfType<TimezoneInfo>().ToArray();

            if (timezones.Length == 0)
            {
                timezones = frmServerRequest.TimeZone_GetTimezones();
            }

            var timezoneIds = MainHelper.BindToEntity(timezones.Cast<BaseEntityInfo>().ToArray(), "tDesc", "ID");

            MainGuiHelper.CompositeStringsToCombo(cmbTimezone, timezoneIds);

            ReaderInfo[] readers = lstProtocol_GetArrays[7].OfType<ReaderInfo>().ToArray();

            if (readers.Length == 0)
            {
                readers = frmServerRequest.Readers_GetReaders();
            }

            // A null info means a new entry: defaults are set and every reader starts in the
            // available list.
            if (info != null)
            {
                cmbOutputGroup.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbOutputGroup, info.OutputGroupID);
                cmbTimezone.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbTimezone, info.TimezoneID);
                dtpTime.Value = info.dtTimer;

                // Readers whose ID appears in info.Readers go to the selected list, and the rest,
                // compared with BaseEntityComparer, go to the available list; an ID in
                // info.Readers with no matching reader is not shown.
                BaseEntityInfo[] used = readers.Where(r => info.Readers.Contains(r.ID)).ToArray();
                dslReaders.FillAvailableList(readers.Except(used, new BaseEntityComparer()).Cast<object>().ToArray());
                dslReaders.FillSelectedList(used.Cast<object>().ToArray());
            }
            else
            {
                // A new entry starts at DEFAULT_DATE plus 4 seconds, and the timezone combo
                // preselects the item whose composite index is 2.
                dtpTime.Value = BaseEntityInfo.DEFAULT_DATE.AddSeconds(4);
                dslReaders.FillAvailableList(readers.Cast<object>().ToArray());
                cmbTimezone.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbTimezone, 2);
            }
        }
        #endregion

        #region Events Handling
        protected override void OkClick()
        {
            try
            {
                // A missing combo selection, or a time of day of exactly zero seconds (00:00 in
                // the mm:ss picker), shows a message and keeps the dialog open.
                if ((cmbOutputGroup.SelectedIndex == -1) || (cmbTimezone.SelectedIndex == -1) ||
                    (dtpTime.Value.TimeOfDay.TotalSeconds == 0))
                {
                    MessageBox.Show(Strings.strWrongConfiguration);
                    return;
                }

                // With no readers selected, the result is a default AutoOpenInfo, so the chosen
                // group, timezone and time are not kept.
                if (dslReaders.lstSelected.Items.Count == 0)
                {
                    baseEntityInfo = new AutoOpenInfo();
                }
                else
                {
                    baseEntityInfo = new AutoOpenInfo
                    {
                        dtTimer = dtpTime.Value,
                        OutputGroupID = ((CompositeString)cmbOutputGroup.SelectedItem).Index,
                        TimezoneID = ((CompositeString)cmbTimezone.SelectedItem).Index,
                        Readers = dslReaders.lstSelected.Items.Cast<BaseEntityInfo>().Select(info => info.ID).ToArray()
                    };
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // An exception raised before DialogResult is set is only logged, and the dialog
                // stays open.
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion

        #region Dispose Region

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Places the fields on the inherited pnlMain; the time picker uses the custom mm:ss format
        /// with up-down spinning, and Enter and Escape map to btnOk and btnCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblOutputGroup = new System.Windows.Forms.Label();
            this.cmbOutputGroup = new System.Windows.Forms.ComboBox();
            this.lblTimezone = new System.Windows.Forms.Label();
            this.cmbTimezone = new System.Windows.Forms.ComboBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.lblReaders = new System.Windows.Forms.Label();
            this.dslReaders = new Brarenix.Musketeer.Client.SelectionList();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.dslReaders);
            this.pnlMain.Controls.Add(this.lblReaders);
            this.pnlMain.Controls.Add(this.dtpTime);
            this.pnlMain.Controls.Add(this.lblTime);
            this.pnlMain.Controls.Add(this.cmbTimezone);
            this.pnlMain.Controls.Add(this.lblTimezone);
            this.pnlMain.Controls.Add(this.cmbOutputGroup);
            this.pnlMain.Controls.Add(this.lblOutputGroup);
            this.pnlMain.Location = new System.Drawing.Point(1, 3);
            this.pnlMain.Size = new System.Drawing.Size(432, 280);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(1, 289);
            this.pnlButtons.Size = new System.Drawing.Size(432, 33);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(345, 3);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(264, 3);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(18, 3);
            this.btnNew.Visible = false;
            // 
            // lblOutputGroup
            // 
            this.lblOutputGroup.AutoSize = true;
            this.lblOutputGroup.Location = new System.Drawing.Point(12, 10);
            this.lblOutputGroup.Name = "lblOutputGroup";
            this.lblOutputGroup.Size = new System.Drawing.Size(74, 13);
            this.lblOutputGroup.TabIndex = 0;
            this.lblOutputGroup.Text = "Output  Group";
            // 
            // cmbOutputGroup
            // 
            this.cmbOutputGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutputGroup.FormattingEnabled = true;
            this.cmbOutputGroup.Location = new System.Drawing.Point(12, 27);
            this.cmbOutputGroup.Name = "cmbOutputGroup";
            this.cmbOutputGroup.Size = new System.Drawing.Size(200, 21);
            this.cmbOutputGroup.TabIndex = 1;
            // 
            // lblTimezone
            // 
            this.lblTimezone.AutoSize = true;
            this.lblTimezone.Location = new System.Drawing.Point(217, 10);
            this.lblTimezone.Name = "lblTimezone";
            this.lblTimezone.Size = new System.Drawing.Size(58, 13);
            this.lblTimezone.TabIndex = 2;
            this.lblTimezone.Text = "Time Zone";
            // 
            // cmbTimezone
            // 
            this.cmbTimezone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimezone.FormattingEnabled = true;
            this.cmbTimezone.Location = new System.Drawing.Point(220, 27);
            this.cmbTimezone.Name = "cmbTimezone";
            this.cmbTimezone.Size = new System.Drawing.Size(200, 21);
            this.cmbTimezone.TabIndex = 3;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(15, 55);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(30, 13);
            this.lblTime.TabIndex = 4;
            this.lblTime.Text = "Time";
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "mm:ss";
            this.dtpTime.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(12, 72);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(200, 20);
            this.dtpTime.TabIndex = 5;
            // 
            // lblReaders
            // 
            this.lblReaders.AutoSize = true;
            this.lblReaders.Location = new System.Drawing.Point(12, 99);
            this.lblReaders.Name = "lblReaders";
            this.lblReaders.Size = new System.Drawing.Size(47, 13);
            this.lblReaders.TabIndex = 6;
            this.lblReaders.Text = "Readers";
            // 
            // dslReaders
            // 
            this.dslReaders.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dslReaders.AvailableLabelText = " ";
            this.dslReaders.DisplayMember = "tDesc";
            this.dslReaders.Location = new System.Drawing.Point(11, 115);
            this.dslReaders.MaxSelected = 2147483647;
            this.dslReaders.Name = "dslReaders";
            this.dslReaders.SelectedLabelText = " ";
            this.dslReaders.Size = new System.Drawing.Size(409, 162);
            this.dslReaders.Sorted = true;
            this.dslReaders.TabIndex = 7;
            // 
            // frmAutoOpen
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(427, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAutoOpen";
            this.ShowInTaskbar = false;
            this.Text = "Auto Open";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion




    }
}
