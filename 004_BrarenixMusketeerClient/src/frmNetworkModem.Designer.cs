namespace Brarenix.Musketeer.Client
{
    partial class frmNetworkModem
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNetworkModem));
            this.btnRemoteApply = new System.Windows.Forms.TabControl();
            this.tabPC = new System.Windows.Forms.TabPage();
            this.fraCounter = new System.Windows.Forms.GroupBox();
            this.txtPCInitializationString = new System.Windows.Forms.TextBox();
            this.lblPCInitializationString = new System.Windows.Forms.Label();
            this.btnPCApply = new System.Windows.Forms.Button();
            this.chkPCUseDefault = new System.Windows.Forms.CheckBox();
            this.frPCDialing = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radDisconnectUpload = new System.Windows.Forms.RadioButton();
            this.radDisconnectSchedule = new System.Windows.Forms.RadioButton();
            this.lblPCTimeZone = new System.Windows.Forms.Label();
            this.cmbPCTimeZone = new System.Windows.Forms.ComboBox();
            this.chkPCUseDefaultDial = new System.Windows.Forms.CheckBox();
            this.txtPCAdditionalDialingString = new System.Windows.Forms.TextBox();
            this.numPCNumberDial = new System.Windows.Forms.NumericUpDown();
            this.lblPCNumberDial = new System.Windows.Forms.Label();
            this.lblRemoteModemPhone = new System.Windows.Forms.Label();
            this.lblPCAdditionalDialingString = new System.Windows.Forms.Label();
            this.txtRemoteModemPhone = new System.Windows.Forms.TextBox();
            this.tabRemote = new System.Windows.Forms.TabPage();
            this.btnPassword = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numRemoteNumberRings = new System.Windows.Forms.NumericUpDown();
            this.lblRemoteNumberRings = new System.Windows.Forms.Label();
            this.txtRemoteInitializationString = new System.Windows.Forms.TextBox();
            this.lblRemoteInitializationString = new System.Windows.Forms.Label();
            this.btnPanelApply = new System.Windows.Forms.Button();
            this.chkRemoteUseDefault = new System.Windows.Forms.CheckBox();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.btnRemoteApply.SuspendLayout();
            this.tabPC.SuspendLayout();
            this.fraCounter.SuspendLayout();
            this.frPCDialing.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPCNumberDial)).BeginInit();
            this.tabRemote.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRemoteNumberRings)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnRemoteApply);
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
            // btnRemoteApply
            // 
            this.btnRemoteApply.Controls.Add(this.tabPC);
            this.btnRemoteApply.Controls.Add(this.tabRemote);
            resources.ApplyResources(this.btnRemoteApply, "btnRemoteApply");
            this.btnRemoteApply.Name = "btnRemoteApply";
            this.btnRemoteApply.SelectedIndex = 0;
            // 
            // tabPC
            // 
            this.tabPC.Controls.Add(this.fraCounter);
            this.tabPC.Controls.Add(this.frPCDialing);
            resources.ApplyResources(this.tabPC, "tabPC");
            this.tabPC.Name = "tabPC";
            this.tabPC.UseVisualStyleBackColor = true;
            // 
            // fraCounter
            // 
            this.fraCounter.Controls.Add(this.txtPCInitializationString);
            this.fraCounter.Controls.Add(this.lblPCInitializationString);
            this.fraCounter.Controls.Add(this.btnPCApply);
            this.fraCounter.Controls.Add(this.chkPCUseDefault);
            resources.ApplyResources(this.fraCounter, "fraCounter");
            this.fraCounter.Name = "fraCounter";
            this.fraCounter.TabStop = false;
            // 
            // txtPCInitializationString
            // 
            this.txtPCInitializationString.AcceptsReturn = true;
            this.txtPCInitializationString.BackColor = System.Drawing.SystemColors.Window;
            this.txtPCInitializationString.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtPCInitializationString, "txtPCInitializationString");
            this.txtPCInitializationString.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPCInitializationString.Name = "txtPCInitializationString";
            // 
            // lblPCInitializationString
            // 
            this.lblPCInitializationString.BackColor = System.Drawing.Color.Transparent;
            this.lblPCInitializationString.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblPCInitializationString, "lblPCInitializationString");
            this.lblPCInitializationString.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPCInitializationString.Name = "lblPCInitializationString";
            // 
            // btnPCApply
            // 
            resources.ApplyResources(this.btnPCApply, "btnPCApply");
            this.btnPCApply.Name = "btnPCApply";
            this.btnPCApply.UseVisualStyleBackColor = true;
            this.btnPCApply.Click += new System.EventHandler(this.btnPCApply_Click);
            // 
            // chkPCUseDefault
            // 
            resources.ApplyResources(this.chkPCUseDefault, "chkPCUseDefault");
            this.chkPCUseDefault.Checked = true;
            this.chkPCUseDefault.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPCUseDefault.Name = "chkPCUseDefault";
            this.chkPCUseDefault.UseVisualStyleBackColor = true;
            this.chkPCUseDefault.CheckedChanged += new System.EventHandler(this.chkPCUseDefault_CheckedChanged);
            // 
            // frPCDialing
            // 
            this.frPCDialing.Controls.Add(this.groupBox1);
            this.frPCDialing.Controls.Add(this.chkPCUseDefaultDial);
            this.frPCDialing.Controls.Add(this.txtPCAdditionalDialingString);
            this.frPCDialing.Controls.Add(this.numPCNumberDial);
            this.frPCDialing.Controls.Add(this.lblPCNumberDial);
            this.frPCDialing.Controls.Add(this.lblRemoteModemPhone);
            this.frPCDialing.Controls.Add(this.lblPCAdditionalDialingString);
            this.frPCDialing.Controls.Add(this.txtRemoteModemPhone);
            resources.ApplyResources(this.frPCDialing, "frPCDialing");
            this.frPCDialing.Name = "frPCDialing";
            this.frPCDialing.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radDisconnectUpload);
            this.groupBox1.Controls.Add(this.radDisconnectSchedule);
            this.groupBox1.Controls.Add(this.lblPCTimeZone);
            this.groupBox1.Controls.Add(this.cmbPCTimeZone);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radDisconnectUpload
            // 
            resources.ApplyResources(this.radDisconnectUpload, "radDisconnectUpload");
            this.radDisconnectUpload.Name = "radDisconnectUpload";
            this.radDisconnectUpload.UseVisualStyleBackColor = true;
            // 
            // radDisconnectSchedule
            // 
            resources.ApplyResources(this.radDisconnectSchedule, "radDisconnectSchedule");
            this.radDisconnectSchedule.Checked = true;
            this.radDisconnectSchedule.Name = "radDisconnectSchedule";
            this.radDisconnectSchedule.TabStop = true;
            this.radDisconnectSchedule.UseVisualStyleBackColor = true;
            // 
            // lblPCTimeZone
            // 
            this.lblPCTimeZone.BackColor = System.Drawing.Color.Transparent;
            this.lblPCTimeZone.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblPCTimeZone, "lblPCTimeZone");
            this.lblPCTimeZone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPCTimeZone.Name = "lblPCTimeZone";
            // 
            // cmbPCTimeZone
            // 
            this.cmbPCTimeZone.BackColor = System.Drawing.SystemColors.Window;
            this.cmbPCTimeZone.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbPCTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbPCTimeZone, "cmbPCTimeZone");
            this.cmbPCTimeZone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbPCTimeZone.Name = "cmbPCTimeZone";
            // 
            // chkPCUseDefaultDial
            // 
            resources.ApplyResources(this.chkPCUseDefaultDial, "chkPCUseDefaultDial");
            this.chkPCUseDefaultDial.Checked = true;
            this.chkPCUseDefaultDial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPCUseDefaultDial.Name = "chkPCUseDefaultDial";
            this.chkPCUseDefaultDial.UseVisualStyleBackColor = true;
            this.chkPCUseDefaultDial.CheckedChanged += new System.EventHandler(this.chkPCUseDefaultDial_CheckedChanged);
            // 
            // txtPCAdditionalDialingString
            // 
            this.txtPCAdditionalDialingString.AcceptsReturn = true;
            this.txtPCAdditionalDialingString.BackColor = System.Drawing.SystemColors.Window;
            this.txtPCAdditionalDialingString.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtPCAdditionalDialingString, "txtPCAdditionalDialingString");
            this.txtPCAdditionalDialingString.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPCAdditionalDialingString.Name = "txtPCAdditionalDialingString";
            // 
            // numPCNumberDial
            // 
            resources.ApplyResources(this.numPCNumberDial, "numPCNumberDial");
            this.numPCNumberDial.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numPCNumberDial.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPCNumberDial.Name = "numPCNumberDial";
            this.numPCNumberDial.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblPCNumberDial
            // 
            this.lblPCNumberDial.BackColor = System.Drawing.Color.Transparent;
            this.lblPCNumberDial.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblPCNumberDial, "lblPCNumberDial");
            this.lblPCNumberDial.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPCNumberDial.Name = "lblPCNumberDial";
            // 
            // lblRemoteModemPhone
            // 
            this.lblRemoteModemPhone.BackColor = System.Drawing.Color.Transparent;
            this.lblRemoteModemPhone.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblRemoteModemPhone, "lblRemoteModemPhone");
            this.lblRemoteModemPhone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRemoteModemPhone.Name = "lblRemoteModemPhone";
            // 
            // lblPCAdditionalDialingString
            // 
            this.lblPCAdditionalDialingString.BackColor = System.Drawing.Color.Transparent;
            this.lblPCAdditionalDialingString.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblPCAdditionalDialingString, "lblPCAdditionalDialingString");
            this.lblPCAdditionalDialingString.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPCAdditionalDialingString.Name = "lblPCAdditionalDialingString";
            // 
            // txtRemoteModemPhone
            // 
            this.txtRemoteModemPhone.AcceptsReturn = true;
            this.txtRemoteModemPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemoteModemPhone.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtRemoteModemPhone, "txtRemoteModemPhone");
            this.txtRemoteModemPhone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtRemoteModemPhone.Name = "txtRemoteModemPhone";
            // 
            // tabRemote
            // 
            this.tabRemote.Controls.Add(this.btnPassword);
            this.tabRemote.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tabRemote, "tabRemote");
            this.tabRemote.Name = "tabRemote";
            this.tabRemote.UseVisualStyleBackColor = true;
            // 
            // btnPassword
            // 
            resources.ApplyResources(this.btnPassword, "btnPassword");
            this.btnPassword.Name = "btnPassword";
            this.btnPassword.UseVisualStyleBackColor = true;
            this.btnPassword.Click += new System.EventHandler(this.btnPassword_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.numRemoteNumberRings);
            this.groupBox2.Controls.Add(this.lblRemoteNumberRings);
            this.groupBox2.Controls.Add(this.txtRemoteInitializationString);
            this.groupBox2.Controls.Add(this.lblRemoteInitializationString);
            this.groupBox2.Controls.Add(this.btnPanelApply);
            this.groupBox2.Controls.Add(this.chkRemoteUseDefault);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // numRemoteNumberRings
            // 
            resources.ApplyResources(this.numRemoteNumberRings, "numRemoteNumberRings");
            this.numRemoteNumberRings.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numRemoteNumberRings.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRemoteNumberRings.Name = "numRemoteNumberRings";
            this.numRemoteNumberRings.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblRemoteNumberRings
            // 
            this.lblRemoteNumberRings.BackColor = System.Drawing.Color.Transparent;
            this.lblRemoteNumberRings.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblRemoteNumberRings, "lblRemoteNumberRings");
            this.lblRemoteNumberRings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRemoteNumberRings.Name = "lblRemoteNumberRings";
            // 
            // txtRemoteInitializationString
            // 
            this.txtRemoteInitializationString.AcceptsReturn = true;
            this.txtRemoteInitializationString.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemoteInitializationString.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtRemoteInitializationString, "txtRemoteInitializationString");
            this.txtRemoteInitializationString.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtRemoteInitializationString.Name = "txtRemoteInitializationString";
            // 
            // lblRemoteInitializationString
            // 
            this.lblRemoteInitializationString.BackColor = System.Drawing.Color.Transparent;
            this.lblRemoteInitializationString.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblRemoteInitializationString, "lblRemoteInitializationString");
            this.lblRemoteInitializationString.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRemoteInitializationString.Name = "lblRemoteInitializationString";
            // 
            // btnPanelApply
            // 
            resources.ApplyResources(this.btnPanelApply, "btnPanelApply");
            this.btnPanelApply.Name = "btnPanelApply";
            this.btnPanelApply.UseVisualStyleBackColor = true;
            this.btnPanelApply.Click += new System.EventHandler(this.btnPanelApply_Click);
            // 
            // chkRemoteUseDefault
            // 
            resources.ApplyResources(this.chkRemoteUseDefault, "chkRemoteUseDefault");
            this.chkRemoteUseDefault.Checked = true;
            this.chkRemoteUseDefault.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRemoteUseDefault.Name = "chkRemoteUseDefault";
            this.chkRemoteUseDefault.UseVisualStyleBackColor = true;
            this.chkRemoteUseDefault.CheckedChanged += new System.EventHandler(this.chkRemoteUseDefault_CheckedChanged);
            // 
            // frmNetworkModem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmNetworkModem";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.btnRemoteApply.ResumeLayout(false);
            this.tabPC.ResumeLayout(false);
            this.fraCounter.ResumeLayout(false);
            this.fraCounter.PerformLayout();
            this.frPCDialing.ResumeLayout(false);
            this.frPCDialing.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPCNumberDial)).EndInit();
            this.tabRemote.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRemoteNumberRings)).EndInit();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.TabControl btnRemoteApply;
        private System.Windows.Forms.TabPage tabPC;
        private System.Windows.Forms.TabPage tabRemote;
        private System.Windows.Forms.GroupBox frPCDialing;
        public System.Windows.Forms.TextBox txtPCAdditionalDialingString;
        public System.Windows.Forms.NumericUpDown numPCNumberDial;
        public System.Windows.Forms.Label lblPCTimeZone;
        public System.Windows.Forms.ComboBox cmbPCTimeZone;
        public System.Windows.Forms.Label lblPCNumberDial;
        public System.Windows.Forms.Label lblRemoteModemPhone;
        public System.Windows.Forms.Label lblPCAdditionalDialingString;
        public System.Windows.Forms.TextBox txtRemoteModemPhone;
        private System.Windows.Forms.CheckBox chkPCUseDefaultDial;

        #endregion
        private System.Windows.Forms.GroupBox fraCounter;
        public System.Windows.Forms.TextBox txtPCInitializationString;
        public System.Windows.Forms.Label lblPCInitializationString;
        private System.Windows.Forms.Button btnPCApply;
        private System.Windows.Forms.CheckBox chkPCUseDefault;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radDisconnectUpload;
        private System.Windows.Forms.RadioButton radDisconnectSchedule;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.TextBox txtRemoteInitializationString;
        public System.Windows.Forms.Label lblRemoteInitializationString;
        private System.Windows.Forms.Button btnPanelApply;
        private System.Windows.Forms.CheckBox chkRemoteUseDefault;
        public System.Windows.Forms.NumericUpDown numRemoteNumberRings;
        public System.Windows.Forms.Label lblRemoteNumberRings;
        private System.Windows.Forms.Button btnPassword;
    }
}
