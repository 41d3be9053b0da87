/*
 * Edits one Dahua server entity inside the frmBaseForm workflow, which calls the overridden hooks
 * to fill combos, load the entity into controls, set defaults for a new entity and copy controls
 * back. The constructor disables OK and New for operators without full network rights, and
 * otherwise enables New only while the server reports room for more Dahua servers. OK runs the
 * add-limit check for inserts, then ValidData, which checks the TCP/IP fields, writes the controls
 * into the entity and asks the server whether the address is unique. The channel combo can only be
 * changed for a server that has not been saved yet.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IPAddressControlLib;


namespace Brarenix.Musketeer.Client
{
    public class frmDahuaServer : frmBaseForm
    {
        #region Variables, Components

        IContainer components = null;
        public Label lblAGName;
        public TextBox txtDescription;
        public GroupBox fraTcp;
        public IPAddressControl ipaddrServer;
        internal NumericUpDown nudPort;
        public Label lblTCPIPPort;
        public Label lblIPAdress;
        public Label lblFirst;
        public TextBox txtPassword;
        public Label lblDepartment;
        public TextBox txtUserName;
       
        public Label lblChanels;
        public ComboBox cmbChanels;
        /// <summary>
        /// Its CheckedChanged handler switches the channel combo on and off.
        /// </summary>
        private CheckBox cbxIsIpCamera;

        #endregion

        public frmDahuaServer(BaseEntityInfo[] baseEntityInfos, frmBaseGrid frmGrid, object rowTag, bool isUpdateOperation)
            : base(baseEntityInfos, frmGrid, rowTag, isUpdateOperation)
        {
            InitializeComponent();

            // This runs after InitializeComponent, so the inherited buttons exist. Any operator
            // right other than All makes the form view-only.
            if (Program.curOperator.Networks != eOperatorAuthorized.All)
            {
                btnOk.Enabled = false;
                btnNew.Enabled = false;
            }
            else
            {
                // A value of zero or below from the server leaves New disabled. For example, when
                // the limit is reached, New stays off even for a full-rights operator.
                btnNew.Enabled = frmServerRequest.mProtocol_CanAddDahuaServers() > 0;
            }
        }

        #region Prepare Controls

        /// <summary>
        /// A new server while the grid holds none yet (no entity to take the type from).
        /// </summary>
        protected override BaseEntityInfo GetBaseEntityInfo()
        {
            return base.GetBaseEntityInfo() ?? new DahuaServerInfo();
        }

        protected override void EntityToControls()
        {
            base.EntityToControls();
            // The cast relies on baseEntityInfo being a DahuaServerInfo, which the
            // GetBaseEntityInfo fallback provides when the grid is empty.
            DahuaServerInfo server = (DahuaServerInfo)this.baseEntityInfo;
            this.txtDescription.Text = server.tDesc;
            this.ipaddrServer.Text = server.Address ?? "0.0.0.0";
            // A new server (no port yet) keeps the form's default port.
            if (server.Port > 0)
                this.nudPort.Value = server.Port;
            this.txtUserName.Text = server.UserName;
            this.txtPassword.Text = server.Password;
            this.cbxIsIpCamera.Checked = server.IsIP;
            // Picks the combo item whose composite index equals the stored channel enum value.
            // This can only match once FillCombos has loaded the items.
            this.cmbChanels.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(this.cmbChanels, (int)server.TotalChannel);
            // An edited server keeps its channel count (SetNewEntity runs for a new one only).
            this.cmbChanels.Enabled = this.lblChanels.Enabled = !isUpdateOperation;
        }

        protected override void ControlsToEntity()
        {
            // Only the description is trimmed. The user name and password are stored exactly as
            // typed.
            DahuaServerInfo server = (DahuaServerInfo)this.baseEntityInfo;
            server.tDesc = this.txtDescription.Text.Trim();
            server.Address = this.ipaddrServer.Text;
            server.Port = (int)this.nudPort.Value;
            server.UserName = this.txtUserName.Text;
            server.Password = this.txtPassword.Text;
            server.IsIP = this.cbxIsIpCamera.Checked;
            // With no selection, or an item that is not a CompositeObject, TotalChannel keeps its
            // previous value instead of being reset.
            if (this.cmbChanels.SelectedItem is CompositeObject)
                server.TotalChannel = (eHikVisionDVRChanels)((CompositeObject)this.cmbChanels.SelectedItem).Index;
            // The base copy runs after the Dahua-specific fields have been written.
            base.ControlsToEntity();
        }

        /// <summary>
        /// Fill the combos with the values
        /// </summary>
        protected override void FillCombos()
        {
            try
            {
                base.FillCombos();

                // The items come from the enum bound under the name xmleHikVisionDVRChanels. That
                // matches the eHikVisionDVRChanels cast used when reading the selection back.
                MainGuiHelper.CompositeStringsToCombo(this.cmbChanels, MainHelper.BindToEnum("xmleHikVisionDVRChanels"), null);
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so the form still opens, possibly with an empty
                // channel list.
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        /// <summary>
        /// fill the entity with the default values
        /// </summary>
        protected override void SetNewEntity()
        {
            try
            {
                base.SetNewEntity();

                // An ID of 0 marks an entity that has not been saved. For example, with 3 Dahua
                // servers already stored, the default description becomes "Dahua", then the
                // Strings.strServer text, then 4.
                bool isNameEmpty = baseEntityInfo.ID == 0;

                if (isNameEmpty)
                {
                    this.baseEntityInfo.tDesc = "Dahua " + Strings.strServer + " " + (frmServerRequest.Common_GetEntityCount<DahuaServerInfo>() + 1);
                    this.txtDescription.Text = this.baseEntityInfo.tDesc;
                }
                else
                {
                    // A saved entity keeps its own name and only has its address shown again.
                    this.ipaddrServer.Text = ((DahuaServerInfo)this.baseEntityInfo).Address;
                }

                // The channel count can be chosen only while the entity is unsaved.
                this.cmbChanels.Enabled = isNameEmpty;
                this.lblChanels.Enabled = isNameEmpty;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }

        #endregion

        #region Control's Event Handlers

        /// <summary>
        /// Action that happens when the OK button is clicked
        /// </summary>
        protected override void OkClick()
        {
            // The limit applies only to inserts. An existing server can still be saved when no
            // more may be added.
            if (!isUpdateOperation && frmServerRequest.mProtocol_CanAddDahuaServers() <= 0)
            {
                MessageBox.Show(ErrorMessagesStrings.strLimitDahuaDVRServers_was_exceeded);
                return;
            }
            // base.OkClick is reached only after validation passes. A false result returns with
            // the form still showing its values.
            if (ValidData())
                base.OkClick();
        }


        protected override void NewClick(EventArgs e)
        {
            // After the base reset, the connection fields are cleared, but nudPort keeps whatever
            // value it last held.
            base.NewClick(e);

            //reset creating
            this.ipaddrServer.Text = "0.0.0.0";
            this.txtPassword.Text = "";
            this.txtUserName.Text = ""; 
            
            this.cmbChanels.Enabled = true;
            this.lblChanels.Enabled = true;

            // Uses the same count-plus-one naming as SetNewEntity.
            this.txtDescription.Text = "Dahua " + Strings.strServer + " " + (frmServerRequest.Common_GetEntityCount<DahuaServerInfo>() + 1);
        }


        #endregion

        #region Validation

        /// <summary>
        /// Checks that all the data entered in the form is valid
        /// </summary>
        private bool ValidData()
        {
            try
            {
                // The message is the same for a bad address and a bad port.
                if (!HardwareHelper.TCPIP_OK(ipaddrServer, nudPort))
                {
                    MessageBox.Show(Strings.strWrongConfiguration);
                    return false;
                }

                //validate that address does not exist yet
                ((DahuaServerInfo)this.baseEntityInfo).Address = this.ipaddrServer.Text;
                // Writes every control into the entity before the uniqueness query, so the query
                // sees the current values. The entity keeps these edits even if the address then
                // turns out to be taken.
                ControlsToEntity();

                // The server compares the address against the other stored Dahua servers.
                if (!frmServerRequest.DahuaServer_IsAddressUnique((DahuaServerInfo)this.baseEntityInfo))
                {
                    MessageBox.Show(ErrorMessagesStrings.strThis_connection_is_already_used);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
            // Reached only after an exception, which has already been logged, so OK does nothing.
            return false;
        }

        #endregion


        private void cbxIsIpCamera_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking always disables the combo, while checking re-enables it only for a new
            // server.
            this.cmbChanels.Enabled = this.cbxIsIpCamera.Checked && !isUpdateOperation;
        }

        #region GUI

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The port box allows values from its default minimum up to 100000 and starts at 8554.
        /// EntityToControls keeps that starting value when the entity's port is 0.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDahuaServer));
            this.lblAGName = new Label();
            this.txtDescription = new TextBox();
            this.fraTcp = new GroupBox();
            this.lblFirst = new Label();
            this.txtPassword = new TextBox();
            this.lblDepartment = new Label();
            this.ipaddrServer = new IPAddressControl();
            this.nudPort = new NumericUpDown();
            this.lblTCPIPPort = new Label();
            this.lblIPAdress = new Label();
            this.txtUserName = new TextBox();
            this.lblChanels = new Label();
            this.cmbChanels = new ComboBox();
            this.cbxIsIpCamera = new CheckBox();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.fraTcp.SuspendLayout();
            ((ISupportInitialize)(this.nudPort)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cbxIsIpCamera);
            this.pnlMain.Controls.Add(this.cmbChanels);
            this.pnlMain.Controls.Add(this.fraTcp);
            this.pnlMain.Controls.Add(this.lblChanels);
            this.pnlMain.Controls.Add(this.lblAGName);
            this.pnlMain.Controls.Add(this.txtDescription);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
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
            // lblAGName
            // 
            this.lblAGName.BackColor = Color.Transparent;
            this.lblAGName.Cursor = Cursors.Default;
            this.lblAGName.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this.lblAGName, "lblAGName");
            this.lblAGName.Name = "lblAGName";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.BackColor = SystemColors.Window;
            this.txtDescription.Cursor = Cursors.IBeam;
            this.txtDescription.ForeColor = SystemColors.WindowText;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // fraTcp
            // 
            this.fraTcp.BackColor = Color.Transparent;
            this.fraTcp.Controls.Add(this.lblFirst);
            this.fraTcp.Controls.Add(this.txtPassword);
            this.fraTcp.Controls.Add(this.lblDepartment);
            this.fraTcp.Controls.Add(this.ipaddrServer);
            this.fraTcp.Controls.Add(this.nudPort);
            this.fraTcp.Controls.Add(this.lblTCPIPPort);
            this.fraTcp.Controls.Add(this.lblIPAdress);
            this.fraTcp.Controls.Add(this.txtUserName);
            this.fraTcp.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this.fraTcp, "fraTcp");
            this.fraTcp.Name = "fraTcp";
            this.fraTcp.TabStop = false;
            // 
            // lblFirst
            // 
            this.lblFirst.BackColor = Color.Transparent;
            this.lblFirst.Cursor = Cursors.Default;
            this.lblFirst.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this.lblFirst, "lblFirst");
            this.lblFirst.Name = "lblFirst";
            // 
            // txtPassword
            // 
            this.txtPassword.AcceptsReturn = true;
            this.txtPassword.BackColor = SystemColors.Window;
            this.txtPassword.Cursor = Cursors.IBeam;
            this.txtPassword.ForeColor = SystemColors.WindowText;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            // 
            // lblDepartment
            // 
            this.lblDepartment.BackColor = Color.Transparent;
            this.lblDepartment.Cursor = Cursors.Default;
            this.lblDepartment.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.Name = "lblDepartment";
            // 
            // ipaddrServer
            // 
            this.ipaddrServer.AllowInternalTab = false;
            this.ipaddrServer.AutoHeight = true;
            this.ipaddrServer.BackColor = SystemColors.Window;
            this.ipaddrServer.BorderStyle = BorderStyle.Fixed3D;
            this.ipaddrServer.Cursor = Cursors.IBeam;
            resources.ApplyResources(this.ipaddrServer, "ipaddrServer");
            this.ipaddrServer.Name = "ipaddrServer";
            this.ipaddrServer.ReadOnly = false;
            // 
            // nudPort
            // 
            resources.ApplyResources(this.nudPort, "nudPort");
            this.nudPort.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nudPort.Name = "nudPort";
            this.nudPort.Value = new decimal(new int[] { 8554, 0, 0, 0 });
            // 
            // lblTCPIPPort
            // 
            this.lblTCPIPPort.BackColor = Color.Transparent;
            this.lblTCPIPPort.Cursor = Cursors.Default;
            this.lblTCPIPPort.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this.lblTCPIPPort, "lblTCPIPPort");
            this.lblTCPIPPort.Name = "lblTCPIPPort";
            // 
            // lblIPAdress
            // 
            this.lblIPAdress.BackColor = Color.Transparent;
            this.lblIPAdress.Cursor = Cursors.Default;
            this.lblIPAdress.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this.lblIPAdress, "lblIPAdress");
            this.lblIPAdress.Name = "lblIPAdress";
            // 
            // txtUserName
            // 
            this.txtUserName.AcceptsReturn = true;
            this.txtUserName.BackColor = SystemColors.Window;
            this.txtUserName.Cursor = Cursors.IBeam;
            this.txtUserName.ForeColor = SystemColors.WindowText;
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            // 
            // lblChanels
            // 
            this.lblChanels.BackColor = Color.Transparent;
            this.lblChanels.Cursor = Cursors.Default;
            this.lblChanels.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this.lblChanels, "lblChanels");
            this.lblChanels.Name = "lblChanels";
            // 
            // cmbChanels
            // 
            this.cmbChanels.BackColor = SystemColors.Window;
            this.cmbChanels.Cursor = Cursors.Default;
            this.cmbChanels.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbChanels.ForeColor = SystemColors.WindowText;
            resources.ApplyResources(this.cmbChanels, "cmbChanels");
            this.cmbChanels.Name = "cmbChanels";
            // 
            // cbxIsIpCamera
            // 
            resources.ApplyResources(this.cbxIsIpCamera, "cbxIsIpCamera");
            this.cbxIsIpCamera.Name = "cbxIsIpCamera";
            this.cbxIsIpCamera.UseVisualStyleBackColor = true;
            this.cbxIsIpCamera.CheckedChanged += new EventHandler(this.cbxIsIpCamera_CheckedChanged);
            // 
            // frmDahuaServer
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmDahuaServer";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.fraTcp.ResumeLayout(false);
            this.fraTcp.PerformLayout();
            ((ISupportInitialize)(this.nudPort)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
