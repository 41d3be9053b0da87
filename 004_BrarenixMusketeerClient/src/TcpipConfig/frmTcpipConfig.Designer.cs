namespace Brarenix.Musketeer.Client.TcpipConfig
{
    partial class frmTcpipConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTcpipConfig));
            this.btnSearch = new System.Windows.Forms.Button();
            this.grdItemsFound = new System.Windows.Forms.DataGridView();
            this.colMac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConfiguration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.grpConfiguration = new System.Windows.Forms.GroupBox();
            this.chkDHCPMode = new System.Windows.Forms.CheckBox();
            this.cmbGatewayType = new System.Windows.Forms.ComboBox();
            this.lblGatewayType = new System.Windows.Forms.Label();
            this.txtServerPort = new NumericTextBox();
            this.txtLocalPort = new NumericTextBox();
            this.lblServerPort = new System.Windows.Forms.Label();
            this.ipcServerIp = new IPAddressControlLib.IPAddressControl();
            this.lblServerIP = new System.Windows.Forms.Label();
            this.lblSerialSpeed = new System.Windows.Forms.Label();
            this.lblLocalPort = new System.Windows.Forms.Label();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.lblGateway = new System.Windows.Forms.Label();
            this.lblSubnet = new System.Windows.Forms.Label();
            this.lblLocalIp = new System.Windows.Forms.Label();
            this.ipcGateway = new IPAddressControlLib.IPAddressControl();
            this.ipcSubnet = new IPAddressControlLib.IPAddressControl();
            this.ipcLocalIp = new IPAddressControlLib.IPAddressControl();
            this.grpMode = new System.Windows.Forms.GroupBox();
            this.radClient = new System.Windows.Forms.RadioButton();
            this.radServer = new System.Windows.Forms.RadioButton();
            this.radMixed = new System.Windows.Forms.RadioButton();
            this.compositeObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.eSerialSpeedBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnOk = new System.Windows.Forms.Button();
            this.grpSearchOptions = new System.Windows.Forms.GroupBox();
            this.ipcDirectIpAddress = new IPAddressControlLib.IPAddressControl();
            this.mcDirectMacAddress = new ISEAGE.May610.Diagrammer.matb();
            this.rbAllMdn32 = new System.Windows.Forms.RadioButton();
            this.rbDirectIp = new System.Windows.Forms.RadioButton();
            this.rbDirectMac = new System.Windows.Forms.RadioButton();
            this.lblFoundNetworks = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdItemsFound)).BeginInit();
            this.grpConfiguration.SuspendLayout();
            this.grpMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.compositeObjectBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eSerialSpeedBindingSource)).BeginInit();
            this.grpSearchOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.TabStop = false;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grdItemsFound
            // 
            this.grdItemsFound.AllowUserToAddRows = false;
            this.grdItemsFound.AllowUserToDeleteRows = false;
            this.grdItemsFound.AllowUserToResizeColumns = false;
            this.grdItemsFound.AllowUserToResizeRows = false;
            this.grdItemsFound.BackgroundColor = System.Drawing.Color.White;
            this.grdItemsFound.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdItemsFound.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMac,
            this.colStatus,
            this.colConfiguration,
            this.colVersion});
            resources.ApplyResources(this.grdItemsFound, "grdItemsFound");
            this.grdItemsFound.MultiSelect = false;
            this.grdItemsFound.Name = "grdItemsFound";
            this.grdItemsFound.RowHeadersVisible = false;
            this.grdItemsFound.RowTemplate.Height = 18;
            this.grdItemsFound.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdItemsFound.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdItemsFound_RowEnter);
            // 
            // colMac
            // 
            this.colMac.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colMac.FillWeight = 169.5432F;
            resources.ApplyResources(this.colMac, "colMac");
            this.colMac.Name = "colMac";
            this.colMac.ReadOnly = true;
            this.colMac.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.Name = "colStatus";
            // 
            // colConfiguration
            // 
            resources.ApplyResources(this.colConfiguration, "colConfiguration");
            this.colConfiguration.Name = "colConfiguration";
            // 
            // colVersion
            // 
            this.colVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colVersion.FillWeight = 30.45686F;
            resources.ApplyResources(this.colVersion, "colVersion");
            this.colVersion.Name = "colVersion";
            this.colVersion.ReadOnly = true;
            this.colVersion.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // grpConfiguration
            // 
            this.grpConfiguration.Controls.Add(this.chkDHCPMode);
            this.grpConfiguration.Controls.Add(this.cmbGatewayType);
            this.grpConfiguration.Controls.Add(this.lblGatewayType);
            this.grpConfiguration.Controls.Add(this.txtServerPort);
            this.grpConfiguration.Controls.Add(this.txtLocalPort);
            this.grpConfiguration.Controls.Add(this.btnApply);
            this.grpConfiguration.Controls.Add(this.lblServerPort);
            this.grpConfiguration.Controls.Add(this.ipcServerIp);
            this.grpConfiguration.Controls.Add(this.lblServerIP);
            this.grpConfiguration.Controls.Add(this.lblSerialSpeed);
            this.grpConfiguration.Controls.Add(this.lblLocalPort);
            this.grpConfiguration.Controls.Add(this.cmbSpeed);
            this.grpConfiguration.Controls.Add(this.lblGateway);
            this.grpConfiguration.Controls.Add(this.lblSubnet);
            this.grpConfiguration.Controls.Add(this.lblLocalIp);
            this.grpConfiguration.Controls.Add(this.ipcGateway);
            this.grpConfiguration.Controls.Add(this.ipcSubnet);
            this.grpConfiguration.Controls.Add(this.ipcLocalIp);
            this.grpConfiguration.Controls.Add(this.grpMode);
            resources.ApplyResources(this.grpConfiguration, "grpConfiguration");
            this.grpConfiguration.Name = "grpConfiguration";
            this.grpConfiguration.TabStop = false;
            // 
            // chkDHCPMode
            // 
            resources.ApplyResources(this.chkDHCPMode, "chkDHCPMode");
            this.chkDHCPMode.Name = "chkDHCPMode";
            this.chkDHCPMode.UseVisualStyleBackColor = true;
            // 
            // cmbGatewayType
            // 
            this.cmbGatewayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGatewayType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbGatewayType, "cmbGatewayType");
            this.cmbGatewayType.Name = "cmbGatewayType";
            // 
            // lblGatewayType
            // 
            resources.ApplyResources(this.lblGatewayType, "lblGatewayType");
            this.lblGatewayType.Name = "lblGatewayType";
            // 
            // txtServerPort
            // 
            resources.ApplyResources(this.txtServerPort, "txtServerPort");
            this.txtServerPort.MaxNumber = 65534;
            this.txtServerPort.Name = "txtServerPort";
            // 
            // txtLocalPort
            // 
            resources.ApplyResources(this.txtLocalPort, "txtLocalPort");
            this.txtLocalPort.MaxNumber = 65534;
            this.txtLocalPort.Name = "txtLocalPort";
            // 
            // lblServerPort
            // 
            resources.ApplyResources(this.lblServerPort, "lblServerPort");
            this.lblServerPort.Name = "lblServerPort";
            // 
            // ipcServerIp
            // 
            this.ipcServerIp.AllowInternalTab = false;
            this.ipcServerIp.AutoHeight = true;
            this.ipcServerIp.BackColor = System.Drawing.SystemColors.Window;
            this.ipcServerIp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipcServerIp.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.ipcServerIp, "ipcServerIp");
            this.ipcServerIp.Name = "ipcServerIp";
            this.ipcServerIp.ReadOnly = false;
            // 
            // lblServerIP
            // 
            resources.ApplyResources(this.lblServerIP, "lblServerIP");
            this.lblServerIP.Name = "lblServerIP";
            // 
            // lblSerialSpeed
            // 
            resources.ApplyResources(this.lblSerialSpeed, "lblSerialSpeed");
            this.lblSerialSpeed.Name = "lblSerialSpeed";
            // 
            // lblLocalPort
            // 
            resources.ApplyResources(this.lblLocalPort, "lblLocalPort");
            this.lblLocalPort.Name = "lblLocalPort";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.DisplayMember = "Object";
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSpeed, "cmbSpeed");
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.ValueMember = "Object";
            // 
            // lblGateway
            // 
            resources.ApplyResources(this.lblGateway, "lblGateway");
            this.lblGateway.Name = "lblGateway";
            // 
            // lblSubnet
            // 
            resources.ApplyResources(this.lblSubnet, "lblSubnet");
            this.lblSubnet.Name = "lblSubnet";
            // 
            // lblLocalIp
            // 
            resources.ApplyResources(this.lblLocalIp, "lblLocalIp");
            this.lblLocalIp.Name = "lblLocalIp";
            // 
            // ipcGateway
            // 
            this.ipcGateway.AllowInternalTab = false;
            this.ipcGateway.AutoHeight = true;
            this.ipcGateway.BackColor = System.Drawing.SystemColors.Window;
            this.ipcGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipcGateway.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.ipcGateway, "ipcGateway");
            this.ipcGateway.Name = "ipcGateway";
            this.ipcGateway.ReadOnly = false;
            // 
            // ipcSubnet
            // 
            this.ipcSubnet.AllowInternalTab = false;
            this.ipcSubnet.AutoHeight = true;
            this.ipcSubnet.BackColor = System.Drawing.SystemColors.Window;
            this.ipcSubnet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipcSubnet.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.ipcSubnet, "ipcSubnet");
            this.ipcSubnet.Name = "ipcSubnet";
            this.ipcSubnet.ReadOnly = false;
            // 
            // ipcLocalIp
            // 
            this.ipcLocalIp.AllowInternalTab = false;
            this.ipcLocalIp.AutoHeight = true;
            this.ipcLocalIp.BackColor = System.Drawing.SystemColors.Window;
            this.ipcLocalIp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipcLocalIp.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.ipcLocalIp, "ipcLocalIp");
            this.ipcLocalIp.Name = "ipcLocalIp";
            this.ipcLocalIp.ReadOnly = false;
            // 
            // grpMode
            // 
            this.grpMode.Controls.Add(this.radClient);
            this.grpMode.Controls.Add(this.radServer);
            this.grpMode.Controls.Add(this.radMixed);
            resources.ApplyResources(this.grpMode, "grpMode");
            this.grpMode.Name = "grpMode";
            this.grpMode.TabStop = false;
            // 
            // radClient
            // 
            resources.ApplyResources(this.radClient, "radClient");
            this.radClient.Name = "radClient";
            this.radClient.UseVisualStyleBackColor = true;
            // 
            // radServer
            // 
            resources.ApplyResources(this.radServer, "radServer");
            this.radServer.Checked = true;
            this.radServer.Name = "radServer";
            this.radServer.TabStop = true;
            this.radServer.UseVisualStyleBackColor = true;
            // 
            // radMixed
            // 
            resources.ApplyResources(this.radMixed, "radMixed");
            this.radMixed.Name = "radMixed";
            this.radMixed.UseVisualStyleBackColor = true;
            // 
            // compositeObjectBindingSource
            // 
            this.compositeObjectBindingSource.DataSource = typeof(Brarenix.Musketeer.Shared.CommonHelpers.CompositeObject);
            // 
            // eSerialSpeedBindingSource
            // 
            this.eSerialSpeedBindingSource.DataSource = this.compositeObjectBindingSource;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // grpSearchOptions
            // 
            this.grpSearchOptions.Controls.Add(this.ipcDirectIpAddress);
            this.grpSearchOptions.Controls.Add(this.mcDirectMacAddress);
            this.grpSearchOptions.Controls.Add(this.rbAllMdn32);
            this.grpSearchOptions.Controls.Add(this.rbDirectIp);
            this.grpSearchOptions.Controls.Add(this.rbDirectMac);
            this.grpSearchOptions.Controls.Add(this.btnSearch);
            resources.ApplyResources(this.grpSearchOptions, "grpSearchOptions");
            this.grpSearchOptions.Name = "grpSearchOptions";
            this.grpSearchOptions.TabStop = false;
            // 
            // ipcDirectIpAddress
            // 
            this.ipcDirectIpAddress.AllowInternalTab = false;
            this.ipcDirectIpAddress.AutoHeight = true;
            this.ipcDirectIpAddress.BackColor = System.Drawing.SystemColors.Window;
            this.ipcDirectIpAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipcDirectIpAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.ipcDirectIpAddress, "ipcDirectIpAddress");
            this.ipcDirectIpAddress.Name = "ipcDirectIpAddress";
            this.ipcDirectIpAddress.ReadOnly = false;
            // 
            // mcDirectMacAddress
            // 
            this.mcDirectMacAddress.BackColor = System.Drawing.SystemColors.Window;
            this.mcDirectMacAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.mcDirectMacAddress, "mcDirectMacAddress");
            this.mcDirectMacAddress.Name = "mcDirectMacAddress";
            // 
            // rbAllMdn32
            // 
            resources.ApplyResources(this.rbAllMdn32, "rbAllMdn32");
            this.rbAllMdn32.Checked = true;
            this.rbAllMdn32.Name = "rbAllMdn32";
            this.rbAllMdn32.TabStop = true;
            this.rbAllMdn32.UseVisualStyleBackColor = true;
            this.rbAllMdn32.CheckedChanged += new System.EventHandler(this.rbAllMdn32_CheckedChanged);
            // 
            // rbDirectIp
            // 
            resources.ApplyResources(this.rbDirectIp, "rbDirectIp");
            this.rbDirectIp.Name = "rbDirectIp";
            this.rbDirectIp.UseVisualStyleBackColor = true;
            this.rbDirectIp.CheckedChanged += new System.EventHandler(this.rbDirectIp_CheckedChanged);
            // 
            // rbDirectMac
            // 
            resources.ApplyResources(this.rbDirectMac, "rbDirectMac");
            this.rbDirectMac.Name = "rbDirectMac";
            this.rbDirectMac.UseVisualStyleBackColor = true;
            this.rbDirectMac.CheckedChanged += new System.EventHandler(this.rbDirectMac_CheckedChanged);
            // 
            // lblFoundNetworks
            // 
            resources.ApplyResources(this.lblFoundNetworks, "lblFoundNetworks");
            this.lblFoundNetworks.Name = "lblFoundNetworks";
            // 
            // frmTcpipConfig
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblFoundNetworks);
            this.Controls.Add(this.grpSearchOptions);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpConfiguration);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.grdItemsFound);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTcpipConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.grdItemsFound)).EndInit();
            this.grpConfiguration.ResumeLayout(false);
            this.grpConfiguration.PerformLayout();
            this.grpMode.ResumeLayout(false);
            this.grpMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.compositeObjectBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eSerialSpeedBindingSource)).EndInit();
            this.grpSearchOptions.ResumeLayout(false);
            this.grpSearchOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.DataGridView grdItemsFound;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.GroupBox grpConfiguration;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.Label lblSubnet;
        private System.Windows.Forms.Label lblLocalIp;
        private IPAddressControlLib.IPAddressControl ipcGateway;
        private IPAddressControlLib.IPAddressControl ipcSubnet;
        private IPAddressControlLib.IPAddressControl ipcLocalIp;
        private System.Windows.Forms.Label lblSerialSpeed;
        private System.Windows.Forms.Label lblLocalPort;
        private System.Windows.Forms.ComboBox cmbSpeed;
        private System.Windows.Forms.BindingSource compositeObjectBindingSource;
        private System.Windows.Forms.BindingSource eSerialSpeedBindingSource;
        private System.Windows.Forms.Label lblServerIP;
        private System.Windows.Forms.Label lblServerPort;
        private IPAddressControlLib.IPAddressControl ipcServerIp;
        private NumericTextBox txtLocalPort;
        private NumericTextBox txtServerPort;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox grpSearchOptions;
        private System.Windows.Forms.RadioButton rbAllMdn32;
        private System.Windows.Forms.RadioButton rbDirectIp;
        private System.Windows.Forms.RadioButton rbDirectMac;
        private IPAddressControlLib.IPAddressControl ipcDirectIpAddress;
        private ISEAGE.May610.Diagrammer.matb mcDirectMacAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMac;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colConfiguration;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVersion;
        private System.Windows.Forms.ComboBox cmbGatewayType;
        private System.Windows.Forms.Label lblGatewayType;
        private System.Windows.Forms.GroupBox grpMode;
        private System.Windows.Forms.RadioButton radClient;
        private System.Windows.Forms.RadioButton radMixed;
        private System.Windows.Forms.RadioButton radServer;
        private System.Windows.Forms.CheckBox chkDHCPMode;
        private System.Windows.Forms.Label lblFoundNetworks;
    }
}
