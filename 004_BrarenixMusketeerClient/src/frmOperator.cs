/*
 * Edits one operator's rights, description, password and visibility lists, then writes them back
 * to the shared entity before the base form saves it. EntityToControls fills eight grid rows in a
 * fixed order, and OkClick reads them back by the same row indexes 0 to 7, so the two must change
 * together. The Limited check box switches the form to a preset where only the first row is
 * Authorized, and it enables two buttons that open frmOperatorLimit to pick visible networks and
 * status maps. Those picks are kept in the nets and maps fields until OK. The password is set only
 * through the frmOperatorPassword dialog, which fills the masked text box that OK and New require.
 */
namespace Brarenix.Musketeer.Client
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.CommonHelpers;
    using Brarenix.Musketeer.Shared.RILShared;
    using Brarenix.Musketeer.Shared.SharedResources.Resources;

    public sealed class frmOperator : frmBaseForm
    {
        #region Members

        /// <summary>
        /// IDs of networks visible to a limited operator: loaded from the entity, replaced by the
        /// networks dialog and copied back to the entity in OkClick.
        /// </summary>
        int[] nets;
        /// <summary>
        /// IDs of status maps visible to a limited operator, kept the same way as nets.
        /// </summary>
        int[] maps;

        #endregion

        #region Ctor

        public frmOperator(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {

            InitializeComponent();

            // Unless the logged-in operator has Authorized rights over operators, saving, creating
            // and password changes are blocked by disabling their buttons.
            if (Program.curOperator.Operators != eOperatorAuthorized.Authorized)
            {
                btnOk.Enabled = false;
                btnPassword.Enabled = false;
                btnNew.Enabled = false;
            }
            // Starts empty, so OK and New refuse until btnPassword_Click has put a password here.
            txtPassword.Text = "";
        }

        protected override void EntityToControls()
        {
            base.EntityToControls();
            try
            {
                txtDescription.Text = baseEntityInfo.tDesc;
                // Clearing first keeps a reload from appending a second set of rows. The Add order
                // below is the index contract OkClick relies on: 0 Events, 1 Networks, 2 Config, 3
                // Operators, 4 Users, 5 Visitors, 6 Reports, 7 AxTime.
                grdOperator.Rows.Clear();

                // Rights are stored as int so they match the combo items bound to column 1 in
                // FillCombos.
                grdOperator.Rows.Add(new object[] {Strings.strEvents,  (int) ((OperatorInfo) baseEntityInfo).Events});
                grdOperator.Rows.Add(new object[] {Strings.strNetworks, (int)((OperatorInfo)baseEntityInfo).Networks});
                grdOperator.Rows.Add(new object[] {ColumnHeaderStrings.strConfiguration, (int)((OperatorInfo)baseEntityInfo).Config});
                grdOperator.Rows.Add(new object[] {Strings.strOperators, (int)((OperatorInfo)baseEntityInfo).Operators});
                grdOperator.Rows.Add(new object[] {Strings.strUsers_and_Cards, (int)((OperatorInfo)baseEntityInfo).Users});
                grdOperator.Rows.Add(new object[] {Strings.strVisitors, (int)((OperatorInfo)baseEntityInfo).Visitors});
                grdOperator.Rows.Add(new object[] {Strings.strReports, (int)((OperatorInfo)baseEntityInfo).Reports});
                grdOperator.Rows.Add(new object[] {"AxTime", (int)((OperatorInfo)baseEntityInfo).AxTime});

                // If this changes Checked, chkLimited_CheckedChanged runs now. When it turns on,
                // that handler overwrites the rights just loaded, so row 0 becomes Authorized and
                // the rest NotAuthorized. When it turns off, the handler empties the entity's
                // VisibleNetworks before the next line reads it into nets.
                chkLimited.Checked = ((OperatorInfo) baseEntityInfo).Limited;

                this.nets = ((OperatorInfo) baseEntityInfo).VisibleNetworks;
                this.maps = ((OperatorInfo)baseEntityInfo).VisibleMaps;
                
                MainHelper.SetGridSize(ref grdOperator);
                
                // The administrator record is shown read-only: the whole main panel is disabled
                // and every rights cell is greyed.
                if (baseEntityInfo.ID == OperatorInfo.ADMINISTRATOR_ID)
                {
                    pnlMain.Enabled = false;
                    foreach (DataGridViewRow row in grdOperator.Rows)
                    {
                        row.Cells[1].Style.BackColor = DISABLE_COLOR;

                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion

        #region Methods

        protected override void FillCombos()
        {
            base.FillCombos();
            try
            {
                // Builds the rights choices from the eOperatorAuthorized enum and binds them to
                // the combo column at index 1.
                List<CompositeString> strings = MainGuiHelper.BindToArray("$BindToEnum$xmleOperatorAuthorized");
                MainGuiHelper.CompositeStringsToComboBoxColumn((DataGridViewComboBoxColumn) grdOperator.Columns[1], strings, null);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Copies the controls back into the entity in the same order EntityToControls used, then
        /// lets the base form finish. An exception while copying is logged and base.OkClick is not
        /// reached.
        /// </summary>
        protected override void OkClick()
        {
            try
            {
                // An empty password box stops the save before any field of the entity is changed.
                if (txtPassword.Text == string.Empty)
                {
                    MessageBox.Show(Strings.strEmpty_password_is_not_allowed);
                    return;
                }
                baseEntityInfo.tDesc = txtDescription.Text;

                ((OperatorInfo) baseEntityInfo).Events = (eOperatorAuthorized) grdOperator.Rows[0].Cells[1].Value;
                ((OperatorInfo)baseEntityInfo).Networks = (eOperatorAuthorized)grdOperator.Rows[1].Cells[1].Value;
                ((OperatorInfo)baseEntityInfo).Config = (eOperatorAuthorized)grdOperator.Rows[2].Cells[1].Value;
                ((OperatorInfo)baseEntityInfo).Operators = (eOperatorAuthorized)grdOperator.Rows[3].Cells[1].Value;
                ((OperatorInfo)baseEntityInfo).Users = (eOperatorAuthorized)grdOperator.Rows[4].Cells[1].Value;
                ((OperatorInfo)baseEntityInfo).Visitors = (eOperatorAuthorized)grdOperator.Rows[5].Cells[1].Value;
                ((OperatorInfo)baseEntityInfo).Reports = (eOperatorAuthorized)grdOperator.Rows[6].Cells[1].Value;
                ((OperatorInfo)baseEntityInfo).AxTime = (eOperatorAuthorized) grdOperator.Rows[7].Cells[1].Value;
                ((OperatorInfo) baseEntityInfo).Limited = chkLimited.Checked;

                ((OperatorInfo)baseEntityInfo).VisibleMaps = maps;
                ((OperatorInfo)baseEntityInfo).VisibleNetworks = nets;
                
                // Called last so the base form sees every copied field.
                base.OkClick();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Does nothing unless a description has been typed, and it stops with a message if no
        /// password has been set. After the base creates the record, the panel is re-enabled, since
        /// it may have been disabled for the administrator. Every rights cell is then reset to
        /// ReadOnly with the normal colour.
        /// </summary>
        protected override void NewClick(EventArgs e)
        {
            try
            {
                if (txtDescription.Text != string.Empty)
                {
                    if (txtPassword.Text == string.Empty)
                    {
                        MessageBox.Show(Strings.strEmpty_password_is_not_allowed);
                        return;
                    }
                    base.NewClick(e);

                    pnlMain.Enabled = true;
                    foreach (DataGridViewRow row in grdOperator.Rows)
                    {
                        row.Cells[1].Style.BackColor = grdOperator.DefaultCellStyle.BackColor;
                        row.Cells[1].Value = (int) eOperatorAuthorized.ReadOnly;
                    }                    
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The dialog loads the operator from the server by ID. On OK its new password is copied to
        /// the entity and into the masked box, which satisfies the empty-password checks in OkClick
        /// and NewClick.
        /// </summary>
        private void btnPassword_Click(object sender, EventArgs e)
        {
            try
            {
                frmOperatorPassword passForm = new frmOperatorPassword(this.baseEntityInfo);
                if (passForm.ShowDialog(this) == DialogResult.OK)
                {
                    ((OperatorInfo) baseEntityInfo).Password = passForm.operatorInfo.Password;
                    txtPassword.Text = passForm.operatorInfo.Password;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }            
        }

        /// <summary>
        /// Limited mode locks the rights grid and enables the visibility buttons. Turning it off
        /// unlocks the grid and clears the entity's VisibleNetworks, while nets and maps keep their
        /// values.
        /// </summary>
        private void chkLimited_CheckedChanged(object sender, EventArgs e)
        {
            grdOperator.Enabled = !chkLimited.Checked;
            foreach (DataGridViewRow row in grdOperator.Rows)
            {
                row.Cells[1].ReadOnly = chkLimited.Checked;
                row.Cells[1].Style.BackColor = chkLimited.Checked ? DISABLE_COLOR : grdOperator.DefaultCellStyle.BackColor;
            }
            btnNetworks.Enabled = chkLimited.Checked;
            btnStatusMaps.Enabled = chkLimited.Checked;
            if (chkLimited.Checked)
            {
                // Limited preset, for example with eight rows: row 0 Authorized, rows 1 to 7
                // NotAuthorized.
                grdOperator.Rows[0].Cells[1].Value = (int) eOperatorAuthorized.Authorized;
                for (int i = 1; i < grdOperator.Rows.Count; i++)
                {
                    grdOperator.Rows[i].Cells[1].Value = (int) eOperatorAuthorized.NotAuthorized;
                }
            }
            else
            {
                ((OperatorInfo) baseEntityInfo).VisibleNetworks = new int[0];
            }
        }

        /// <summary>
        /// Offers every network from the server with the current nets pre-checked. Only OK replaces
        /// nets, and nothing reaches the entity until OkClick.
        /// </summary>
        private void btnNetworks_Click(object sender, EventArgs e)
        {
            // lblCheckNetworks is public on frmOperatorLimit, so its text is set here through a
            // nested initializer.
            frmOperatorLimit frmLimit = new frmOperatorLimit(nets,
                                                             frmServerRequest.Networks_GetNetworks().Cast<BaseEntityInfo>().ToArray())
            {
                Text = Strings.strNetworks,
                lblCheckNetworks = {Text = Strings.strCheck_networks}
            };

            if (frmLimit.ShowDialog(this) == DialogResult.OK)
            {
                nets = frmLimit.VisibleEntities;
            }
        }

        /// <summary>
        /// Works like btnNetworks_Click, but for status maps and the maps field.
        /// </summary>
        private void btnStatusMaps_Click(object sender, EventArgs e)
        {
            frmOperatorLimit frmLimit = new frmOperatorLimit(maps,
                                                             frmServerRequest.StatusMaps_GetStatusMaps().
                                                                 Cast<BaseEntityInfo>().
                                                                 ToArray())
            {
                Text = Strings.strStatusMaps,
                lblCheckNetworks = {Text = Strings.strCheck_Status_maps}
            };

            if (frmLimit.ShowDialog(this) == DialogResult.OK)
            {
                maps = frmLimit.VisibleEntities;
            }
        }

        #endregion

        #region Designer

        public DataGridView grdOperator;
        private DataGridViewTextBoxColumn colLocation;
        /// <summary>
        /// Rights combo column, which holds the int values of eOperatorAuthorized as bound in
        /// FillCombos.
        /// </summary>
        private DataGridViewComboBoxColumn colRights;
        public Label lblDesc;
        public TextBox txtDescription;
        private Button btnPassword;
        public TextBox txtPassword;
        private Button btnNetworks;
        private CheckBox chkLimited;
        private Button btnStatusMaps;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the password, Limited, networks and status maps handlers,
        /// masks txtPassword, and places the new controls on the base form's pnlMain.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOperator));
            this.grdOperator = new DataGridView();
            this.colLocation = new DataGridViewTextBoxColumn();
            this.colRights = new DataGridViewComboBoxColumn();
            this.lblDesc = new Label();
            this.txtDescription = new TextBox();
            this.btnPassword = new Button();
            this.txtPassword = new TextBox();
            this.chkLimited = new CheckBox();
            this.btnNetworks = new Button();
            this.btnStatusMaps = new Button();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((ISupportInitialize)(this.grdOperator)).BeginInit();
            this.SuspendLayout();

            this.pnlMain.Controls.Add(this.btnStatusMaps);
            this.pnlMain.Controls.Add(this.btnNetworks);
            this.pnlMain.Controls.Add(this.chkLimited);
            this.pnlMain.Controls.Add(this.lblDesc);
            this.pnlMain.Controls.Add(this.txtDescription);
            this.pnlMain.Controls.Add(this.grdOperator);
            this.pnlMain.Controls.Add(this.txtPassword);
            resources.ApplyResources(this.pnlMain, "pnlMain");

            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            resources.ApplyResources(this.btnCancel, "btnCancel");
            resources.ApplyResources(this.btnOk, "btnOk");
            resources.ApplyResources(this.btnNew, "btnNew");

            this.grdOperator.AllowUserToAddRows = false;
            this.grdOperator.AllowUserToDeleteRows = false;
            this.grdOperator.AllowUserToResizeRows = false;
            this.grdOperator.BackgroundColor = SystemColors.Window;
            this.grdOperator.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdOperator.Columns.AddRange(new DataGridViewColumn[] { this.colLocation, this.colRights });
            resources.ApplyResources(this.grdOperator, "grdOperator");
            this.grdOperator.MultiSelect = false;
            this.grdOperator.Name = "grdOperator";
            this.grdOperator.RowHeadersVisible = false;
            this.grdOperator.RowTemplate.Height = 18;

            this.colLocation.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.Name = "colLocation";
            this.colLocation.ReadOnly = true;

            this.colRights.FillWeight = 200F;
            resources.ApplyResources(this.colRights, "colRights");
            this.colRights.Name = "colRights";

            this.lblDesc.BackColor = Color.Transparent;
            this.lblDesc.Cursor = Cursors.Default;
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.ForeColor = SystemColors.ControlText;
            this.lblDesc.Name = "lblDesc";

            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.BackColor = SystemColors.Window;
            this.txtDescription.Cursor = Cursors.IBeam;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.ForeColor = SystemColors.WindowText;
            this.txtDescription.Name = "txtDescription";

            resources.ApplyResources(this.btnPassword, "btnPassword");
            this.btnPassword.Name = "btnPassword";
            this.btnPassword.UseVisualStyleBackColor = true;
            this.btnPassword.Click += new EventHandler(this.btnPassword_Click);

            this.txtPassword.AcceptsReturn = true;
            this.txtPassword.BackColor = SystemColors.Window;
            this.txtPassword.Cursor = Cursors.IBeam;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.ForeColor = SystemColors.WindowText;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;

            resources.ApplyResources(this.chkLimited, "chkLimited");
            this.chkLimited.Name = "chkLimited";
            this.chkLimited.UseVisualStyleBackColor = true;
            this.chkLimited.CheckedChanged += new EventHandler(this.chkLimited_CheckedChanged);

            resources.ApplyResources(this.btnNetworks, "btnNetworks");
            this.btnNetworks.Name = "btnNetworks";
            this.btnNetworks.UseVisualStyleBackColor = true;
            this.btnNetworks.Click += new EventHandler(this.btnNetworks_Click);

            resources.ApplyResources(this.btnStatusMaps, "btnStatusMaps");
            this.btnStatusMaps.Name = "btnStatusMaps";
            this.btnStatusMaps.UseVisualStyleBackColor = true;
            this.btnStatusMaps.Click += new EventHandler(this.btnStatusMaps_Click);

            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnPassword);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmOperator";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.Controls.SetChildIndex(this.btnPassword, 0);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.grdOperator)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
