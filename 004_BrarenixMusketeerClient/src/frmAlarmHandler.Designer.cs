using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.CommonHelpers;
using Brarenix.Musketeer.Client.Properties;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class frmAlarmHandler : LocalizableForm
    {
        readonly LinksPanelInfo _linksPanelInfo;
        private readonly BasePanelInfo _panelInfo;
        public LinkAlarmPCInfo infoLinkAlarmPC { get; private set; }
        private readonly List<BaseEntityInfo> _cams = new List<BaseEntityInfo>();
        private Button btnOK;
        private Button btnCancel;
        private GroupBox grpAlarmPopUp;
        public Label lblAlarmMessage;
        public TextBox txtAlarmMessage;
        private GroupBox grpSound;
        private Button btnSoundNow;
        public Label lblSelectWaveAudiofile;
        private Button btnBrowse;
        public Label lblPath;
        private GroupBox grpCameraPopup;
        public Label lblCamera;
        public ComboBox cmbCamera;
        public ComboBox cmbOptions;
        public Label lblCameraOptions;
        private CheckBox chkSoundLocal;
        private CheckBox chkAlarmMessage;
        private GroupBox grpCloseWindow;
        public Label label6;
        private DateTimePicker dtTimeClose;
        private RadioButton optCloseWindowbyTimer;
        private RadioButton optCloseWindowManually;
        private CheckBox chkCameraPopup;
        private GroupBox groupBox1;
        private Button btnSelectColor;
        public Label lblDescription;
        private GroupBox grpFireInputAlarm;
        private CheckBox chkGlobalOutput;
        public Label lblMMSSRecord;
        private DateTimePicker dtVallafenRecording;
        public Label lblVallafenRecording;
        private CheckBox chkGlobalOutputCloseManually;

        public BaseEntityInfo baseEntityInfo { get { return _linksPanelInfo; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseEntityInfo"></param>
        /// <param name="infoLinkAlarmPC"></param>
        /// <param name="panel"></param>
        public frmAlarmHandler(BaseEntityInfo baseEntityInfo, LinkAlarmPCInfo infoLinkAlarmPC, BasePanelInfo panel)
        {
            try
            {
                InitializeComponent();

                _linksPanelInfo = (LinksPanelInfo)baseEntityInfo;
                _panelInfo = panel;
                this.infoLinkAlarmPC = infoLinkAlarmPC;

                InitilizeForm();
                InitilizeAlarmPC();
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        /// <summary>
        /// Initilize Form.
        /// </summary>
        private void InitilizeForm()
        {
            try
            {
                if (Program.curOperator.Networks != eOperatorAuthorized.Full)
                    btnOK.Enabled = false;


                Text += " " + Program._computerName;

                dtVallafenRecording.CustomFormat = "m:ss";

                MainGuiHelper.CompositeStringsToCombo(cmbCamera, MainHelper.BindToEnum("xmleNone"), null);
                MainGuiHelper.CompositeStringsToCombo(cmbOptions, MainHelper.BindToEnum("xmleCameraPopupOption"), null);

                txtAlarmMessage.Text = _linksPanelInfo.tHandleMsg;
                lblPath.Text = _linksPanelInfo.tPath;
                lblDescription.ForeColor = _linksPanelInfo.cColor;

                var cams = frmServerRequest.CameraViTraxs_GetCameraViTraxs();
                var hikCams = frmServerRequest.HikVisionCameras_GetHikVisionCameras();
                var dahuaCams = frmServerRequest.Common_GetEntitys<DahuaCameraInfo>();

                if (cams.Length != 0 || hikCams.Length != 0 || dahuaCams.Length != 0)
                {
                    MainGuiHelper.SetCamerasIntoComboBox(cmbCamera, _cams, cams, hikCams, dahuaCams,
                        _linksPanelInfo.iCamera, _linksPanelInfo.eCameraType, true);

                    grpCameraPopup.Visible = true;
                }

                if (_linksPanelInfo.iCamera > 0)
                {
                    cmbOptions.SelectedIndex = MainHelper.GetComboIndexbyCompositeStringIndex(cmbOptions,
                        (int)_linksPanelInfo.eCameraPopupOption);

                    optCloseWindowManually.Checked =
                        (_linksPanelInfo.eCameraCloseWindow == eCameraCloseWindow.Manually);

                    dtTimeClose.Value = _linksPanelInfo.dtCameraTimeClose;
                    dtVallafenRecording.Value = _linksPanelInfo.dtVallafenRecording;
                }

                lblDescription.Text = baseEntityInfo.tDesc;

                grpFireInputAlarm.Visible =
                    _linksPanelInfo.eDestinationType == eDeviceType.Outputs &&
                    _linksPanelInfo.eSourceType == eLinkSorce.jFireInput &&
                    (_linksPanelInfo.eOperation == eOperationLink.Activate || _linksPanelInfo.eOperation == eOperationLink.ActivateManual);

                chkGlobalOutput.Visible =
                    _linksPanelInfo.eDestinationType == eDeviceType.Outputs &&
                    _linksPanelInfo.eSourceType == eLinkSorce.jFireInput &&
                     _linksPanelInfo.eOperation == eOperationLink.Activate;

                chkGlobalOutput.Checked = _linksPanelInfo.bGlobalOutput;

                chkGlobalOutputCloseManually.Visible =
                    _linksPanelInfo.eDestinationType == eDeviceType.Outputs &&
                    _linksPanelInfo.eSourceType == eLinkSorce.jFireInput &&
                    _linksPanelInfo.eOperation == eOperationLink.ActivateManual;

                chkGlobalOutputCloseManually.Checked = _linksPanelInfo.bGlobalOutputManual;

            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        /// <summary>
        /// Fill Alarm PC.
        /// </summary>
        private void InitilizeAlarmPC()
        {
            try
            {
                if (infoLinkAlarmPC != null)
                {
                    chkCameraPopup.Checked = infoLinkAlarmPC.bCamera;
                    chkSoundLocal.Checked = infoLinkAlarmPC.bSound;
                    chkAlarmMessage.Checked = infoLinkAlarmPC.bMessge;
                }
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        /// <summary>
        /// OptCloseWindowManually_CheckedChanged.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optCloseWindowManually_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                dtTimeClose.Enabled = optCloseWindowbyTimer.Checked;
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        /// <summary>
        /// Enable\ Disabled sound buttons.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblPath_TextChanged(object sender, EventArgs e)
        {
            try
            {
                var bEnabled = (lblPath.Text.Length > 3);
                chkSoundLocal.Enabled = bEnabled;
                if (!chkSoundLocal.Enabled) chkSoundLocal.Checked = false;
                btnSoundNow.Enabled = bEnabled;
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        /// <summary>
        /// Cmb Camera has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCamera_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                cmbOptions.Enabled = cmbCamera.SelectedIndex > 0;
                chkCameraPopup.Enabled = cmbOptions.Enabled;
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        /// <summary>
        /// BtnOK_Click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;

                _linksPanelInfo.tHandleMsg = txtAlarmMessage.Text ?? "";
                _linksPanelInfo.tPath = lblPath.Text ?? "";

                if (optCloseWindowManually.Checked)
                {
                    _linksPanelInfo.eCameraCloseWindow = eCameraCloseWindow.Manually;
                    _linksPanelInfo.dtCameraTimeClose = BaseEntityInfo.DEFAULT_DATE.AddSeconds(4);
                }
                else
                {
                    _linksPanelInfo.eCameraCloseWindow = eCameraCloseWindow.TimeClose;
                    _linksPanelInfo.dtCameraTimeClose = dtTimeClose.Value;
                }

                _linksPanelInfo.eCameraPopupOption = (eCameraPopupOption)((CompositeString)cmbOptions.SelectedItem).Index;

                _linksPanelInfo.iCamera = 0;
                if (_cams.Count > 0 && !(cmbCamera.SelectedIndex < 0))
                {
                    _linksPanelInfo.iCamera = _cams[cmbCamera.SelectedIndex].ID;

                    var camTypeEnum = eCameraType.eNone;

                    if (_cams[cmbCamera.SelectedIndex] is HikVisionCameraInfo)
                        camTypeEnum = eCameraType.eHikVision;
                    else if (_cams[cmbCamera.SelectedIndex] is DahuaCameraInfo)
                        camTypeEnum = eCameraType.eDahua;

                    _linksPanelInfo.eCameraType = camTypeEnum;
                }

                _linksPanelInfo.cColor = lblDescription.ForeColor;
                _linksPanelInfo.dtVallafenRecording = dtVallafenRecording.Value;


                if (infoLinkAlarmPC == null)
                    infoLinkAlarmPC = new LinkAlarmPCInfo();

                _linksPanelInfo.bGlobalOutput = chkGlobalOutput.Checked && chkGlobalOutput.Visible;
                _linksPanelInfo.bGlobalOutputManual = chkGlobalOutputCloseManually.Checked && chkGlobalOutputCloseManually.Visible;

                infoLinkAlarmPC.bCamera = chkCameraPopup.Checked;
                infoLinkAlarmPC.bMessge = chkAlarmMessage.Checked;
                infoLinkAlarmPC.bSound = chkSoundLocal.Checked;
                infoLinkAlarmPC.IdLink = _linksPanelInfo.ID;
                infoLinkAlarmPC.tPCName = Program._computerName;

                Close();
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        /// <summary>
        /// BtnCancel_Click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        /// <summary>
        /// BtnBrowse_Click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                var openFileDialog1 = new OpenFileDialog
                {
                    Title = lblSelectWaveAudiofile.Text,
                    InitialDirectory = @"C:\WINDOWS\Media",
                    Filter = "wav " + Strings.strWaveAudioFile + " (*.wav)|*.wav",
                    FilterIndex = 2,
                    RestoreDirectory = true
                };

                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    lblPath.Text = openFileDialog1.FileName;
                }
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        /// <summary>
        /// Play Sound.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSoundNow_Click(object sender, EventArgs e)
        {
            try
            {
                var player = new SoundPlayer(lblPath.Text);
                player.Play();
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        /// <summary>
        /// Change Color.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectColor_Click(object sender, EventArgs e)
        {
            try
            {
                Control c = lblDescription;
                MainGuiHelper.ColorForControl(ref c);
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        private void chkCameraPopup_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                grpCloseWindow.Enabled = chkCameraPopup.Checked;
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        private void optCloseWindowbyTimer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                dtTimeClose.Enabled = optCloseWindowbyTimer.Checked;
            }
            catch (Exception excep)
            {
                RILCommonDebug.ErrorLog(excep);
            }
        }

        private void cmbOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            var bIsStart = (((CompositeString)cmbOptions.SelectedItem).Index == (int)eCameraPopupOption.StartRecord);

            dtVallafenRecording.Visible = bIsStart;
            lblVallafenRecording.Visible = bIsStart;
            lblMMSSRecord.Visible = bIsStart;

        }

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

        private IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlarmHandler));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpAlarmPopUp = new System.Windows.Forms.GroupBox();
            this.chkAlarmMessage = new System.Windows.Forms.CheckBox();
            this.lblAlarmMessage = new System.Windows.Forms.Label();
            this.txtAlarmMessage = new System.Windows.Forms.TextBox();
            this.grpSound = new System.Windows.Forms.GroupBox();
            this.chkSoundLocal = new System.Windows.Forms.CheckBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblPath = new System.Windows.Forms.Label();
            this.btnSoundNow = new System.Windows.Forms.Button();
            this.lblSelectWaveAudiofile = new System.Windows.Forms.Label();
            this.grpCameraPopup = new System.Windows.Forms.GroupBox();
            this.lblVallafenRecording = new System.Windows.Forms.Label();
            this.lblMMSSRecord = new System.Windows.Forms.Label();
            this.dtVallafenRecording = new System.Windows.Forms.DateTimePicker();
            this.grpCloseWindow = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dtTimeClose = new System.Windows.Forms.DateTimePicker();
            this.optCloseWindowbyTimer = new System.Windows.Forms.RadioButton();
            this.optCloseWindowManually = new System.Windows.Forms.RadioButton();
            this.chkCameraPopup = new System.Windows.Forms.CheckBox();
            this.cmbOptions = new System.Windows.Forms.ComboBox();
            this.lblCameraOptions = new System.Windows.Forms.Label();
            this.cmbCamera = new System.Windows.Forms.ComboBox();
            this.lblCamera = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.btnSelectColor = new System.Windows.Forms.Button();
            this.grpFireInputAlarm = new System.Windows.Forms.GroupBox();
            this.chkGlobalOutputCloseManually = new System.Windows.Forms.CheckBox();
            this.chkGlobalOutput = new System.Windows.Forms.CheckBox();
            this.grpAlarmPopUp.SuspendLayout();
            this.grpSound.SuspendLayout();
            this.grpCameraPopup.SuspendLayout();
            this.grpCloseWindow.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpFireInputAlarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpAlarmPopUp
            // 
            this.grpAlarmPopUp.Controls.Add(this.chkAlarmMessage);
            this.grpAlarmPopUp.Controls.Add(this.lblAlarmMessage);
            this.grpAlarmPopUp.Controls.Add(this.txtAlarmMessage);
            resources.ApplyResources(this.grpAlarmPopUp, "grpAlarmPopUp");
            this.grpAlarmPopUp.Name = "grpAlarmPopUp";
            this.grpAlarmPopUp.TabStop = false;
            // 
            // chkAlarmMessage
            // 
            resources.ApplyResources(this.chkAlarmMessage, "chkAlarmMessage");
            this.chkAlarmMessage.Name = "chkAlarmMessage";
            this.chkAlarmMessage.UseVisualStyleBackColor = true;
            // 
            // lblAlarmMessage
            // 
            this.lblAlarmMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblAlarmMessage.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblAlarmMessage, "lblAlarmMessage");
            this.lblAlarmMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAlarmMessage.Name = "lblAlarmMessage";
            // 
            // txtAlarmMessage
            // 
            this.txtAlarmMessage.AcceptsReturn = true;
            this.txtAlarmMessage.BackColor = System.Drawing.SystemColors.Window;
            this.txtAlarmMessage.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtAlarmMessage, "txtAlarmMessage");
            this.txtAlarmMessage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAlarmMessage.Name = "txtAlarmMessage";
            // 
            // grpSound
            // 
            this.grpSound.Controls.Add(this.chkSoundLocal);
            this.grpSound.Controls.Add(this.btnBrowse);
            this.grpSound.Controls.Add(this.lblPath);
            this.grpSound.Controls.Add(this.btnSoundNow);
            this.grpSound.Controls.Add(this.lblSelectWaveAudiofile);
            resources.ApplyResources(this.grpSound, "grpSound");
            this.grpSound.Name = "grpSound";
            this.grpSound.TabStop = false;
            // 
            // chkSoundLocal
            // 
            resources.ApplyResources(this.chkSoundLocal, "chkSoundLocal");
            this.chkSoundLocal.Name = "chkSoundLocal";
            this.chkSoundLocal.UseVisualStyleBackColor = true;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblPath
            // 
            this.lblPath.BackColor = System.Drawing.Color.Transparent;
            this.lblPath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPath.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblPath, "lblPath");
            this.lblPath.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPath.Name = "lblPath";
            this.lblPath.TextChanged += new System.EventHandler(this.lblPath_TextChanged);
            // 
            // btnSoundNow
            // 
            resources.ApplyResources(this.btnSoundNow, "btnSoundNow");
            this.btnSoundNow.Name = "btnSoundNow";
            this.btnSoundNow.UseVisualStyleBackColor = true;
            this.btnSoundNow.Click += new System.EventHandler(this.btnSoundNow_Click);
            // 
            // lblSelectWaveAudiofile
            // 
            this.lblSelectWaveAudiofile.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectWaveAudiofile.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblSelectWaveAudiofile, "lblSelectWaveAudiofile");
            this.lblSelectWaveAudiofile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSelectWaveAudiofile.Name = "lblSelectWaveAudiofile";
            // 
            // grpCameraPopup
            // 
            this.grpCameraPopup.Controls.Add(this.lblVallafenRecording);
            this.grpCameraPopup.Controls.Add(this.lblMMSSRecord);
            this.grpCameraPopup.Controls.Add(this.dtVallafenRecording);
            this.grpCameraPopup.Controls.Add(this.grpCloseWindow);
            this.grpCameraPopup.Controls.Add(this.chkCameraPopup);
            this.grpCameraPopup.Controls.Add(this.cmbOptions);
            this.grpCameraPopup.Controls.Add(this.lblCameraOptions);
            this.grpCameraPopup.Controls.Add(this.cmbCamera);
            this.grpCameraPopup.Controls.Add(this.lblCamera);
            resources.ApplyResources(this.grpCameraPopup, "grpCameraPopup");
            this.grpCameraPopup.Name = "grpCameraPopup";
            this.grpCameraPopup.TabStop = false;
            // 
            // lblVallafenRecording
            // 
            resources.ApplyResources(this.lblVallafenRecording, "lblVallafenRecording");
            this.lblVallafenRecording.BackColor = System.Drawing.Color.Transparent;
            this.lblVallafenRecording.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblVallafenRecording.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVallafenRecording.Name = "lblVallafenRecording";
            // 
            // lblMMSSRecord
            // 
            this.lblMMSSRecord.BackColor = System.Drawing.Color.Transparent;
            this.lblMMSSRecord.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblMMSSRecord, "lblMMSSRecord");
            this.lblMMSSRecord.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMMSSRecord.Name = "lblMMSSRecord";
            // 
            // dtVallafenRecording
            // 
            resources.ApplyResources(this.dtVallafenRecording, "dtVallafenRecording");
            this.dtVallafenRecording.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtVallafenRecording.Name = "dtVallafenRecording";
            this.dtVallafenRecording.ShowUpDown = true;
            this.dtVallafenRecording.Value = new System.DateTime(2010, 1, 21, 0, 0, 10, 0);
            // 
            // grpCloseWindow
            // 
            this.grpCloseWindow.Controls.Add(this.label6);
            this.grpCloseWindow.Controls.Add(this.dtTimeClose);
            this.grpCloseWindow.Controls.Add(this.optCloseWindowbyTimer);
            this.grpCloseWindow.Controls.Add(this.optCloseWindowManually);
            resources.ApplyResources(this.grpCloseWindow, "grpCloseWindow");
            this.grpCloseWindow.Name = "grpCloseWindow";
            this.grpCloseWindow.TabStop = false;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Name = "label6";
            // 
            // dtTimeClose
            // 
            resources.ApplyResources(this.dtTimeClose, "dtTimeClose");
            this.dtTimeClose.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTimeClose.Name = "dtTimeClose";
            this.dtTimeClose.ShowUpDown = true;
            this.dtTimeClose.Value = new System.DateTime(2010, 1, 21, 0, 0, 4, 0);
            // 
            // optCloseWindowbyTimer
            // 
            resources.ApplyResources(this.optCloseWindowbyTimer, "optCloseWindowbyTimer");
            this.optCloseWindowbyTimer.Checked = true;
            this.optCloseWindowbyTimer.Name = "optCloseWindowbyTimer";
            this.optCloseWindowbyTimer.TabStop = true;
            this.optCloseWindowbyTimer.UseVisualStyleBackColor = true;
            this.optCloseWindowbyTimer.CheckedChanged += new System.EventHandler(this.optCloseWindowbyTimer_CheckedChanged);
            // 
            // optCloseWindowManually
            // 
            resources.ApplyResources(this.optCloseWindowManually, "optCloseWindowManually");
            this.optCloseWindowManually.Name = "optCloseWindowManually";
            this.optCloseWindowManually.UseVisualStyleBackColor = true;
            this.optCloseWindowManually.CheckedChanged += new System.EventHandler(this.optCloseWindowManually_CheckedChanged);
            // 
            // chkCameraPopup
            // 
            resources.ApplyResources(this.chkCameraPopup, "chkCameraPopup");
            this.chkCameraPopup.Name = "chkCameraPopup";
            this.chkCameraPopup.UseVisualStyleBackColor = true;
            this.chkCameraPopup.CheckedChanged += new System.EventHandler(this.chkCameraPopup_CheckedChanged);
            // 
            // cmbOptions
            // 
            this.cmbOptions.BackColor = System.Drawing.SystemColors.Window;
            this.cmbOptions.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbOptions, "cmbOptions");
            this.cmbOptions.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOptions.Name = "cmbOptions";
            this.cmbOptions.SelectedIndexChanged += new System.EventHandler(this.cmbOptions_SelectedIndexChanged);
            // 
            // lblCameraOptions
            // 
            this.lblCameraOptions.BackColor = System.Drawing.Color.Transparent;
            this.lblCameraOptions.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblCameraOptions, "lblCameraOptions");
            this.lblCameraOptions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCameraOptions.Name = "lblCameraOptions";
            // 
            // cmbCamera
            // 
            this.cmbCamera.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCamera.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbCamera, "cmbCamera");
            this.cmbCamera.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCamera.Name = "cmbCamera";
            this.cmbCamera.SelectedIndexChanged += new System.EventHandler(this.cmbCamera_SelectedIndexChanged);
            // 
            // lblCamera
            // 
            this.lblCamera.BackColor = System.Drawing.Color.Transparent;
            this.lblCamera.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblCamera, "lblCamera");
            this.lblCamera.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCamera.Name = "lblCamera";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblDescription);
            this.groupBox1.Controls.Add(this.btnSelectColor);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDescription.Name = "lblDescription";
            // 
            // btnSelectColor
            // 
            resources.ApplyResources(this.btnSelectColor, "btnSelectColor");
            this.btnSelectColor.Name = "btnSelectColor";
            this.btnSelectColor.UseVisualStyleBackColor = true;
            this.btnSelectColor.Click += new System.EventHandler(this.btnSelectColor_Click);
            // 
            // grpFireInputAlarm
            // 
            this.grpFireInputAlarm.Controls.Add(this.chkGlobalOutputCloseManually);
            this.grpFireInputAlarm.Controls.Add(this.chkGlobalOutput);
            resources.ApplyResources(this.grpFireInputAlarm, "grpFireInputAlarm");
            this.grpFireInputAlarm.Name = "grpFireInputAlarm";
            this.grpFireInputAlarm.TabStop = false;
            // 
            // chkGlobalOutputCloseManually
            // 
            resources.ApplyResources(this.chkGlobalOutputCloseManually, "chkGlobalOutputCloseManually");
            this.chkGlobalOutputCloseManually.Name = "chkGlobalOutputCloseManually";
            this.chkGlobalOutputCloseManually.UseVisualStyleBackColor = true;
            // 
            // chkGlobalOutput
            // 
            resources.ApplyResources(this.chkGlobalOutput, "chkGlobalOutput");
            this.chkGlobalOutput.Name = "chkGlobalOutput";
            this.chkGlobalOutput.UseVisualStyleBackColor = true;
            // 
            // frmAlarmHandler
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.grpFireInputAlarm);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpCameraPopup);
            this.Controls.Add(this.grpSound);
            this.Controls.Add(this.grpAlarmPopUp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAlarmHandler";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.grpAlarmPopUp.ResumeLayout(false);
            this.grpAlarmPopUp.PerformLayout();
            this.grpSound.ResumeLayout(false);
            this.grpSound.PerformLayout();
            this.grpCameraPopup.ResumeLayout(false);
            this.grpCameraPopup.PerformLayout();
            this.grpCloseWindow.ResumeLayout(false);
            this.grpCloseWindow.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.grpFireInputAlarm.ResumeLayout(false);
            this.grpFireInputAlarm.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
