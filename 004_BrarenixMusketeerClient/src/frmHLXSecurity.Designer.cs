using Brarenix.Musketeer.Client.RILControlsEx;
namespace Brarenix.Musketeer.Client
{
    partial class frmHLXSecurity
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHLXSecurity));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnUpload = new System.Windows.Forms.Button();
            this.tbSecur = new System.Windows.Forms.TabControl();
            this.tabTiming = new System.Windows.Forms.TabPage();
            this.chkRestartExit = new System.Windows.Forms.CheckBox();
            this.chkSilentExitEntry = new System.Windows.Forms.CheckBox();
            this.lblDelays = new System.Windows.Forms.Label();
            this.grdDelay = new System.Windows.Forms.DataGridView();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblAutoArming = new System.Windows.Forms.Label();
            this.grdAutoArming = new System.Windows.Forms.DataGridView();
            this.tabGeneralSettings = new System.Windows.Forms.TabPage();
            this.grpGeneralSecuritySettings = new System.Windows.Forms.GroupBox();
            this.cmbAlarmCancelTime = new System.Windows.Forms.ComboBox();
            this.lblPartitionNumber = new System.Windows.Forms.Label();
            this.numPartitionNumber = new System.Windows.Forms.NumericUpDown();
            this.grpCP01 = new System.Windows.Forms.GroupBox();
            this.chkStandardCP01 = new System.Windows.Forms.CheckBox();
            this.pnlCP01 = new System.Windows.Forms.Panel();
            this.grdGeneralSettingOptCP01 = new System.Windows.Forms.DataGridView();
            this.colCheckCP01 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colOptionCP01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblRecentToCloseMin = new System.Windows.Forms.Label();
            this.lblRecentToClose = new System.Windows.Forms.Label();
            this.numRecentToClose = new System.Windows.Forms.NumericUpDown();
            this.lblSwingerShutdownMin = new System.Windows.Forms.Label();
            this.lblSwingerShutdown = new System.Windows.Forms.Label();
            this.numSwingerShutdown = new System.Windows.Forms.NumericUpDown();
            this.grdGeneralSettingOpt = new System.Windows.Forms.DataGridView();
            this.colCheckGeneral = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colOptionGeneral = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblAlarmSeconds = new System.Windows.Forms.Label();
            this.lblAlarmMinutes = new System.Windows.Forms.Label();
            this.lblNoActMinutes = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbBacklightTime = new System.Windows.Forms.ComboBox();
            this.lblBacklightTime = new System.Windows.Forms.Label();
            this.lblAlarmAbortTime = new System.Windows.Forms.Label();
            this.numAlarmAbortTime = new System.Windows.Forms.NumericUpDown();
            this.lblAlarmCancelTime = new System.Windows.Forms.Label();
            this.lblDuressCode = new System.Windows.Forms.Label();
            this.txtDuressCode = new System.Windows.Forms.TextBox();
            this.cmbSupervisionTime = new System.Windows.Forms.ComboBox();
            this.cmbPanicButton = new System.Windows.Forms.ComboBox();
            this.lblPanicButton = new System.Windows.Forms.Label();
            this.cmbBypassOption = new System.Windows.Forms.ComboBox();
            this.cmbTroubleBeeps = new System.Windows.Forms.ComboBox();
            this.cmbNoActivityTimer = new System.Windows.Forms.ComboBox();
            this.cmbJammingDetection = new System.Windows.Forms.ComboBox();
            this.lblBypassOption = new System.Windows.Forms.Label();
            this.lblTroubleBeeps = new System.Windows.Forms.Label();
            this.lblNoActivityTimer = new System.Windows.Forms.Label();
            this.lblJammingDetection = new System.Windows.Forms.Label();
            this.lblSupervisionTime = new System.Windows.Forms.Label();
            this.tabOptions = new System.Windows.Forms.TabPage();
            this.grpMiscellaneous = new System.Windows.Forms.GroupBox();
            this.chkPanelTamper = new System.Windows.Forms.CheckBox();
            this.grpENCENELECSettings = new System.Windows.Forms.GroupBox();
            this.grdENCENELECSettings = new System.Windows.Forms.DataGridView();
            this.colEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colOption = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.lblEventFilterCounter = new System.Windows.Forms.Label();
            this.numEventFilterCounter = new System.Windows.Forms.NumericUpDown();
            this.grpSirens = new System.Windows.Forms.GroupBox();
            this.chkWiredSiren = new System.Windows.Forms.CheckBox();
            this.chkInternalSiren = new System.Windows.Forms.CheckBox();
            this.cmbWiredSirenRelayPolarity = new System.Windows.Forms.ComboBox();
            this.lblWiredSirenRelayPolarity = new System.Windows.Forms.Label();
            this.cmbSirensMode = new System.Windows.Forms.ComboBox();
            this.lblSirensMode = new System.Windows.Forms.Label();
            this.lblSirenMinutes = new System.Windows.Forms.Label();
            this.lblSirenTime = new System.Windows.Forms.Label();
            this.numSirenTime = new System.Windows.Forms.NumericUpDown();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colArmMode = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colArmTime = new Client.RILControlsEx.DateTimePickerColumn();
            this.colDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.tbSecur.SuspendLayout();
            this.tabTiming.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAutoArming)).BeginInit();
            this.tabGeneralSettings.SuspendLayout();
            this.grpGeneralSecuritySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPartitionNumber)).BeginInit();
            this.grpCP01.SuspendLayout();
            this.pnlCP01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGeneralSettingOptCP01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRecentToClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSwingerShutdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdGeneralSettingOpt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAlarmAbortTime)).BeginInit();
            this.tabOptions.SuspendLayout();
            this.grpMiscellaneous.SuspendLayout();
            this.grpENCENELECSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdENCENELECSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEventFilterCounter)).BeginInit();
            this.grpSirens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSirenTime)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tbSecur);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnUpload);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.SetChildIndex(this.btnOk, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnUpload, 0);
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
            // btnUpload
            // 
            this.btnUpload.BackColor = System.Drawing.SystemColors.Control;
            this.btnUpload.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnUpload, "btnUpload");
            this.btnUpload.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Tag = "1061";
            this.btnUpload.UseVisualStyleBackColor = true;
            // 
            // tbSecur
            // 
            this.tbSecur.Controls.Add(this.tabTiming);
            this.tbSecur.Controls.Add(this.tabGeneralSettings);
            this.tbSecur.Controls.Add(this.tabOptions);
            resources.ApplyResources(this.tbSecur, "tbSecur");
            this.tbSecur.Name = "tbSecur";
            this.tbSecur.SelectedIndex = 0;
            // 
            // tabTiming
            // 
            this.tabTiming.Controls.Add(this.chkRestartExit);
            this.tabTiming.Controls.Add(this.chkSilentExitEntry);
            this.tabTiming.Controls.Add(this.lblDelays);
            this.tabTiming.Controls.Add(this.grdDelay);
            this.tabTiming.Controls.Add(this.lblAutoArming);
            this.tabTiming.Controls.Add(this.grdAutoArming);
            resources.ApplyResources(this.tabTiming, "tabTiming");
            this.tabTiming.Name = "tabTiming";
            this.tabTiming.UseVisualStyleBackColor = true;
            // 
            // chkRestartExit
            // 
            resources.ApplyResources(this.chkRestartExit, "chkRestartExit");
            this.chkRestartExit.Name = "chkRestartExit";
            this.chkRestartExit.UseVisualStyleBackColor = true;
            // 
            // chkSilentExitEntry
            // 
            resources.ApplyResources(this.chkSilentExitEntry, "chkSilentExitEntry");
            this.chkSilentExitEntry.Name = "chkSilentExitEntry";
            this.chkSilentExitEntry.UseVisualStyleBackColor = true;
            // 
            // lblDelays
            // 
            this.lblDelays.BackColor = System.Drawing.Color.Transparent;
            this.lblDelays.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblDelays, "lblDelays");
            this.lblDelays.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDelays.Name = "lblDelays";
            // 
            // grdDelay
            // 
            this.grdDelay.AllowUserToAddRows = false;
            this.grdDelay.AllowUserToResizeRows = false;
            this.grdDelay.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdDelay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdDelay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDelay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDescription,
            this.colTime});
            resources.ApplyResources(this.grdDelay, "grdDelay");
            this.grdDelay.Name = "grdDelay";
            this.grdDelay.RowHeadersVisible = false;
            this.grdDelay.RowTemplate.Height = 18;
            this.grdDelay.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdDelay_CellValueChanged);
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colDescription.DefaultCellStyle = dataGridViewCellStyle1;
            this.colDescription.FillWeight = 30F;
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            this.colDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colTime
            // 
            resources.ApplyResources(this.colTime, "colTime");
            this.colTime.MaxInputLength = 3;
            this.colTime.Name = "colTime";
            this.colTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblAutoArming
            // 
            this.lblAutoArming.BackColor = System.Drawing.Color.Transparent;
            this.lblAutoArming.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblAutoArming, "lblAutoArming");
            this.lblAutoArming.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAutoArming.Name = "lblAutoArming";
            // 
            // grdAutoArming
            // 
            this.grdAutoArming.AllowUserToAddRows = false;
            this.grdAutoArming.AllowUserToDeleteRows = false;
            this.grdAutoArming.AllowUserToResizeRows = false;
            this.grdAutoArming.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdAutoArming.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdAutoArming.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdAutoArming.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDay,
            this.colArmMode,
            this.colArmTime,
            this.colDuration});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdAutoArming.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.grdAutoArming, "grdAutoArming");
            this.grdAutoArming.Name = "grdAutoArming";
            this.grdAutoArming.RowHeadersVisible = false;
            this.grdAutoArming.RowTemplate.Height = 18;
            this.grdAutoArming.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdAutoArming_CellValueChanged);
            // 
            // tabGeneralSettings
            // 
            this.tabGeneralSettings.Controls.Add(this.grpGeneralSecuritySettings);
            resources.ApplyResources(this.tabGeneralSettings, "tabGeneralSettings");
            this.tabGeneralSettings.Name = "tabGeneralSettings";
            this.tabGeneralSettings.UseVisualStyleBackColor = true;
            // 
            // grpGeneralSecuritySettings
            // 
            this.grpGeneralSecuritySettings.Controls.Add(this.cmbAlarmCancelTime);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblPartitionNumber);
            this.grpGeneralSecuritySettings.Controls.Add(this.numPartitionNumber);
            this.grpGeneralSecuritySettings.Controls.Add(this.grpCP01);
            this.grpGeneralSecuritySettings.Controls.Add(this.grdGeneralSettingOpt);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblAlarmSeconds);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblAlarmMinutes);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblNoActMinutes);
            this.grpGeneralSecuritySettings.Controls.Add(this.cmbLanguage);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblLanguage);
            this.grpGeneralSecuritySettings.Controls.Add(this.cmbBacklightTime);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblBacklightTime);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblAlarmAbortTime);
            this.grpGeneralSecuritySettings.Controls.Add(this.numAlarmAbortTime);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblAlarmCancelTime);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblDuressCode);
            this.grpGeneralSecuritySettings.Controls.Add(this.txtDuressCode);
            this.grpGeneralSecuritySettings.Controls.Add(this.cmbSupervisionTime);
            this.grpGeneralSecuritySettings.Controls.Add(this.cmbPanicButton);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblPanicButton);
            this.grpGeneralSecuritySettings.Controls.Add(this.cmbBypassOption);
            this.grpGeneralSecuritySettings.Controls.Add(this.cmbTroubleBeeps);
            this.grpGeneralSecuritySettings.Controls.Add(this.cmbNoActivityTimer);
            this.grpGeneralSecuritySettings.Controls.Add(this.cmbJammingDetection);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblBypassOption);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblTroubleBeeps);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblNoActivityTimer);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblJammingDetection);
            this.grpGeneralSecuritySettings.Controls.Add(this.lblSupervisionTime);
            resources.ApplyResources(this.grpGeneralSecuritySettings, "grpGeneralSecuritySettings");
            this.grpGeneralSecuritySettings.Name = "grpGeneralSecuritySettings";
            this.grpGeneralSecuritySettings.TabStop = false;
            // 
            // cmbAlarmCancelTime
            // 
            this.cmbAlarmCancelTime.BackColor = System.Drawing.SystemColors.Window;
            this.cmbAlarmCancelTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbAlarmCancelTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbAlarmCancelTime, "cmbAlarmCancelTime");
            this.cmbAlarmCancelTime.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbAlarmCancelTime.Name = "cmbAlarmCancelTime";
            // 
            // lblPartitionNumber
            // 
            resources.ApplyResources(this.lblPartitionNumber, "lblPartitionNumber");
            this.lblPartitionNumber.Name = "lblPartitionNumber";
            // 
            // numPartitionNumber
            // 
            resources.ApplyResources(this.numPartitionNumber, "numPartitionNumber");
            this.numPartitionNumber.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numPartitionNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPartitionNumber.Name = "numPartitionNumber";
            this.numPartitionNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // grpCP01
            // 
            this.grpCP01.Controls.Add(this.chkStandardCP01);
            this.grpCP01.Controls.Add(this.pnlCP01);
            resources.ApplyResources(this.grpCP01, "grpCP01");
            this.grpCP01.Name = "grpCP01";
            this.grpCP01.TabStop = false;
            // 
            // chkStandardCP01
            // 
            resources.ApplyResources(this.chkStandardCP01, "chkStandardCP01");
            this.chkStandardCP01.Name = "chkStandardCP01";
            this.chkStandardCP01.UseVisualStyleBackColor = true;
            this.chkStandardCP01.CheckedChanged += new System.EventHandler(this.chkStandardCP01_CheckedChanged);
            // 
            // pnlCP01
            // 
            this.pnlCP01.Controls.Add(this.grdGeneralSettingOptCP01);
            this.pnlCP01.Controls.Add(this.lblRecentToCloseMin);
            this.pnlCP01.Controls.Add(this.lblRecentToClose);
            this.pnlCP01.Controls.Add(this.numRecentToClose);
            this.pnlCP01.Controls.Add(this.lblSwingerShutdownMin);
            this.pnlCP01.Controls.Add(this.lblSwingerShutdown);
            this.pnlCP01.Controls.Add(this.numSwingerShutdown);
            resources.ApplyResources(this.pnlCP01, "pnlCP01");
            this.pnlCP01.Name = "pnlCP01";
            // 
            // grdGeneralSettingOptCP01
            // 
            this.grdGeneralSettingOptCP01.AllowUserToAddRows = false;
            this.grdGeneralSettingOptCP01.AllowUserToResizeRows = false;
            this.grdGeneralSettingOptCP01.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdGeneralSettingOptCP01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdGeneralSettingOptCP01.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdGeneralSettingOptCP01.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdGeneralSettingOptCP01.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheckCP01,
            this.colOptionCP01});
            resources.ApplyResources(this.grdGeneralSettingOptCP01, "grdGeneralSettingOptCP01");
            this.grdGeneralSettingOptCP01.Name = "grdGeneralSettingOptCP01";
            this.grdGeneralSettingOptCP01.RowHeadersVisible = false;
            this.grdGeneralSettingOptCP01.RowTemplate.Height = 18;
            // 
            // colCheckCP01
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.NullValue = false;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colCheckCP01.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colCheckCP01, "colCheckCP01");
            this.colCheckCP01.Name = "colCheckCP01";
            // 
            // colOptionCP01
            // 
            this.colOptionCP01.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colOptionCP01, "colOptionCP01");
            this.colOptionCP01.Name = "colOptionCP01";
            this.colOptionCP01.ReadOnly = true;
            this.colOptionCP01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblRecentToCloseMin
            // 
            resources.ApplyResources(this.lblRecentToCloseMin, "lblRecentToCloseMin");
            this.lblRecentToCloseMin.Name = "lblRecentToCloseMin";
            // 
            // lblRecentToClose
            // 
            resources.ApplyResources(this.lblRecentToClose, "lblRecentToClose");
            this.lblRecentToClose.Name = "lblRecentToClose";
            // 
            // numRecentToClose
            // 
            resources.ApplyResources(this.numRecentToClose, "numRecentToClose");
            this.numRecentToClose.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numRecentToClose.Name = "numRecentToClose";
            // 
            // lblSwingerShutdownMin
            // 
            resources.ApplyResources(this.lblSwingerShutdownMin, "lblSwingerShutdownMin");
            this.lblSwingerShutdownMin.Name = "lblSwingerShutdownMin";
            // 
            // lblSwingerShutdown
            // 
            resources.ApplyResources(this.lblSwingerShutdown, "lblSwingerShutdown");
            this.lblSwingerShutdown.Name = "lblSwingerShutdown";
            // 
            // numSwingerShutdown
            // 
            resources.ApplyResources(this.numSwingerShutdown, "numSwingerShutdown");
            this.numSwingerShutdown.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numSwingerShutdown.Name = "numSwingerShutdown";
            // 
            // grdGeneralSettingOpt
            // 
            this.grdGeneralSettingOpt.AllowUserToAddRows = false;
            this.grdGeneralSettingOpt.AllowUserToResizeRows = false;
            this.grdGeneralSettingOpt.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdGeneralSettingOpt.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdGeneralSettingOpt.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.grdGeneralSettingOpt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdGeneralSettingOpt.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheckGeneral,
            this.colOptionGeneral});
            resources.ApplyResources(this.grdGeneralSettingOpt, "grdGeneralSettingOpt");
            this.grdGeneralSettingOpt.Name = "grdGeneralSettingOpt";
            this.grdGeneralSettingOpt.RowHeadersVisible = false;
            this.grdGeneralSettingOpt.RowTemplate.Height = 18;
            // 
            // colCheckGeneral
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.NullValue = false;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colCheckGeneral.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.colCheckGeneral, "colCheckGeneral");
            this.colCheckGeneral.Name = "colCheckGeneral";
            // 
            // colOptionGeneral
            // 
            this.colOptionGeneral.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colOptionGeneral, "colOptionGeneral");
            this.colOptionGeneral.Name = "colOptionGeneral";
            this.colOptionGeneral.ReadOnly = true;
            this.colOptionGeneral.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblAlarmSeconds
            // 
            resources.ApplyResources(this.lblAlarmSeconds, "lblAlarmSeconds");
            this.lblAlarmSeconds.Name = "lblAlarmSeconds";
            // 
            // lblAlarmMinutes
            // 
            resources.ApplyResources(this.lblAlarmMinutes, "lblAlarmMinutes");
            this.lblAlarmMinutes.Name = "lblAlarmMinutes";
            // 
            // lblNoActMinutes
            // 
            resources.ApplyResources(this.lblNoActMinutes, "lblNoActMinutes");
            this.lblNoActMinutes.Name = "lblNoActMinutes";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.BackColor = System.Drawing.SystemColors.Window;
            this.cmbLanguage.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbLanguage.Name = "cmbLanguage";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // cmbBacklightTime
            // 
            this.cmbBacklightTime.BackColor = System.Drawing.SystemColors.Window;
            this.cmbBacklightTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbBacklightTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbBacklightTime, "cmbBacklightTime");
            this.cmbBacklightTime.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbBacklightTime.Name = "cmbBacklightTime";
            // 
            // lblBacklightTime
            // 
            resources.ApplyResources(this.lblBacklightTime, "lblBacklightTime");
            this.lblBacklightTime.Name = "lblBacklightTime";
            // 
            // lblAlarmAbortTime
            // 
            resources.ApplyResources(this.lblAlarmAbortTime, "lblAlarmAbortTime");
            this.lblAlarmAbortTime.Name = "lblAlarmAbortTime";
            // 
            // numAlarmAbortTime
            // 
            resources.ApplyResources(this.numAlarmAbortTime, "numAlarmAbortTime");
            this.numAlarmAbortTime.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.numAlarmAbortTime.Name = "numAlarmAbortTime";
            // 
            // lblAlarmCancelTime
            // 
            resources.ApplyResources(this.lblAlarmCancelTime, "lblAlarmCancelTime");
            this.lblAlarmCancelTime.Name = "lblAlarmCancelTime";
            // 
            // lblDuressCode
            // 
            resources.ApplyResources(this.lblDuressCode, "lblDuressCode");
            this.lblDuressCode.Name = "lblDuressCode";
            // 
            // txtDuressCode
            // 
            this.txtDuressCode.AcceptsReturn = true;
            this.txtDuressCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtDuressCode.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtDuressCode, "txtDuressCode");
            this.txtDuressCode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDuressCode.Name = "txtDuressCode";
            this.txtDuressCode.TextChanged += new System.EventHandler(this.txtDuressCode_TextChanged);
            this.txtDuressCode.LostFocus += new System.EventHandler(this.txtDuressCode_LostFocus);
            // 
            // cmbSupervisionTime
            // 
            this.cmbSupervisionTime.BackColor = System.Drawing.SystemColors.Window;
            this.cmbSupervisionTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbSupervisionTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbSupervisionTime, "cmbSupervisionTime");
            this.cmbSupervisionTime.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSupervisionTime.Name = "cmbSupervisionTime";
            // 
            // cmbPanicButton
            // 
            this.cmbPanicButton.BackColor = System.Drawing.SystemColors.Window;
            this.cmbPanicButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbPanicButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbPanicButton, "cmbPanicButton");
            this.cmbPanicButton.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbPanicButton.Name = "cmbPanicButton";
            // 
            // lblPanicButton
            // 
            resources.ApplyResources(this.lblPanicButton, "lblPanicButton");
            this.lblPanicButton.Name = "lblPanicButton";
            // 
            // cmbBypassOption
            // 
            this.cmbBypassOption.BackColor = System.Drawing.SystemColors.Window;
            this.cmbBypassOption.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbBypassOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbBypassOption, "cmbBypassOption");
            this.cmbBypassOption.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbBypassOption.Name = "cmbBypassOption";
            // 
            // cmbTroubleBeeps
            // 
            this.cmbTroubleBeeps.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTroubleBeeps.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbTroubleBeeps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTroubleBeeps, "cmbTroubleBeeps");
            this.cmbTroubleBeeps.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTroubleBeeps.Name = "cmbTroubleBeeps";
            // 
            // cmbNoActivityTimer
            // 
            this.cmbNoActivityTimer.BackColor = System.Drawing.SystemColors.Window;
            this.cmbNoActivityTimer.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbNoActivityTimer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbNoActivityTimer, "cmbNoActivityTimer");
            this.cmbNoActivityTimer.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbNoActivityTimer.Name = "cmbNoActivityTimer";
            // 
            // cmbJammingDetection
            // 
            this.cmbJammingDetection.BackColor = System.Drawing.SystemColors.Window;
            this.cmbJammingDetection.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbJammingDetection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbJammingDetection, "cmbJammingDetection");
            this.cmbJammingDetection.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbJammingDetection.Name = "cmbJammingDetection";
            // 
            // lblBypassOption
            // 
            resources.ApplyResources(this.lblBypassOption, "lblBypassOption");
            this.lblBypassOption.Name = "lblBypassOption";
            // 
            // lblTroubleBeeps
            // 
            resources.ApplyResources(this.lblTroubleBeeps, "lblTroubleBeeps");
            this.lblTroubleBeeps.Name = "lblTroubleBeeps";
            // 
            // lblNoActivityTimer
            // 
            resources.ApplyResources(this.lblNoActivityTimer, "lblNoActivityTimer");
            this.lblNoActivityTimer.Name = "lblNoActivityTimer";
            // 
            // lblJammingDetection
            // 
            resources.ApplyResources(this.lblJammingDetection, "lblJammingDetection");
            this.lblJammingDetection.Name = "lblJammingDetection";
            // 
            // lblSupervisionTime
            // 
            resources.ApplyResources(this.lblSupervisionTime, "lblSupervisionTime");
            this.lblSupervisionTime.Name = "lblSupervisionTime";
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.grpMiscellaneous);
            this.tabOptions.Controls.Add(this.grpENCENELECSettings);
            this.tabOptions.Controls.Add(this.grpSirens);
            resources.ApplyResources(this.tabOptions, "tabOptions");
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.UseVisualStyleBackColor = true;
            // 
            // grpMiscellaneous
            // 
            this.grpMiscellaneous.Controls.Add(this.chkPanelTamper);
            resources.ApplyResources(this.grpMiscellaneous, "grpMiscellaneous");
            this.grpMiscellaneous.Name = "grpMiscellaneous";
            this.grpMiscellaneous.TabStop = false;
            // 
            // chkPanelTamper
            // 
            resources.ApplyResources(this.chkPanelTamper, "chkPanelTamper");
            this.chkPanelTamper.Name = "chkPanelTamper";
            this.chkPanelTamper.UseVisualStyleBackColor = true;
            // 
            // grpENCENELECSettings
            // 
            this.grpENCENELECSettings.Controls.Add(this.grdENCENELECSettings);
            this.grpENCENELECSettings.Controls.Add(this.chkEnable);
            this.grpENCENELECSettings.Controls.Add(this.lblEventFilterCounter);
            this.grpENCENELECSettings.Controls.Add(this.numEventFilterCounter);
            resources.ApplyResources(this.grpENCENELECSettings, "grpENCENELECSettings");
            this.grpENCENELECSettings.Name = "grpENCENELECSettings";
            this.grpENCENELECSettings.TabStop = false;
            // 
            // grdENCENELECSettings
            // 
            this.grdENCENELECSettings.AllowUserToAddRows = false;
            this.grdENCENELECSettings.AllowUserToResizeRows = false;
            this.grdENCENELECSettings.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdENCENELECSettings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdENCENELECSettings.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.grdENCENELECSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdENCENELECSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEnabled,
            this.colOption});
            resources.ApplyResources(this.grdENCENELECSettings, "grdENCENELECSettings");
            this.grdENCENELECSettings.Name = "grdENCENELECSettings";
            this.grdENCENELECSettings.RowHeadersVisible = false;
            this.grdENCENELECSettings.RowTemplate.Height = 18;
            // 
            // colEnabled
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.NullValue = false;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colEnabled.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.colEnabled, "colEnabled");
            this.colEnabled.Name = "colEnabled";
            // 
            // colOption
            // 
            this.colOption.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colOption, "colOption");
            this.colOption.Name = "colOption";
            this.colOption.ReadOnly = true;
            this.colOption.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // chkEnable
            // 
            resources.ApplyResources(this.chkEnable, "chkEnable");
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.UseVisualStyleBackColor = true;
            this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // lblEventFilterCounter
            // 
            resources.ApplyResources(this.lblEventFilterCounter, "lblEventFilterCounter");
            this.lblEventFilterCounter.Name = "lblEventFilterCounter";
            // 
            // numEventFilterCounter
            // 
            resources.ApplyResources(this.numEventFilterCounter, "numEventFilterCounter");
            this.numEventFilterCounter.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numEventFilterCounter.Name = "numEventFilterCounter";
            // 
            // grpSirens
            // 
            this.grpSirens.Controls.Add(this.chkWiredSiren);
            this.grpSirens.Controls.Add(this.chkInternalSiren);
            this.grpSirens.Controls.Add(this.cmbWiredSirenRelayPolarity);
            this.grpSirens.Controls.Add(this.lblWiredSirenRelayPolarity);
            this.grpSirens.Controls.Add(this.cmbSirensMode);
            this.grpSirens.Controls.Add(this.lblSirensMode);
            this.grpSirens.Controls.Add(this.lblSirenMinutes);
            this.grpSirens.Controls.Add(this.lblSirenTime);
            this.grpSirens.Controls.Add(this.numSirenTime);
            resources.ApplyResources(this.grpSirens, "grpSirens");
            this.grpSirens.Name = "grpSirens";
            this.grpSirens.TabStop = false;
            // 
            // chkWiredSiren
            // 
            resources.ApplyResources(this.chkWiredSiren, "chkWiredSiren");
            this.chkWiredSiren.Name = "chkWiredSiren";
            this.chkWiredSiren.UseVisualStyleBackColor = true;
            // 
            // chkInternalSiren
            // 
            resources.ApplyResources(this.chkInternalSiren, "chkInternalSiren");
            this.chkInternalSiren.Name = "chkInternalSiren";
            this.chkInternalSiren.UseVisualStyleBackColor = true;
            // 
            // cmbWiredSirenRelayPolarity
            // 
            this.cmbWiredSirenRelayPolarity.BackColor = System.Drawing.SystemColors.Window;
            this.cmbWiredSirenRelayPolarity.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbWiredSirenRelayPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbWiredSirenRelayPolarity, "cmbWiredSirenRelayPolarity");
            this.cmbWiredSirenRelayPolarity.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbWiredSirenRelayPolarity.Name = "cmbWiredSirenRelayPolarity";
            // 
            // lblWiredSirenRelayPolarity
            // 
            resources.ApplyResources(this.lblWiredSirenRelayPolarity, "lblWiredSirenRelayPolarity");
            this.lblWiredSirenRelayPolarity.Name = "lblWiredSirenRelayPolarity";
            // 
            // cmbSirensMode
            // 
            this.cmbSirensMode.BackColor = System.Drawing.SystemColors.Window;
            this.cmbSirensMode.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbSirensMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbSirensMode, "cmbSirensMode");
            this.cmbSirensMode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSirensMode.Name = "cmbSirensMode";
            // 
            // lblSirensMode
            // 
            resources.ApplyResources(this.lblSirensMode, "lblSirensMode");
            this.lblSirensMode.Name = "lblSirensMode";
            // 
            // lblSirenMinutes
            // 
            resources.ApplyResources(this.lblSirenMinutes, "lblSirenMinutes");
            this.lblSirenMinutes.Name = "lblSirenMinutes";
            // 
            // lblSirenTime
            // 
            resources.ApplyResources(this.lblSirenTime, "lblSirenTime");
            this.lblSirenTime.Name = "lblSirenTime";
            // 
            // numSirenTime
            // 
            resources.ApplyResources(this.numSirenTime, "numSirenTime");
            this.numSirenTime.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numSirenTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSirenTime.Name = "numSirenTime";
            this.numSirenTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn1.FillWeight = 30F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 30F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDay
            // 
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colDay.DefaultCellStyle = dataGridViewCellStyle11;
            this.colDay.FillWeight = 30F;
            resources.ApplyResources(this.colDay, "colDay");
            this.colDay.Name = "colDay";
            this.colDay.ReadOnly = true;
            this.colDay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colArmMode
            // 
            resources.ApplyResources(this.colArmMode, "colArmMode");
            this.colArmMode.Name = "colArmMode";
            this.colArmMode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colArmTime
            // 
            this.colArmTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.colArmTime, "colArmTime");
            this.colArmTime.Name = "colArmTime";
            // 
            // colDuration
            // 
            this.colDuration.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colDuration, "colDuration");
            this.colDuration.MaxInputLength = 4;
            this.colDuration.Name = "colDuration";
            this.colDuration.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDuration.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // frmHLXSecurity
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmHLXSecurity";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.tbSecur.ResumeLayout(false);
            this.tabTiming.ResumeLayout(false);
            this.tabTiming.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAutoArming)).EndInit();
            this.tabGeneralSettings.ResumeLayout(false);
            this.grpGeneralSecuritySettings.ResumeLayout(false);
            this.grpGeneralSecuritySettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPartitionNumber)).EndInit();
            this.grpCP01.ResumeLayout(false);
            this.grpCP01.PerformLayout();
            this.pnlCP01.ResumeLayout(false);
            this.pnlCP01.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGeneralSettingOptCP01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRecentToClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSwingerShutdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdGeneralSettingOpt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAlarmAbortTime)).EndInit();
            this.tabOptions.ResumeLayout(false);
            this.grpMiscellaneous.ResumeLayout(false);
            this.grpMiscellaneous.PerformLayout();
            this.grpENCENELECSettings.ResumeLayout(false);
            this.grpENCENELECSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdENCENELECSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEventFilterCounter)).EndInit();
            this.grpSirens.ResumeLayout(false);
            this.grpSirens.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSirenTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.TabControl tbSecur;
        private System.Windows.Forms.TabPage tabGeneralSettings;
        private System.Windows.Forms.TabPage tabTiming;
        private System.Windows.Forms.GroupBox grpGeneralSecuritySettings;
        private System.Windows.Forms.Label lblBypassOption;
        private System.Windows.Forms.Label lblTroubleBeeps;
        private System.Windows.Forms.Label lblNoActivityTimer;
        private System.Windows.Forms.Label lblJammingDetection;
        private System.Windows.Forms.Label lblSupervisionTime;
        public System.Windows.Forms.Label lblAutoArming;
        public System.Windows.Forms.DataGridView grdAutoArming;
        public System.Windows.Forms.ComboBox cmbNoActivityTimer;
        public System.Windows.Forms.ComboBox cmbJammingDetection;
        public System.Windows.Forms.ComboBox cmbBypassOption;
        public System.Windows.Forms.ComboBox cmbTroubleBeeps;
        public System.Windows.Forms.ComboBox cmbPanicButton;
        private System.Windows.Forms.Label lblPanicButton;
        public System.Windows.Forms.ComboBox cmbSupervisionTime;
        private System.Windows.Forms.Label lblDuressCode;
        private System.Windows.Forms.Label lblAlarmAbortTime;
        private System.Windows.Forms.NumericUpDown numAlarmAbortTime;
        private System.Windows.Forms.Label lblAlarmCancelTime;
        public System.Windows.Forms.ComboBox cmbBacklightTime;
        private System.Windows.Forms.Label lblBacklightTime;
        public System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.TabPage tabOptions;
        private System.Windows.Forms.GroupBox grpENCENELECSettings;
        private System.Windows.Forms.Label lblEventFilterCounter;
        private System.Windows.Forms.NumericUpDown numEventFilterCounter;
        private System.Windows.Forms.GroupBox grpSirens;
        private System.Windows.Forms.Label lblSirenTime;
        private System.Windows.Forms.NumericUpDown numSirenTime;        
        public System.Windows.Forms.TextBox txtDuressCode;
        private System.Windows.Forms.Label lblAlarmMinutes;
        private System.Windows.Forms.Label lblNoActMinutes;
        private System.Windows.Forms.Label lblAlarmSeconds;
        private System.Windows.Forms.CheckBox chkEnable;
        private System.Windows.Forms.Label lblSirenMinutes;
        private System.Windows.Forms.Label lblSirensMode;
        public System.Windows.Forms.ComboBox cmbSirensMode;
        public System.Windows.Forms.ComboBox cmbWiredSirenRelayPolarity;
        private System.Windows.Forms.Label lblWiredSirenRelayPolarity;
        private System.Windows.Forms.CheckBox chkWiredSiren;
        private System.Windows.Forms.CheckBox chkInternalSiren;
        public System.Windows.Forms.DataGridView grdDelay;
        public System.Windows.Forms.Label lblDelays;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;        
        public System.Windows.Forms.DataGridView grdENCENELECSettings;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnabled;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOption;
        public System.Windows.Forms.DataGridView grdGeneralSettingOpt;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheckGeneral;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOptionGeneral;   
        private System.Windows.Forms.CheckBox chkSilentExitEntry;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
        private System.Windows.Forms.GroupBox grpCP01;        
        private System.Windows.Forms.Label lblPartitionNumber;
        private System.Windows.Forms.NumericUpDown numPartitionNumber;
        private System.Windows.Forms.Panel pnlCP01;   
        public System.Windows.Forms.DataGridView grdGeneralSettingOptCP01;
        private System.Windows.Forms.Label lblRecentToCloseMin;
        private System.Windows.Forms.Label lblRecentToClose;
        private System.Windows.Forms.NumericUpDown numRecentToClose;
        private System.Windows.Forms.Label lblSwingerShutdownMin;
        private System.Windows.Forms.Label lblSwingerShutdown;
        private System.Windows.Forms.NumericUpDown numSwingerShutdown;
        private System.Windows.Forms.CheckBox chkStandardCP01;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheckCP01;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOptionCP01;
        private System.Windows.Forms.CheckBox chkRestartExit;
        public System.Windows.Forms.ComboBox cmbAlarmCancelTime;
        private System.Windows.Forms.GroupBox grpMiscellaneous;
        private System.Windows.Forms.CheckBox chkPanelTamper;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDay;
        private System.Windows.Forms.DataGridViewComboBoxColumn colArmMode;
        private DateTimePickerColumn colArmTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDuration;
    }
}
