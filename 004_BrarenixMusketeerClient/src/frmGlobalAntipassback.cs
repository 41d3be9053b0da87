/*
 * Edit dialog for one global antipassback record (GlobalApInfo): a description, an access area, a
 * time zone and a soft or hard mode. The constructor fills both combo boxes with CompositeString
 * items that pair a description with an ID. EntityToControls then selects the entries matching the
 * record, and ControlsToEntity reads the selected IDs back into it. Operators without full
 * configuration rights can view the record, but OK is disabled for them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Strings = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings;
using CommonHelpers = Brarenix.Musketeer.Shared.CommonHelpers;

namespace Brarenix.Musketeer.Client
{
    public class frmGlobalAntipassback : frmBaseForm
    {
        private System.Windows.Forms.RadioButton rdbSoft;
        private System.Windows.Forms.RadioButton rdbHard;
        private System.Windows.Forms.ComboBox cmbTimezone;
        private System.Windows.Forms.Label lblTimezone;
        private System.Windows.Forms.ComboBox cmbAccessArea;
        private System.Windows.Forms.Label lblAccessArea;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblDescription;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// When acc is not null it replaces the server's list of available access areas, so the
        /// caller decides which areas are offered.
        /// </summary>
        public frmGlobalAntipassback(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation, AccAreaInfo[] acc)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();

            try
            {
                if (Program.curOperator.Config != eOperatorAuthorized.Full)
                {
                    btnOk.Enabled = false;
                }
                AccAreaInfo[] accAreaInfo = acc ?? frmServerRequest.GlobalAp_GetAvailbleAccessArea();

                // DisplayMember and ValueMember point at CompositeString's StringValue and Index,
                // so the list shows descriptions while Index carries the entity ID.
                cmbAccessArea.DisplayMember = "StringValue";
                cmbAccessArea.ValueMember = "Index";
                cmbAccessArea.Items.AddRange(
                    accAreaInfo.Select(info => new CommonHelpers.CompositeString(info.tDesc, info.ID)).Cast
                        <object>().ToArray());

                TimezoneInfo[] timezoneInfos = frmServerRequest.TimeZone_GetTimezones();

                cmbTimezone.DisplayMember = "StringValue";
                cmbTimezone.ValueMember = "Index";
                cmbTimezone.Items.AddRange(
                    timezoneInfos.Select(info => new CommonHelpers.CompositeString(info.tDesc, info.ID)).Cast
                        <object>().ToArray());
            }
            catch (Exception err)
            {
                err.ErrorLog();
            }
        }

        protected override void EntityToControls()
        {
            base.EntityToControls();

            try
            {
                if (isUpdateOperation)
                {
                    txtDescription.Text = baseEntityInfo.tDesc;

                    // The record's own access area may be missing from the offered list. In that
                    // case it is fetched by ID and appended, and Items.Add returns its new
                    // position, so the current value can still be selected.
                    int index = MainHelper.GetComboIndexbyCompositeStringIndex(cmbAccessArea, ((GlobalApInfo) baseEntityInfo).IdAccessArea);

                    if(index < 0)
                    {
                        var accArea = frmServerRequest.AccessArea_GetAccessAreaByID(((GlobalApInfo)baseEntityInfo).IdAccessArea);

                        index = cmbAccessArea.Items.Add(new CommonHelpers.CompositeString(accArea.tDesc, accArea.ID));
                    }

                    cmbAccessArea.SelectedIndex = index;
                    cmbTimezone.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbTimezone, ((GlobalApInfo) baseEntityInfo).IdTimeZone);
                    // The two radio buttons are set as complements of bSoft, so exactly one is
                    // checked.
                    rdbHard.Checked = !((GlobalApInfo) baseEntityInfo).bSoft;
                    rdbSoft.Checked = ((GlobalApInfo) baseEntityInfo).bSoft;
                }
                else
                {
                    // A new record gets a default description made of the localized name and the
                    // server's next free ID, and the first entry of each list is selected. If a
                    // list is empty, setting index 0 throws, the exception is logged, and the
                    // remaining controls are left as they were.
                    txtDescription.Text = Musketeer.Shared.SharedResources.Resources.Strings.strGlobalAntipassback + " " + frmServerRequest.GlobalAp_GetFreeID();
                    cmbAccessArea.SelectedIndex = 0;
                    cmbTimezone.SelectedIndex = 0;
                }
            }
            catch (Exception err)
            {
                err.ErrorLog();
            }
        }

        protected override void ControlsToEntity()
        {
            try
            {
                // If either combo has no selection, the cast item is null, so the exception is
                // logged with ErrorLog(true) and base.ControlsToEntity is skipped. Hard mode is
                // only ever stored as bSoft false, since only rdbSoft is read.
                baseEntityInfo.tDesc = txtDescription.Text;
                ((GlobalApInfo) baseEntityInfo).IdAccessArea =
                    ((CommonHelpers.CompositeString) cmbAccessArea.SelectedItem).Index;
                ((GlobalApInfo) baseEntityInfo).IdTimeZone =
                    ((CommonHelpers.CompositeString) cmbTimezone.SelectedItem).Index;
                ((GlobalApInfo) baseEntityInfo).bSoft = rdbSoft.Checked;
                base.ControlsToEntity();
            }
            catch (Exception err)
            {
                err.ErrorLog(true);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGlobalAntipassback));
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblAccessArea = new System.Windows.Forms.Label();
            this.cmbAccessArea = new System.Windows.Forms.ComboBox();
            this.lblTimezone = new System.Windows.Forms.Label();
            this.cmbTimezone = new System.Windows.Forms.ComboBox();
            this.rdbHard = new System.Windows.Forms.RadioButton();
            this.rdbSoft = new System.Windows.Forms.RadioButton();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.rdbSoft);
            this.pnlMain.Controls.Add(this.rdbHard);
            this.pnlMain.Controls.Add(this.cmbTimezone);
            this.pnlMain.Controls.Add(this.lblTimezone);
            this.pnlMain.Controls.Add(this.cmbAccessArea);
            this.pnlMain.Controls.Add(this.lblAccessArea);
            this.pnlMain.Controls.Add(this.txtDescription);
            this.pnlMain.Controls.Add(this.lblDescription);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            resources.ApplyResources(this.btnCancel, "btnCancel");
            resources.ApplyResources(this.btnOk, "btnOk");
            resources.ApplyResources(this.btnNew, "btnNew");
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // lblAccessArea
            // 
            resources.ApplyResources(this.lblAccessArea, "lblAccessArea");
            this.lblAccessArea.Name = "lblAccessArea";
            // 
            // cmbAccessArea
            // 
            this.cmbAccessArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccessArea.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAccessArea, "cmbAccessArea");
            this.cmbAccessArea.Name = "cmbAccessArea";
            // 
            // lblTimezone
            // 
            resources.ApplyResources(this.lblTimezone, "lblTimezone");
            this.lblTimezone.Name = "lblTimezone";
            // 
            // cmbTimezone
            // 
            this.cmbTimezone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimezone.FormattingEnabled = true;
            resources.ApplyResources(this.cmbTimezone, "cmbTimezone");
            this.cmbTimezone.Name = "cmbTimezone";
            // 
            // rdbHard
            // 
            resources.ApplyResources(this.rdbHard, "rdbHard");
            this.rdbHard.Name = "rdbHard";
            this.rdbHard.UseVisualStyleBackColor = true;
            // 
            // rdbSoft
            // 
            resources.ApplyResources(this.rdbSoft, "rdbSoft");
            this.rdbSoft.Checked = true;
            this.rdbSoft.Name = "rdbSoft";
            this.rdbSoft.TabStop = true;
            this.rdbSoft.UseVisualStyleBackColor = true;
            // 
            // frmGlobalAntipassback
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmGlobalAntipassback";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
