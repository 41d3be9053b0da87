/*
 * Plays back recorded video from a HikVision camera around the time of one event panel entry. The
 * constructor only stores the camera and event info. OnShown builds the playback object, derives
 * the start time from the event's upload time, sets the title and streams from that moment up to
 * the current time into imgLiveView. OnFormClosed disposes that object and clears the field.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public sealed class frmArchiveRecordsHikVision : LocalizableForm
    {
        readonly HikVisionCameraInfo _hikVisionCameraInfo;
        readonly EventPanelInfo _eventPanelInfo;
        /// <summary>
        /// Created in OnShown and released in OnFormClosed; it stays null until the form has been
        /// shown.
        /// </summary>
        private Brarenix.Musketeer.Shared.HikVisionLib.HikVisionCameraObject objHikVisionCameraObject;
        private GroupBox grpSeek;
        public Button btnSeek;
        private DateTimePicker dtSeekTime;
        private CustomDatePicker dtSeekDate;
        private PictureBox imgLiveView;
        public Button btnClose;
        private System.ComponentModel.IContainer components = null;

        public frmArchiveRecordsHikVision(HikVisionCameraInfo hikVisionCameraInfo, EventPanelInfo eventPanelInfo)
        {
            try
            {
                InitializeComponent();  
                _hikVisionCameraInfo = hikVisionCameraInfo;
                _eventPanelInfo = eventPanelInfo;
            }
            catch
            {
                MessageBox.Show(Strings.strStream_not_found);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {

            Close();
        }

        private void btnSeek_Click(object sender, EventArgs e)
        {

        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            //create datetime with event type and offset. If event type is 1 add 2 seconds
            //to the upload time, otherwise subtract 1 second
            var dateTime = _eventPanelInfo.dtEventUpload.AddSeconds(_eventPanelInfo.iEventType == 1 ? 2 : -1);

            objHikVisionCameraObject = new Brarenix.Musketeer.Shared.HikVisionLib.HikVisionCameraObject(_hikVisionCameraInfo);
            Text = _hikVisionCameraInfo.tDesc + " " + MainHelper.ToLocalDateString(_eventPanelInfo.dtEventReal);
            // The end time is read when the form is shown, so playback covers the span from the
            // adjusted event time up to that moment.
            objHikVisionCameraObject.StartPlayback(dateTime, DateTime.Now, imgLiveView);
        }

        /// <summary>
        /// Closing the form stops its playback and logs out of the recorder.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                // The null check lets a close before OnShown pass, and clearing the field
                // afterwards keeps a repeated close from disposing the same object twice.
                if (objHikVisionCameraObject != null)
                {
                    objHikVisionCameraObject.Dispose();
                    objHikVisionCameraObject = null;
                }
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }

            // Runs even when disposing fails, because that exception is logged and swallowed
            // above.
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton is btnSeek, so pressing Enter on this form fires btnSeek_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArchiveRecordsHikVision));
            this.grpSeek = new GroupBox();
            this.btnSeek = new Button();
            this.dtSeekTime = new DateTimePicker();
            this.dtSeekDate = new CustomDatePicker();
            this.imgLiveView = new PictureBox();
            this.btnClose = new Button();
            this.grpSeek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLiveView)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSeek
            // 
            this.grpSeek.Controls.Add(this.btnSeek);
            this.grpSeek.Controls.Add(this.dtSeekTime);
            this.grpSeek.Controls.Add(this.dtSeekDate);
            resources.ApplyResources(this.grpSeek, "grpSeek");
            this.grpSeek.Name = "grpSeek";
            this.grpSeek.TabStop = false;
            // 
            // btnSeek
            // 
            resources.ApplyResources(this.btnSeek, "btnSeek");
            this.btnSeek.Name = "btnSeek";
            this.btnSeek.UseVisualStyleBackColor = true;
            this.btnSeek.Click += new EventHandler(this.btnSeek_Click);
            // 
            // dtSeekTime
            // 
            resources.ApplyResources(this.dtSeekTime, "dtSeekTime");
            this.dtSeekTime.Format = DateTimePickerFormat.Custom;
            this.dtSeekTime.Name = "dtSeekTime";
            this.dtSeekTime.ShowUpDown = true;
            // 
            // dtSeekDate
            // 
            resources.ApplyResources(this.dtSeekDate, "dtSeekDate");
            this.dtSeekDate.Name = "dtSeekDate";
            this.dtSeekDate.Value = new DateTime(2013, 5, 27, 15, 30, 29, 349);
            // 
            // imgLiveView
            // 
            this.imgLiveView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.imgLiveView.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.imgLiveView, "imgLiveView");
            this.imgLiveView.Name = "imgLiveView";
            this.imgLiveView.TabStop = false;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmArchiveRecordsHikVision
            // 
            this.AcceptButton = this.btnSeek;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.imgLiveView);
            this.Controls.Add(this.grpSeek);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmArchiveRecordsHikVision";
            this.ShowInTaskbar = false;
            this.grpSeek.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgLiveView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
