namespace Brarenix.Musketeer.Client
{
    partial class frmArchiveRecordsDahua
    {
        private System.Windows.Forms.GroupBox grpSeek;
        public System.Windows.Forms.Button btnSeek;
        private System.Windows.Forms.DateTimePicker dtSeekTime;
        private CustomDatePicker dtSeekDate;
        private System.Windows.Forms.PictureBox imgLiveView;
        public System.Windows.Forms.Button btnClose;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArchiveRecordsDahua));
            this.grpSeek = new System.Windows.Forms.GroupBox();
            this.btnSeek = new System.Windows.Forms.Button();
            this.dtSeekTime = new System.Windows.Forms.DateTimePicker();
            this.dtSeekDate = new CustomDatePicker();
            this.imgLiveView = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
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
            this.btnSeek.Click += new System.EventHandler(this.btnSeek_Click);
            // 
            // dtSeekTime
            // 
            this.dtSeekTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dtSeekTime, "dtSeekTime");
            this.dtSeekTime.Name = "dtSeekTime";
            this.dtSeekTime.ShowUpDown = true;
            // 
            // dtSeekDate
            // 
            resources.ApplyResources(this.dtSeekDate, "dtSeekDate");
            this.dtSeekDate.Name = "dtSeekDate";
            this.dtSeekDate.Value = new System.DateTime(2013, 5, 27, 15, 30, 29, 349);
            // 
            // imgLiveView
            // 
            this.imgLiveView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.imgLiveView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.imgLiveView, "imgLiveView");
            this.imgLiveView.Name = "imgLiveView";
            this.imgLiveView.TabStop = false;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmArchiveRecordsDahua
            // 
            this.AcceptButton = this.btnSeek;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.imgLiveView);
            this.Controls.Add(this.grpSeek);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmArchiveRecordsDahua";
            this.ShowInTaskbar = false;
            this.grpSeek.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgLiveView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
