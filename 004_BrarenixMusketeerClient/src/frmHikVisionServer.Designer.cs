namespace Brarenix.Musketeer.Client
{
    partial class frmHikVisionServer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHikVisionServer));
            this.lblAGName = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.fraTcp = new System.Windows.Forms.GroupBox();
            this.lblFirst = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.ipaddrServer = new IPAddressControlLib.IPAddressControl();
            this.nudPort = new System.Windows.Forms.NumericUpDown();
            this.lblTCPIPPort = new System.Windows.Forms.Label();
            this.lblIPAdress = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblChanels = new System.Windows.Forms.Label();
            this.cmbChanels = new System.Windows.Forms.ComboBox();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.fraTcp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblChanels);
            this.pnlMain.Controls.Add(this.cmbChanels);
            this.pnlMain.Controls.Add(this.fraTcp);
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
            this.lblAGName.BackColor = System.Drawing.Color.Transparent;
            this.lblAGName.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblAGName, "lblAGName");
            this.lblAGName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAGName.Name = "lblAGName";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescription.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDescription.Name = "txtDescription";
            // 
            // fraTcp
            // 
            this.fraTcp.BackColor = System.Drawing.Color.Transparent;
            this.fraTcp.Controls.Add(this.lblFirst);
            this.fraTcp.Controls.Add(this.txtPassword);
            this.fraTcp.Controls.Add(this.lblDepartment);
            this.fraTcp.Controls.Add(this.ipaddrServer);
            this.fraTcp.Controls.Add(this.nudPort);
            this.fraTcp.Controls.Add(this.lblTCPIPPort);
            this.fraTcp.Controls.Add(this.lblIPAdress);
            this.fraTcp.Controls.Add(this.txtUserName);
            resources.ApplyResources(this.fraTcp, "fraTcp");
            this.fraTcp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fraTcp.Name = "fraTcp";
            this.fraTcp.TabStop = false;
            // 
            // lblFirst
            // 
            resources.ApplyResources(this.lblFirst, "lblFirst");
            this.lblFirst.BackColor = System.Drawing.Color.Transparent;
            this.lblFirst.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFirst.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFirst.Name = "lblFirst";
            // 
            // txtPassword
            // 
            this.txtPassword.AcceptsReturn = true;
            this.txtPassword.BackColor = System.Drawing.SystemColors.Window;
            this.txtPassword.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPassword.Name = "txtPassword";
            // 
            // lblDepartment
            // 
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.BackColor = System.Drawing.Color.Transparent;
            this.lblDepartment.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDepartment.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDepartment.Name = "lblDepartment";
            // 
            // ipaddrServer
            // 
            this.ipaddrServer.AllowInternalTab = false;
            this.ipaddrServer.AutoHeight = true;
            this.ipaddrServer.BackColor = System.Drawing.SystemColors.Window;
            this.ipaddrServer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipaddrServer.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.ipaddrServer, "ipaddrServer");
            this.ipaddrServer.Name = "ipaddrServer";
            this.ipaddrServer.ReadOnly = false;
            // 
            // nudPort
            // 
            resources.ApplyResources(this.nudPort, "nudPort");
            this.nudPort.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudPort.Name = "nudPort";
            this.nudPort.Value = new decimal(new int[] {
            8554,
            0,
            0,
            0});
            // 
            // lblTCPIPPort
            // 
            resources.ApplyResources(this.lblTCPIPPort, "lblTCPIPPort");
            this.lblTCPIPPort.BackColor = System.Drawing.Color.Transparent;
            this.lblTCPIPPort.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTCPIPPort.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTCPIPPort.Name = "lblTCPIPPort";
            // 
            // lblIPAdress
            // 
            resources.ApplyResources(this.lblIPAdress, "lblIPAdress");
            this.lblIPAdress.BackColor = System.Drawing.Color.Transparent;
            this.lblIPAdress.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblIPAdress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblIPAdress.Name = "lblIPAdress";
            // 
            // txtUserName
            // 
            this.txtUserName.AcceptsReturn = true;
            this.txtUserName.BackColor = System.Drawing.SystemColors.Window;
            this.txtUserName.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtUserName.Name = "txtUserName";
            // 
            // lblChanels
            // 
            this.lblChanels.BackColor = System.Drawing.Color.Transparent;
            this.lblChanels.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblChanels, "lblChanels");
            this.lblChanels.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblChanels.Name = "lblChanels";
            // 
            // cmbChanels
            // 
            this.cmbChanels.BackColor = System.Drawing.SystemColors.Window;
            this.cmbChanels.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbChanels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbChanels, "cmbChanels");
            this.cmbChanels.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbChanels.Name = "cmbChanels";
            // 
            // frmHikVisionServer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmHikVisionServer";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.fraTcp.ResumeLayout(false);
            this.fraTcp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
            this.ResumeLayout(false);

        }
        public System.Windows.Forms.Label lblAGName;
        public System.Windows.Forms.TextBox txtDescription;
        public System.Windows.Forms.GroupBox fraTcp;
        public IPAddressControlLib.IPAddressControl ipaddrServer;
        internal System.Windows.Forms.NumericUpDown nudPort;
        public System.Windows.Forms.Label lblTCPIPPort;
        public System.Windows.Forms.Label lblIPAdress;
        public System.Windows.Forms.Label lblFirst;
        public System.Windows.Forms.TextBox txtPassword;
        public System.Windows.Forms.Label lblDepartment;
        public System.Windows.Forms.TextBox txtUserName;
        public System.Windows.Forms.Label lblChanels;
        public System.Windows.Forms.ComboBox cmbChanels;
        #endregion
    }
}
