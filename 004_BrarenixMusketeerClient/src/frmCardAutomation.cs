/*
 * Edits a single card automation: a type, a description, a period, and a recipient address and
 * signature that are used only by the type with index 3. FillCombos fills cmbType first,
 * EntityToControls then copies the entity into the controls, and ControlsToEntity copies the
 * controls back onto the same baseEntityInfo. OkClick checks or clears the address fields before
 * it hands over to the base form. Changing the type replaces the description and switches the
 * visibility of the address group.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public class frmCardAutomation : frmBaseForm
    {
        /// <summary>
        /// Accepts a local part of word characters, hyphens and dots, then an @ and either dotted
        /// domain labels or a bracketed three-number IP prefix, and ends in 2–4 letters or 1–3
        /// digits with an optional closing bracket.
        /// </summary>
        private static readonly Regex REGEX_EMAIL = new Regex(@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");

        public ComboBox cmbType;

        public Label lblType;

        public Label lblDescription;

        public TextBox txtDescription;

        private GroupBox grpEmail;

        public Label lblSignature;

        public TextBox txtSignature;

        public Label lblEmailTo;

        public TextBox txtEmailTo;

        public Label lblDays;

        /// <summary>
        /// InitializeComponent limits the period to 1 through 100000 and starts it at 60, so an
        /// iPeriod outside that range cannot be assigned here without an exception.
        /// </summary>
        public NumericUpDown numPeriod;

        public Label lblImportPeriod;

        private IContainer components = null;

        public frmCardAutomation(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Needs cmbType to hold at least one item, because of the index 0 access. Setting
        /// SelectedIndex can raise SelectedIndexChanged, which overwrites the description with the
        /// type text. The next line therefore sets the description again, restoring tDesc when an
        /// existing automation is edited.
        /// </summary>
        protected override void EntityToControls()
        {
            base.EntityToControls();
            // The combo holds the automation's type, or first the types a new one may take; a new
            // one's description starts as the text of the first type offered.
            cmbType.SelectedIndex = 0;
            txtDescription.Text = !isUpdateOperation ? ((CompositeString)cmbType.Items[0]).StringValue : baseEntityInfo.tDesc;
            CardAutomationInfo automation = (CardAutomationInfo)baseEntityInfo;
            numPeriod.Value = automation.iPeriod;
            txtEmailTo.Text = automation.tEmailTo;
            txtSignature.Text = automation.tSignature;
        }

        protected override void ControlsToEntity()
        {
            CardAutomationInfo automation = (CardAutomationInfo)baseEntityInfo;
            automation.tDesc = txtDescription.Text;
            // The enum value comes straight from the selected item's Index, so the combo indices
            // have to match the eAutomationOption values.
            automation.eAutomationOption = (eAutomationOption)((CompositeString)cmbType.SelectedItem).Index;
            automation.iPeriod = (int)numPeriod.Value;
            automation.tEmailTo = txtEmailTo.Text;
            automation.tSignature = txtSignature.Text;
            base.ControlsToEntity();
        }

        /// <summary>
        /// Any exception is logged and swallowed, which can leave cmbType empty.
        /// </summary>
        protected override void FillCombos()
        {
            try
            {
                base.FillCombos();
                System.Collections.Generic.List<CompositeString> compositeStrings = new System.Collections.Generic.List<CompositeString>();
                cmbType.Enabled = !isUpdateOperation;
                lblType.Enabled = !isUpdateOperation;
                if (isUpdateOperation)
                {
                    System.Collections.Generic.List<CompositeString> comboItemsList = MainHelper.BindToEnum("xmleAutomationOption");
                    // If the stored type is not in the bound list, the combo is left empty.
                    CompositeString selectedItem = comboItemsList.FirstOrDefault(cmp => (int)((CardAutomationInfo)baseEntityInfo).eAutomationOption == cmp.Index);
                    if (selectedItem != null)
                    {
                        compositeStrings.Add(selectedItem);
                    }
                }
                else
                {
                    compositeStrings = MainHelper.BindToEnum("xmleAutomationOption");
                    // Removes every type that any listed automation already uses, so a new
                    // automation can take only an unused type. For example, with indices 0–3 and
                    // existing automations of types 1 and 3, only 0 and 2 are offered.
                    foreach (var info in baseEntityInfos)
                    {
                        // Runs backwards so that a removal does not shift the item that is checked
                        // next.
                        for (int i = compositeStrings.Count - 1; i >= 0; i--)
                        {
                            if ((int)((CardAutomationInfo)info).eAutomationOption == compositeStrings[i].Index)
                            {
                                compositeStrings.Remove(compositeStrings[i]);
                            }
                        }
                    }
                }
                MainGuiHelper.CompositeStringsToCombo(cmbType, compositeStrings, null);
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// For type 3 a blank or non-matching address shows a message and returns without calling
        /// base.OkClick. Other types have their address and signature boxes blanked before the base
        /// runs.
        /// </summary>
        protected override void OkClick()
        {
            try
            {
                if (((CompositeString)cmbType.SelectedItem).Index == 3)
                {
                    txtEmailTo.Text = txtEmailTo.Text.Trim();
                    if (string.IsNullOrEmpty(txtEmailTo.Text) || !REGEX_EMAIL.IsMatch(txtEmailTo.Text))
                    {
                        MessageBox.Show(this, Strings.strInvalidEmail, Program.CompanySolution.tSoftwareName);
                        return;
                    }
                }
                else
                {
                    txtEmailTo.Text = "";
                    txtSignature.Text = "";
                }
                base.OkClick();
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
        }

        /// <summary>
        /// This also runs during EntityToControls, not only when the user picks a type.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtDescription.Text = ((CompositeString)cmbType.SelectedItem).StringValue;
            grpEmail.Visible = ((CompositeString)cmbType.SelectedItem).Index == 3;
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
        /// Besides building the layout, this hooks cmbType_SelectedIndexChanged and sets the period
        /// range.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCardAutomation));
            cmbType = new System.Windows.Forms.ComboBox();
            lblType = new System.Windows.Forms.Label();
            lblDescription = new System.Windows.Forms.Label();
            txtDescription = new System.Windows.Forms.TextBox();
            grpEmail = new System.Windows.Forms.GroupBox();
            lblSignature = new System.Windows.Forms.Label();
            txtSignature = new System.Windows.Forms.TextBox();
            lblEmailTo = new System.Windows.Forms.Label();
            txtEmailTo = new System.Windows.Forms.TextBox();
            lblDays = new System.Windows.Forms.Label();
            numPeriod = new System.Windows.Forms.NumericUpDown();
            lblImportPeriod = new System.Windows.Forms.Label();
            pnlMain.SuspendLayout();
            pnlButtons.SuspendLayout();
            grpEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numPeriod)).BeginInit();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(lblDays);
            pnlMain.Controls.Add(numPeriod);
            pnlMain.Controls.Add(lblImportPeriod);
            pnlMain.Controls.Add(grpEmail);
            pnlMain.Controls.Add(cmbType);
            pnlMain.Controls.Add(lblType);
            pnlMain.Controls.Add(lblDescription);
            pnlMain.Controls.Add(txtDescription);
            resources.ApplyResources(pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            resources.ApplyResources(pnlButtons, "pnlButtons");
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            // 
            // btnNew
            // 
            resources.ApplyResources(btnNew, "btnNew");
            // 
            // cmbType
            // 
            cmbType.BackColor = System.Drawing.SystemColors.Window;
            cmbType.Cursor = System.Windows.Forms.Cursors.Default;
            cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cmbType, "cmbType");
            cmbType.ForeColor = System.Drawing.SystemColors.WindowText;
            cmbType.Name = "cmbType";
            cmbType.SelectedIndexChanged += new System.EventHandler(cmbType_SelectedIndexChanged);
            // 
            // lblType
            // 
            lblType.BackColor = System.Drawing.Color.Transparent;
            lblType.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(lblType, "lblType");
            lblType.ForeColor = System.Drawing.SystemColors.ControlText;
            lblType.Name = "lblType";
            // 
            // lblDescription
            // 
            lblDescription.BackColor = System.Drawing.Color.Transparent;
            lblDescription.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            lblDescription.Name = "lblDescription";
            // 
            // txtDescription
            // 
            txtDescription.AcceptsReturn = true;
            txtDescription.BackColor = System.Drawing.SystemColors.Window;
            txtDescription.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(txtDescription, "txtDescription");
            txtDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            txtDescription.Name = "txtDescription";
            // 
            // grpEmail
            // 
            grpEmail.Controls.Add(lblSignature);
            grpEmail.Controls.Add(txtSignature);
            grpEmail.Controls.Add(lblEmailTo);
            grpEmail.Controls.Add(txtEmailTo);
            resources.ApplyResources(grpEmail, "grpEmail");
            grpEmail.Name = "grpEmail";
            grpEmail.TabStop = false;
            // 
            // lblSignature
            // 
            lblSignature.BackColor = System.Drawing.Color.Transparent;
            lblSignature.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(lblSignature, "lblSignature");
            lblSignature.ForeColor = System.Drawing.SystemColors.ControlText;
            lblSignature.Name = "lblSignature";
            // 
            // txtSignature
            // 
            txtSignature.AcceptsReturn = true;
            txtSignature.BackColor = System.Drawing.SystemColors.Window;
            txtSignature.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(txtSignature, "txtSignature");
            txtSignature.ForeColor = System.Drawing.SystemColors.WindowText;
            txtSignature.Name = "txtSignature";
            // 
            // lblEmailTo
            // 
            lblEmailTo.BackColor = System.Drawing.Color.Transparent;
            lblEmailTo.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(lblEmailTo, "lblEmailTo");
            lblEmailTo.ForeColor = System.Drawing.SystemColors.ControlText;
            lblEmailTo.Name = "lblEmailTo";
            // 
            // txtEmailTo
            // 
            txtEmailTo.AcceptsReturn = true;
            txtEmailTo.BackColor = System.Drawing.SystemColors.Window;
            txtEmailTo.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(txtEmailTo, "txtEmailTo");
            txtEmailTo.ForeColor = System.Drawing.SystemColors.WindowText;
            txtEmailTo.Name = "txtEmailTo";
            // 
            // lblDays
            // 
            resources.ApplyResources(lblDays, "lblDays");
            lblDays.BackColor = System.Drawing.Color.Transparent;
            lblDays.Cursor = System.Windows.Forms.Cursors.Default;
            lblDays.ForeColor = System.Drawing.SystemColors.ControlText;
            lblDays.Name = "lblDays";
            // 
            // numPeriod
            // 
            resources.ApplyResources(numPeriod, "numPeriod");
            numPeriod.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            numPeriod.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            numPeriod.Name = "numPeriod";
            numPeriod.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // lblImportPeriod
            // 
            resources.ApplyResources(lblImportPeriod, "lblImportPeriod");
            lblImportPeriod.BackColor = System.Drawing.Color.Transparent;
            lblImportPeriod.Cursor = System.Windows.Forms.Cursors.Default;
            lblImportPeriod.ForeColor = System.Drawing.SystemColors.ControlText;
            lblImportPeriod.Name = "lblImportPeriod";
            // 
            // frmCardAutomation
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "frmCardAutomation";
            ShowInTaskbar = false;
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            pnlButtons.ResumeLayout(false);
            grpEmail.ResumeLayout(false);
            grpEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numPeriod)).EndInit();
            ResumeLayout(false);

        }
    }
}
