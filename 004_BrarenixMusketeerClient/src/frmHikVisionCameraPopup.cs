/*
 * Shows one event's details beside live video from a HikVision or Dahua camera. The constructor
 * fills the read-only text boxes from either a panel event or an HLX event and titles the window
 * with the camera's server and channel. It can also register the form in a static dictionary keyed
 * by camera ID, so Close(ident) can close it from elsewhere. OnShown connects to the camera and
 * starts live view in the picture box. OnFormClosed stops and releases the camera and, for
 * HikVision, may send a post-event command to the server.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.DahuaCamera;
using Brarenix.Musketeer.Shared.HikVisionLib;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace Brarenix.Musketeer.Client
{
    public sealed class frmHikVisionCameraPopup : frmAutoClosePopup
    {
        /// <summary>
        /// The runtime type of this camera, HikVision or Dahua, picks the branch taken in OnShown,
        /// StartLiveView and OnFormClosed. Any other type gets no video and no cleanup.
        /// </summary>
        readonly BaseCameraInfo _VisionCameraInfo;
        readonly EventPanelInfo _eventPanelInfo;
        /// <summary>
        /// At most one of these two is created, in OnShown, according to the camera type. Both stay
        /// null until the form is shown.
        /// </summary>
        HikVisionCameraObject _hvcHikvisionCamera;
        DahuaCameraObject _hvcDahuaCamera;

        /// <summary>
        /// Chains with a zero TimeSpan for the base popup and does not register the form in the
        /// dictionary.
        /// </summary>
        public frmHikVisionCameraPopup(BaseEntityInfo eventInfo, BaseCameraInfo camera)
            :
            this(eventInfo, camera, new TimeSpan())
        {

        }

        public frmHikVisionCameraPopup(BaseEntityInfo eventInfo, BaseCameraInfo camera, TimeSpan ts)
            :
            this(eventInfo, camera, ts, false)
        {

        }
        // Stores created forms by camera ID.
        private static readonly Dictionary<string, frmHikVisionCameraPopup> dctForms = new Dictionary<string, frmHikVisionCameraPopup>();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// ts is passed to the auto-closing base form. When addtolist is set, the form replaces any
        /// earlier entry for the same camera ID. The earlier form is only dropped from the
        /// dictionary, not closed. In this class, entries leave the dictionary only through
        /// Close(ident) or such a replacement.
        /// </summary>
        public frmHikVisionCameraPopup(BaseEntityInfo eventInfo, BaseCameraInfo camera, TimeSpan ts, bool addtolist)
            :
            base(ts)
        {
            InitializeComponent();

            BaseCameraInfo HKCamera = camera;

            if (HKCamera is HikVisionCameraInfo)
            {
                HKCamera = (HikVisionCameraInfo)HKCamera;
            }
            else if (HKCamera is DahuaCameraInfo)
            {
                HKCamera = (DahuaCameraInfo)camera;
            }

            // Any failure here is only logged, and the form is still built. If it fails before
            // _VisionCameraInfo is set, that field stays null, and OnShown and OnFormClosed then
            // do nothing.
            try
            {
                if (eventInfo is EventPanelInfo)
                {
                    _eventPanelInfo = (EventPanelInfo)eventInfo;
                    txtDate.Text = MainHelper.ToLocalDateString(_eventPanelInfo.dtEventReal);
                    txtEvent.Text = EventPanelInfo.SetEventDescription(_eventPanelInfo.iEventType, _eventPanelInfo.iEventSubType, _eventPanelInfo.iEventSource);
                    txtSource.Text = _eventPanelInfo.tDesc;
                    txtDetailes.Text = _eventPanelInfo.tFullName;
                    // btnUser_Click looks the employee up by this number, so the button appears
                    // only when the number is above zero.
                    btnUser.Visible = _eventPanelInfo.IdEmpNum > 0;
                }
                else if (eventInfo is HlxEventInfo)
                {
                    txtDate.Text = MainHelper.ToLocalDateStringHLX(((HlxEventInfo)eventInfo).EventDate);
                    txtEvent.Text = eventInfo.tDesc;
                    txtSource.Text = ((HlxEventInfo)eventInfo).EventTypeDescription;
                    // HLX events carry no employee number, and _eventPanelInfo stays null for
                    // them.
                    btnUser.Visible = false;
                }

                _VisionCameraInfo = camera;

                if (HKCamera is HikVisionCameraInfo)
                {
                    txtCamera.Text = _VisionCameraInfo.tDesc;
                    // For example, server description "Gate" and channel 3 give the title "Gate",
                    // then the localized channel word, then "3".
                    Text = ((HikVisionCameraInfo)_VisionCameraInfo).Server.tDesc + " " + Resources.Strings.strChanel + " " +
                           ((HikVisionCameraInfo)_VisionCameraInfo).iChanel;
                }
                else if (HKCamera is DahuaCameraInfo)
                {
                    txtCamera.Text = _VisionCameraInfo.tDesc;
                    Text = ((DahuaCameraInfo)_VisionCameraInfo).Server.tDesc + " " + Resources.Strings.strChanel + " " +
                           ((DahuaCameraInfo)_VisionCameraInfo).Channel;
                }

                if (addtolist)
                {
                    // Invariant culture keeps the key text the same in every culture: ID 12 always
                    // becomes "12". Close(ident) must be given this same form.
                    string cIndex = camera.ID.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    // Remove it if it exist.
                    if (dctForms.ContainsKey(cIndex))
                    {
                        dctForms.Remove(cIndex);
                    }

                    // Add it to the dictinary.
                    dctForms.Add(cIndex, this);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        /// <summary>
        /// The connection is made only after the window is visible. DoEvents lets it paint while
        /// the wait cursor shows. A Dahua camera that is not connected after a 50 ms pause closes
        /// the form. A HikVision camera that is not connected leaves the form open without video.
        /// The finally block always restores the cursor.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                if (_VisionCameraInfo is HikVisionCameraInfo)
                {
                    Cursor = Cursors.WaitCursor;
                    _hvcHikvisionCamera = new HikVisionCameraObject((HikVisionCameraInfo)_VisionCameraInfo);
                    Application.DoEvents();
                    if (_hvcHikvisionCamera.IsConnected) StartLiveView();
                }
                else if (_VisionCameraInfo is DahuaCameraInfo)
                {
                    Cursor = Cursors.WaitCursor;
                    _hvcDahuaCamera = new DahuaCameraObject((DahuaCameraInfo)_VisionCameraInfo);
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                    if (_hvcDahuaCamera.IsConnected)
                    {
                        StartLiveView();
                    }
                    else Close();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);

                MessageBox.Show(this, Resources.Strings.strCamera_error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// ident is the invariant-culture camera ID used as the key in the constructor. An unknown
        /// ident does nothing. A found form is auto-closed through the base class and then removed
        /// from the dictionary.
        /// </summary>
        public static void Close(string ident)
        {
            try
            {
                if (dctForms.ContainsKey(ident))
                {
                    dctForms[ident].AutoClose(null);
                    dctForms.Remove(ident);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Works only for operators with full control of events, and does nothing for anyone else.
        /// It fetches the employee by the event's number and shows a message if there is none.
        /// Otherwise it opens the user popup modally.
        /// </summary>
        private void btnUser_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.curOperator.Events == eOperatorAuthorized.Full_control)
                {
                    EmployeeInfo employee=frmServerRequest.Employees_GetEmployeeByNumber(_eventPanelInfo.IdEmpNum,false);
                    if (employee ==null)
                    {
                        System.Windows.Forms.MessageBox.Show(Resources.Strings.strNo_record_found);
                        return; 
                    }
                    var frmUser=
                        new frmUserPopup(employee,_eventPanelInfo);
                    frmUser.ShowDialog();
                }
            }
            catch(Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// A HikVision camera is stopped and disposed only if its live view started. A Dahua camera
        /// is disposed whenever it was created. If the HikVision server reports that it is
        /// recording, a post-event command with a 24-hour span is sent. base.OnFormClosed sits
        /// outside the try, so it runs even when cleanup throws.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                if (_VisionCameraInfo is HikVisionCameraInfo)
                {
                    if ((_hvcHikvisionCamera != null) && (_hvcHikvisionCamera.LiveViewStarted))
                    {
                        _hvcHikvisionCamera.StopLiveView();
                        _hvcHikvisionCamera.Dispose();
                    }
                    if (frmServerRequest.mProtocol_GetIsHikVisionRecording((HikVisionCameraInfo)_VisionCameraInfo))
                    {
                        frmServerRequest.mProtocol_DoHikVisionCommand((HikVisionCameraInfo)_VisionCameraInfo, eHikVisionCommand.HikVisionPostEvent, new TimeSpan(24, 0, 0));
                    }
                }
                else if(_VisionCameraInfo is DahuaCameraInfo)
                {
                    if (_hvcDahuaCamera != null)
                    {
                        if (_hvcDahuaCamera.IsLiveViewStarted())
                        {
                            _hvcDahuaCamera.StopLiveView();
                        }
                        _hvcDahuaCamera.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Called only from OnShown, after the connection check. Video is drawn into imgLiveView;
        /// HikVision uses its main stream. Failures are logged and reported in a message box.
        /// </summary>
        void StartLiveView()
        {
            try
            {
                if (_VisionCameraInfo is HikVisionCameraInfo)
                {
                    _hvcHikvisionCamera.StartLiveView(eLiveViewType.Main, imgLiveView);
                }
                else if(_VisionCameraInfo is DahuaCameraInfo)
                {
                    _hvcDahuaCamera.StartLiveView(imgLiveView);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);

                MessageBox.Show(this, Resources.Strings.strCamera_error);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components !=null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHikVisionCameraPopup));
            this.imgLiveView = new System.Windows.Forms.PictureBox();
            this.lblCamera = new System.Windows.Forms.Label();
            this.txtCamera = new System.Windows.Forms.TextBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDetailes = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.lbEventDescription = new System.Windows.Forms.Label();
            this.txtEvent = new System.Windows.Forms.TextBox();
            this.btnUser = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imgLiveView)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            // 
            // imgLiveView
            // 
            this.imgLiveView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.imgLiveView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.imgLiveView, "imgLiveView");
            this.imgLiveView.Name = "imgLiveView";
            this.imgLiveView.TabStop = false;
            // 
            // lblCamera
            // 
            this.lblCamera.BackColor = System.Drawing.Color.Transparent;
            this.lblCamera.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblCamera, "lblCamera");
            this.lblCamera.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCamera.Name = "lblCamera";
            // 
            // txtCamera
            // 
            this.txtCamera.AcceptsReturn = true;
            this.txtCamera.BackColor = System.Drawing.SystemColors.Window;
            this.txtCamera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCamera.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtCamera, "txtCamera");
            this.txtCamera.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCamera.Name = "txtCamera";
            this.txtCamera.ReadOnly = true;
            // 
            // txtDate
            // 
            this.txtDate.AcceptsReturn = true;
            this.txtDate.BackColor = System.Drawing.SystemColors.Window;
            this.txtDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDate.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtDate, "txtDate");
            this.txtDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = "label3";
            // 
            // txtDetailes
            // 
            this.txtDetailes.AcceptsReturn = true;
            this.txtDetailes.BackColor = System.Drawing.SystemColors.Window;
            this.txtDetailes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDetailes.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtDetailes, "txtDetailes");
            this.txtDetailes.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDetailes.Name = "txtDetailes";
            this.txtDetailes.ReadOnly = true;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // txtSource
            // 
            this.txtSource.AcceptsReturn = true;
            this.txtSource.BackColor = System.Drawing.SystemColors.Window;
            this.txtSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSource.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtSource, "txtSource");
            this.txtSource.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSource.Name = "txtSource";
            this.txtSource.ReadOnly = true;
            // 
            // lbEventDescription
            // 
            this.lbEventDescription.BackColor = System.Drawing.Color.Transparent;
            this.lbEventDescription.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lbEventDescription, "lbEventDescription");
            this.lbEventDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbEventDescription.Name = "lbEventDescription";
            // 
            // txtEvent
            // 
            this.txtEvent.AcceptsReturn = true;
            this.txtEvent.BackColor = System.Drawing.SystemColors.Window;
            this.txtEvent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEvent.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtEvent, "txtEvent");
            this.txtEvent.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtEvent.Name = "txtEvent";
            this.txtEvent.ReadOnly = true;
            // 
            // btnUser
            // 
            resources.ApplyResources(this.btnUser, "btnUser");
            this.btnUser.Name = "btnUser";
            this.btnUser.UseVisualStyleBackColor = true;
            this.btnUser.Click += new System.EventHandler(this.btnUser_Click);
            // 
            // frmHikVisionCameraPopup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCamera);
            this.Controls.Add(this.txtCamera);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDetailes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lbEventDescription);
            this.Controls.Add(this.txtEvent);
            this.Controls.Add(this.btnUser);
            this.Controls.Add(this.imgLiveView);
            this.Name = "frmHikVisionCameraPopup";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.imgLiveView, 0);
            this.Controls.SetChildIndex(this.btnUser, 0);
            this.Controls.SetChildIndex(this.txtEvent, 0);
            this.Controls.SetChildIndex(this.lbEventDescription, 0);
            this.Controls.SetChildIndex(this.txtSource, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.txtDetailes, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.txtDate, 0);
            this.Controls.SetChildIndex(this.txtCamera, 0);
            this.Controls.SetChildIndex(this.lblCamera, 0);
            ((System.ComponentModel.ISupportInitialize)(this.imgLiveView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// The picture box that both camera objects render live video into.
        /// </summary>
        private PictureBox imgLiveView;
        public Label lblCamera;
        public TextBox txtCamera;
        public TextBox txtDate;
        public Label label3;
        public TextBox txtDetailes;
        public Label label2;
        public Label label1;
        public TextBox txtSource;
        public Label lbEventDescription;
        public TextBox txtEvent;
        public Button btnUser;
        #endregion
    }
}
