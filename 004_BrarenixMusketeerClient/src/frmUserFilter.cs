/*
 * Shows a modal dialog where the operator enters criteria for searching users: names, user number,
 * card number, PIN, identification, four group or reader choices, and whether the criteria are
 * combined with AND or OR. The constructor fills each combo box from a server request, with a
 * blank entry first. Each property reads or writes one control. A combo value of 0 and an empty
 * text both mean "not set". OkClick closes with OK only when at least one criterion is set, and
 * the caller then reads the properties back.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class frmUserFilter : frmBaseForm
    {
        private MaskedTextBox txtPinCode;
        private NumericTextBox txtCardNumber;
        private MaskedTextBox txtUserNumber;
        private TextBox txtLastName;
        private TextBox txtFirstName;
        private Label lblPinCode;
        private Label lblCardNumber;
        private Label lblUserNumber;
        private Label lblFirstName;
        private Label lblLastName;
        private RadioButton rdbOr;
        private RadioButton rdbAnd;
        private ComboBox cmbReaderRights;
        private ComboBox cmbAccessGroup;
        private Label lblAgregate;
        private Label lblReaderRights;
        private Label lblAccessGroup;
        private TextBox txtIdentification;
        private Label lblIdentification;
        private ComboBox cmbCarParkingGroup;
        private ComboBox cmbCardAndCardGroup;
        private Label lblCarParkingGroup;
        private Label lblCardAndCardGroup;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because the body fills controls it creates. Any
        /// failure in the server requests is logged and the dialog still opens, possibly with combo
        /// boxes left empty.
        /// </summary>
        public frmUserFilter()
        {
            InitializeComponent();
            try
            {
                var accessGrp = frmServerRequest.AccessGrp_GetAccessGrp().Cast<BaseEntityInfo>().ToArray();
                cmbAccessGroup.DisplayMember = "StringValue";
                cmbAccessGroup.ValueMember = "Index";
                // The blank entry has Index 0 and is always first, so 0 means "no filter" for
                // every combo getter, and SelectedIndex 0 selects it.
                cmbAccessGroup.Items.Add(new CompositeString("", 0));
                cmbAccessGroup.Items.AddRange(accessGrp.Select(info => new CompositeString(info.tDesc, info.ID)).Cast<object>().ToArray());
                cmbAccessGroup.SelectedIndex = 0;
                var accessGrps = frmServerRequest.Readers_GetReaders().Cast<BaseEntityInfo>().ToArray();
                cmbReaderRights.DisplayMember = "StringValue";
                cmbReaderRights.ValueMember = "Index";
                cmbReaderRights.Items.Add(new CompositeString("", 0));
                cmbReaderRights.Items.AddRange(accessGrps.Select(info => new CompositeString(info.tDesc, info.ID)).Cast<object>().ToArray());
                cmbReaderRights.SelectedIndex = 0;
                // A combo box with no server entries is left holding only the blank entry and is
                // disabled.
                cmbReaderRights.Enabled = accessGrps.Length != 0;
                var carParkingGrps = frmServerRequest.UserGroupCarParking_GetUserGroupCarParking().Cast<BaseEntityInfo>().ToArray();
                cmbCarParkingGroup.DisplayMember = "StringValue";
                cmbCarParkingGroup.ValueMember = "Index";
                cmbCarParkingGroup.Items.Add(new CompositeString("", 0));
                cmbCarParkingGroup.Items.AddRange(carParkingGrps.Select(info => new CompositeString(info.tDesc, info.ID)).Cast<object>().ToArray());
                cmbCarParkingGroup.SelectedIndex = 0;
                cmbCarParkingGroup.Enabled = carParkingGrps.Length != 0;
                var cardAndCardGroup = frmServerRequest.UserCardAndCardGroup_GetUserCardAndCardGroups().Cast<BaseEntityInfo>().ToArray();
                cmbCardAndCardGroup.DisplayMember = "StringValue";
                cmbCardAndCardGroup.ValueMember = "Index";
                cmbCardAndCardGroup.Items.Add(new CompositeString("", 0));
                cmbCardAndCardGroup.Items.AddRange(cardAndCardGroup.Select(info => new CompositeString(info.tDesc, info.ID)).Cast<object>().ToArray());
                cmbCardAndCardGroup.SelectedIndex = 0;
                cmbCardAndCardGroup.Enabled = cardAndCardGroup.Length != 0;
                // This overrides the designer's IsHexValue = false, so the card number is entered
                // in the format given by CardInfo.HexValue.
                txtCardNumber.IsHexValue = CardInfo.HexValue;
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        /// <summary>
        /// Text getters trim, so a field of only spaces counts as empty in OkClick.
        /// </summary>
        internal string FirstName
        {
            get { return txtFirstName.Text.Trim(); }
            set { txtFirstName.Text = value; }
        }

        internal string LastName
        {
            get { return txtLastName.Text.Trim(); }
            set { txtLastName.Text = value; }
        }

        internal int UserNumber
        {
            // Empty text gives 0, which OkClick treats as "not set". Text that int.Parse rejects
            // throws here.
            get { return string.IsNullOrEmpty(txtUserNumber.Text) ? 0 : int.Parse(txtUserNumber.Text); }
            // Writing 0 clears the box, so 0 and an empty box map onto each other both ways.
            set { txtUserNumber.Text = value == 0 ? "" : value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        internal ulong CardNumber
        {
            get { return txtCardNumber.Value; }
            set { txtCardNumber.Value = value; }
        }

        internal string PinCode
        {
            get { return txtPinCode.Text; }
            set { txtPinCode.Text = value; }
        }

        internal int AccessGroup
        {
            // The cast holds because every item added is a CompositeString. With nothing selected,
            // SelectedItem is null and this throws.
            get { return ((CompositeString)cmbAccessGroup.SelectedItem).Index; }
            set
            {
                // If the helper throws for a value, the blank entry is selected and the filter is
                // quietly cleared.
                try { cmbAccessGroup.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbAccessGroup, value); }
                catch { cmbAccessGroup.SelectedIndex = 0; }
            }
        }

        internal int CarParkingGroup
        {
            set
            {
                try { cmbCarParkingGroup.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbCarParkingGroup, value); }
                catch { cmbCarParkingGroup.SelectedIndex = 0; }
            }
            get { return ((CompositeString)cmbCarParkingGroup.SelectedItem).Index; }
        }

        internal int CardAndCardGroup
        {
            get { return ((CompositeString)cmbCardAndCardGroup.SelectedItem).Index; }
            set
            {
                try { cmbCardAndCardGroup.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbCardAndCardGroup, value); }
                catch { cmbCardAndCardGroup.SelectedIndex = 0; }
            }
        }

        internal int ReaderRights
        {
            get { return ((CompositeString)cmbReaderRights.SelectedItem).Index; }
            set
            {
                try { cmbReaderRights.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbReaderRights, value); }
                catch { cmbReaderRights.SelectedIndex = 0; }
            }
        }

        internal string Identification
        {
            get { return txtIdentification.Text.Trim(); }
            set { txtIdentification.Text = value; }
        }

        internal bool ByAnd
        {
            get { return rdbAnd.Checked; }
            set
            {
                // Both buttons are set explicitly, so writing false checks Or rather than leaving
                // neither button checked.
                rdbAnd.Checked = value;
                rdbOr.Checked = !value;
            }
        }

        protected override void OkClick()
        {
            try
            {
                // All ten criteria must be empty or 0 to block the dialog. For example, entering
                // only a card number of 5 passes. An exception here, such as from UserNumber's
                // parse, is logged and the dialog stays open.
                if (String.IsNullOrEmpty(FirstName)
                    && String.IsNullOrEmpty(LastName)
                    && UserNumber == 0
                    && CardNumber == 0
                    && String.IsNullOrEmpty(PinCode)
                    && AccessGroup == 0
                    && ReaderRights == 0
                    && String.IsNullOrEmpty(Identification)
                    && CardAndCardGroup == 0
                    && CarParkingGroup == 0)
                {
                    MessageBox.Show(Strings.strAtLeastOneFilter);
                    // The dialog stays open without a result, so the operator can add a criterion.
                    return;
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        protected override void CancelClick()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls under suspended layout, and takes texts and positions
        /// from the form's resources. Ok and Cancel are bound to Enter and Escape, and And is the
        /// default aggregation.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmUserFilter));
            txtPinCode = new MaskedTextBox();
            txtCardNumber = new NumericTextBox();
            txtUserNumber = new MaskedTextBox();
            txtLastName = new TextBox();
            txtFirstName = new TextBox();
            lblPinCode = new Label();
            lblCardNumber = new Label();
            lblUserNumber = new Label();
            lblFirstName = new Label();
            lblLastName = new Label();
            lblAccessGroup = new Label();
            lblReaderRights = new Label();
            lblAgregate = new Label();
            cmbAccessGroup = new ComboBox();
            cmbReaderRights = new ComboBox();
            rdbAnd = new RadioButton();
            rdbOr = new RadioButton();
            lblIdentification = new Label();
            txtIdentification = new TextBox();
            cmbCarParkingGroup = new ComboBox();
            cmbCardAndCardGroup = new ComboBox();
            lblCarParkingGroup = new Label();
            lblCardAndCardGroup = new Label();
            pnlMain.SuspendLayout();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(cmbCarParkingGroup);
            pnlMain.Controls.Add(cmbCardAndCardGroup);
            pnlMain.Controls.Add(lblCarParkingGroup);
            pnlMain.Controls.Add(lblCardAndCardGroup);
            pnlMain.Controls.Add(txtIdentification);
            pnlMain.Controls.Add(lblIdentification);
            pnlMain.Controls.Add(rdbOr);
            pnlMain.Controls.Add(rdbAnd);
            pnlMain.Controls.Add(cmbReaderRights);
            pnlMain.Controls.Add(cmbAccessGroup);
            pnlMain.Controls.Add(lblAgregate);
            pnlMain.Controls.Add(lblReaderRights);
            pnlMain.Controls.Add(lblAccessGroup);
            pnlMain.Controls.Add(txtPinCode);
            pnlMain.Controls.Add(txtCardNumber);
            pnlMain.Controls.Add(txtUserNumber);
            pnlMain.Controls.Add(txtLastName);
            pnlMain.Controls.Add(txtFirstName);
            pnlMain.Controls.Add(lblPinCode);
            pnlMain.Controls.Add(lblCardNumber);
            pnlMain.Controls.Add(lblUserNumber);
            pnlMain.Controls.Add(lblFirstName);
            pnlMain.Controls.Add(lblLastName);
            resources.ApplyResources(pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            resources.ApplyResources(pnlButtons, "pnlButtons");
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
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
            // txtPinCode
            // 
            txtPinCode.AllowPromptAsInput = false;
            txtPinCode.HidePromptOnLeave = true;
            resources.ApplyResources(txtPinCode, "txtPinCode");
            txtPinCode.Name = "txtPinCode";
            // 
            // txtCardNumber
            // 
            txtCardNumber.IsHexValue = false;
            resources.ApplyResources(txtCardNumber, "txtCardNumber");
            txtCardNumber.Name = "txtCardNumber";
            txtCardNumber.Value = 0ul;
            // 
            // txtUserNumber
            // 
            txtUserNumber.AllowPromptAsInput = false;
            txtUserNumber.HidePromptOnLeave = true;
            resources.ApplyResources(txtUserNumber, "txtUserNumber");
            txtUserNumber.Name = "txtUserNumber";
            txtUserNumber.ValidatingType = typeof(int);
            // 
            // txtLastName
            // 
            resources.ApplyResources(txtLastName, "txtLastName");
            txtLastName.Name = "txtLastName";
            // 
            // txtFirstName
            // 
            resources.ApplyResources(txtFirstName, "txtFirstName");
            txtFirstName.Name = "txtFirstName";
            // 
            // lblPinCode
            // 
            resources.ApplyResources(lblPinCode, "lblPinCode");
            lblPinCode.Name = "lblPinCode";
            // 
            // lblCardNumber
            // 
            resources.ApplyResources(lblCardNumber, "lblCardNumber");
            lblCardNumber.Name = "lblCardNumber";
            // 
            // lblUserNumber
            // 
            resources.ApplyResources(lblUserNumber, "lblUserNumber");
            lblUserNumber.Name = "lblUserNumber";
            // 
            // lblFirstName
            // 
            resources.ApplyResources(lblFirstName, "lblFirstName");
            lblFirstName.Name = "lblFirstName";
            // 
            // lblLastName
            // 
            resources.ApplyResources(lblLastName, "lblLastName");
            lblLastName.Name = "lblLastName";
            // 
            // lblAccessGroup
            // 
            resources.ApplyResources(lblAccessGroup, "lblAccessGroup");
            lblAccessGroup.Name = "lblAccessGroup";
            // 
            // lblReaderRights
            // 
            resources.ApplyResources(lblReaderRights, "lblReaderRights");
            lblReaderRights.Name = "lblReaderRights";
            // 
            // lblAgregate
            // 
            resources.ApplyResources(lblAgregate, "lblAgregate");
            lblAgregate.Name = "lblAgregate";
            // 
            // cmbAccessGroup
            // 
            cmbAccessGroup.FormattingEnabled = true;
            resources.ApplyResources(cmbAccessGroup, "cmbAccessGroup");
            cmbAccessGroup.Name = "cmbAccessGroup";
            // 
            // cmbReaderRights
            // 
            cmbReaderRights.FormattingEnabled = true;
            resources.ApplyResources(cmbReaderRights, "cmbReaderRights");
            cmbReaderRights.Name = "cmbReaderRights";
            // 
            // rdbAnd
            // 
            resources.ApplyResources(rdbAnd, "rdbAnd");
            rdbAnd.Checked = true;
            rdbAnd.Name = "rdbAnd";
            rdbAnd.TabStop = true;
            rdbAnd.UseVisualStyleBackColor = true;
            // 
            // rdbOr
            // 
            resources.ApplyResources(rdbOr, "rdbOr");
            rdbOr.Name = "rdbOr";
            rdbOr.UseVisualStyleBackColor = true;
            // 
            // lblIdentification
            // 
            resources.ApplyResources(lblIdentification, "lblIdentification");
            lblIdentification.Name = "lblIdentification";
            // 
            // txtIdentification
            // 
            resources.ApplyResources(txtIdentification, "txtIdentification");
            txtIdentification.Name = "txtIdentification";
            // 
            // cmbCarParkingGroup
            // 
            cmbCarParkingGroup.FormattingEnabled = true;
            resources.ApplyResources(cmbCarParkingGroup, "cmbCarParkingGroup");
            cmbCarParkingGroup.Name = "cmbCarParkingGroup";
            // 
            // cmbCardAndCardGroup
            // 
            cmbCardAndCardGroup.FormattingEnabled = true;
            resources.ApplyResources(cmbCardAndCardGroup, "cmbCardAndCardGroup");
            cmbCardAndCardGroup.Name = "cmbCardAndCardGroup";
            // 
            // lblCarParkingGroup
            // 
            resources.ApplyResources(lblCarParkingGroup, "lblCarParkingGroup");
            lblCarParkingGroup.Name = "lblCarParkingGroup";
            // 
            // lblCardAndCardGroup
            // 
            resources.ApplyResources(lblCardAndCardGroup, "lblCardAndCardGroup");
            lblCardAndCardGroup.Name = "lblCardAndCardGroup";
            // 
            // frmUserFilter
            // 
            AcceptButton = btnOk;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnCancel;
            resources.ApplyResources(this, "$this");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "frmUserFilter";
            ShowInTaskbar = false;
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
