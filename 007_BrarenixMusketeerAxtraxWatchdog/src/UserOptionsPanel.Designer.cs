namespace Brarenix.Musketeer.AxtraxWatchdog
{
    partial class UserOptionsPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserOptionsPanel));
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.grpTimeKeeper = new System.Windows.Forms.GroupBox();
            this.btnTKRestart = new System.Windows.Forms.Button();
            this.lblTKStatus = new System.Windows.Forms.Label();
            this.grpLocalIP = new System.Windows.Forms.GroupBox();
            this.ipaStaticIP = new IPAddressControlLib.IPAddressControl();
            this.chkStaticIP = new System.Windows.Forms.CheckBox();
            this.btnlblReportsDir = new System.Windows.Forms.Button();
            this.txtlblReportsDir = new System.Windows.Forms.TextBox();
            this.grpReportDir = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.progressBarTest = new System.Windows.Forms.ProgressBar();
            this.txtSMTPSmtpPort = new System.Windows.Forms.NumericUpDown();
            this.lblTest = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSMTPBoxPassword = new System.Windows.Forms.TextBox();
            this.txtSMTPBoxUser = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSMTPBoxHost = new System.Windows.Forms.TextBox();
            this.chkSMTPBoxSSL = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlControls.SuspendLayout();
            this.grpTimeKeeper.SuspendLayout();
            this.grpLocalIP.SuspendLayout();
            this.grpReportDir.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSMTPSmtpPort)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.groupBox1);
            this.pnlControls.Controls.Add(this.grpReportDir);
            this.pnlControls.Controls.Add(this.grpLocalIP);
            this.pnlControls.Controls.Add(this.grpTimeKeeper);
            resources.ApplyResources(this.pnlControls, "pnlControls");
            this.pnlControls.VisibleChanged += new System.EventHandler(this.pnlControls_VisibleChanged);
            this.pnlControls.Controls.SetChildIndex(this.grpTimeKeeper, 0);
            this.pnlControls.Controls.SetChildIndex(this.grpLocalIP, 0);
            this.pnlControls.Controls.SetChildIndex(this.grpReportDir, 0);
            this.pnlControls.Controls.SetChildIndex(this.groupBox1, 0);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            // 
            // pnlBottom
            // 
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // grpTimeKeeper
            // 
            this.grpTimeKeeper.Controls.Add(this.btnTKRestart);
            this.grpTimeKeeper.Controls.Add(this.lblTKStatus);
            resources.ApplyResources(this.grpTimeKeeper, "grpTimeKeeper");
            this.grpTimeKeeper.Name = "grpTimeKeeper";
            this.grpTimeKeeper.TabStop = false;
            // 
            // btnTKRestart
            // 
            resources.ApplyResources(this.btnTKRestart, "btnTKRestart");
            this.btnTKRestart.Name = "btnTKRestart";
            this.btnTKRestart.UseVisualStyleBackColor = true;
            this.btnTKRestart.Click += new System.EventHandler(this.btnTKRestart_Click);
            // 
            // lblTKStatus
            // 
            resources.ApplyResources(this.lblTKStatus, "lblTKStatus");
            this.lblTKStatus.Name = "lblTKStatus";
            // 
            // grpLocalIP
            // 
            this.grpLocalIP.Controls.Add(this.ipaStaticIP);
            this.grpLocalIP.Controls.Add(this.chkStaticIP);
            resources.ApplyResources(this.grpLocalIP, "grpLocalIP");
            this.grpLocalIP.Name = "grpLocalIP";
            this.grpLocalIP.TabStop = false;
            // 
            // ipaStaticIP
            // 
            this.ipaStaticIP.AllowInternalTab = false;
            this.ipaStaticIP.AutoHeight = true;
            this.ipaStaticIP.BackColor = System.Drawing.SystemColors.Window;
            this.ipaStaticIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipaStaticIP.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.ipaStaticIP, "ipaStaticIP");
            this.ipaStaticIP.Name = "ipaStaticIP";
            this.ipaStaticIP.ReadOnly = false;
            this.ipaStaticIP.Leave += new System.EventHandler(this.ipaStaticIP_Leave);
            // 
            // chkStaticIP
            // 
            resources.ApplyResources(this.chkStaticIP, "chkStaticIP");
            this.chkStaticIP.Name = "chkStaticIP";
            this.chkStaticIP.UseVisualStyleBackColor = true;
            this.chkStaticIP.CheckedChanged += new System.EventHandler(this.chkStaticIP_CheckedChanged);
            // 
            // btnlblReportsDir
            // 
            resources.ApplyResources(this.btnlblReportsDir, "btnlblReportsDir");
            this.btnlblReportsDir.Name = "btnlblReportsDir";
            this.btnlblReportsDir.UseVisualStyleBackColor = true;
            this.btnlblReportsDir.Click += new System.EventHandler(this.btnlblReportsDir_Click);
            // 
            // txtlblReportsDir
            // 
            resources.ApplyResources(this.txtlblReportsDir, "txtlblReportsDir");
            this.txtlblReportsDir.Name = "txtlblReportsDir";
            this.txtlblReportsDir.ReadOnly = true;
            // 
            // grpReportDir
            // 
            this.grpReportDir.Controls.Add(this.txtlblReportsDir);
            this.grpReportDir.Controls.Add(this.btnlblReportsDir);
            resources.ApplyResources(this.grpReportDir, "grpReportDir");
            this.grpReportDir.Name = "grpReportDir";
            this.grpReportDir.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.progressBarTest);
            this.groupBox1.Controls.Add(this.txtSMTPSmtpPort);
            this.groupBox1.Controls.Add(this.lblTest);
            this.groupBox1.Controls.Add(this.btnTest);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtSMTPBoxPassword);
            this.groupBox1.Controls.Add(this.txtSMTPBoxUser);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtSMTPBoxHost);
            this.groupBox1.Controls.Add(this.chkSMTPBoxSSL);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // progressBarTest
            // 
            resources.ApplyResources(this.progressBarTest, "progressBarTest");
            this.progressBarTest.MarqueeAnimationSpeed = 30;
            this.progressBarTest.Name = "progressBarTest";
            this.progressBarTest.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // txtSMTPSmtpPort
            // 
            resources.ApplyResources(this.txtSMTPSmtpPort, "txtSMTPSmtpPort");
            this.txtSMTPSmtpPort.Maximum = new decimal(new int[] {65555,
            0,
            0,
            0});
            this.txtSMTPSmtpPort.Name = "txtSMTPSmtpPort";
            this.txtSMTPSmtpPort.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.txtSMTPSmtpPort.ValueChanged += new System.EventHandler(this.txtSMTPSmtpPort_ValueChanged);
            // 
            // lblTest
            // 
            resources.ApplyResources(this.lblTest, "lblTest");
            this.lblTest.Name = "lblTest";
            // 
            // btnTest
            // 
            this.btnTest.Image = global::Brarenix.Musketeer.AxtraxWatchdog.Properties.Resources.SMTP_FAIL;
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtSMTPBoxPassword
            // 
            resources.ApplyResources(this.txtSMTPBoxPassword, "txtSMTPBoxPassword");
            this.txtSMTPBoxPassword.Name = "txtSMTPBoxPassword";
            this.txtSMTPBoxPassword.TextChanged += new System.EventHandler(this.txtSMTPBoxPassword_TextChanged);
            // 
            // txtSMTPBoxUser
            // 
            resources.ApplyResources(this.txtSMTPBoxUser, "txtSMTPBoxUser");
            this.txtSMTPBoxUser.Name = "txtSMTPBoxUser";
            this.txtSMTPBoxUser.TextChanged += new System.EventHandler(this.txtSMTPBoxUser_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtSMTPBoxHost
            // 
            resources.ApplyResources(this.txtSMTPBoxHost, "txtSMTPBoxHost");
            this.txtSMTPBoxHost.Name = "txtSMTPBoxHost";
            this.txtSMTPBoxHost.TextChanged += new System.EventHandler(this.txtSMTPBoxHost_TextChanged);
            // 
            // chkSMTPBoxSSL
            // 
            resources.ApplyResources(this.chkSMTPBoxSSL, "chkSMTPBoxSSL");
            this.chkSMTPBoxSSL.Name = "chkSMTPBoxSSL";
            this.chkSMTPBoxSSL.UseVisualStyleBackColor = true;
            this.chkSMTPBoxSSL.CheckedChanged += new System.EventHandler(this.chkSMTPBoxSSL_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // UserOptionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserOptionsPanel";
            this.pnlControls.ResumeLayout(false);
            this.grpTimeKeeper.ResumeLayout(false);
            this.grpTimeKeeper.PerformLayout();
            this.grpLocalIP.ResumeLayout(false);
            this.grpLocalIP.PerformLayout();
            this.grpReportDir.ResumeLayout(false);
            this.grpReportDir.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSMTPSmtpPort)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.GroupBox grpLocalIP;
        private IPAddressControlLib.IPAddressControl ipaStaticIP;
        private System.Windows.Forms.CheckBox chkStaticIP;
        private System.Windows.Forms.GroupBox grpTimeKeeper;
        private System.Windows.Forms.Button btnTKRestart;
        private System.Windows.Forms.Label lblTKStatus;
        private System.Windows.Forms.GroupBox grpReportDir;
        private System.Windows.Forms.TextBox txtlblReportsDir;
        private System.Windows.Forms.Button btnlblReportsDir;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown txtSMTPSmtpPort;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtSMTPBoxPassword;
        private System.Windows.Forms.TextBox txtSMTPBoxUser;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSMTPBoxHost;
        private System.Windows.Forms.CheckBox chkSMTPBoxSSL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBarTest;
    }
}
