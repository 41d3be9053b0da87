namespace Brarenix.Musketeer.Client
{
    partial class frmDahuaCamera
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
            // The layout and texts are the HikVision camera dialog's.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHikVisionCamera));
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.imgLiveView = new System.Windows.Forms.PictureBox();
            this.lblChanel = new System.Windows.Forms.Label();
            this.pnlToolBar = new System.Windows.Forms.Panel();
            this.toolBarCamera = new System.Windows.Forms.ToolStrip();
            this.btnRecording = new System.Windows.Forms.ToolStripButton();
            this.lblChanelCur = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblStatusCur = new System.Windows.Forms.Label();
            this.grpMotionDetection = new System.Windows.Forms.GroupBox();
            this.chkMotionSnapshot = new System.Windows.Forms.CheckBox();
            this.lblMS = new System.Windows.Forms.Label();
            this.dtRecordMotion = new System.Windows.Forms.DateTimePicker();
            this.chkRecordMotion = new System.Windows.Forms.CheckBox();
            this.chkMotionDetector = new System.Windows.Forms.CheckBox();
            this.lblMotionNote = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLiveView)).BeginInit();
            this.pnlToolBar.SuspendLayout();
            this.toolBarCamera.SuspendLayout();
            this.grpMotionDetection.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblStatusCur);
            this.pnlMain.Controls.Add(this.lblStatus);
            this.pnlMain.Controls.Add(this.lblChanelCur);
            this.pnlMain.Controls.Add(this.pnlToolBar);
            this.pnlMain.Controls.Add(this.lblChanel);
            this.pnlMain.Controls.Add(this.imgLiveView);
            this.pnlMain.Controls.Add(this.lblDesc);
            this.pnlMain.Controls.Add(this.txtDescription);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnTest);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.SetChildIndex(this.btnOk, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnTest, 0);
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
            // lblDesc
            // 
            this.lblDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblDesc.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDesc.Name = "lblDesc";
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
            // imgLiveView
            // 
            this.imgLiveView.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.imgLiveView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.imgLiveView, "imgLiveView");
            this.imgLiveView.Name = "imgLiveView";
            this.imgLiveView.TabStop = false;
            // 
            // lblChanel
            // 
            this.lblChanel.BackColor = System.Drawing.Color.Transparent;
            this.lblChanel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblChanel, "lblChanel");
            this.lblChanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblChanel.Name = "lblChanel";
            // 
            // pnlToolBar
            // 
            this.pnlToolBar.Controls.Add(this.toolBarCamera);
            resources.ApplyResources(this.pnlToolBar, "pnlToolBar");
            this.pnlToolBar.Name = "pnlToolBar";
            // 
            // toolBarCamera
            // 
            resources.ApplyResources(this.toolBarCamera, "toolBarCamera");
            this.toolBarCamera.BackColor = System.Drawing.SystemColors.Control;
            this.toolBarCamera.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBarCamera.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRecording});
            this.toolBarCamera.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolBarCamera.Name = "toolBarCamera";
            this.toolBarCamera.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolBarCamera.Stretch = true;
            // 
            // btnRecording
            // 
            this.btnRecording.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnRecording, "btnRecording");
            this.btnRecording.Name = "btnRecording";
            this.btnRecording.Click += new System.EventHandler(this.btnRecording_Click);
            // 
            // lblChanelCur
            // 
            this.lblChanelCur.BackColor = System.Drawing.Color.White;
            this.lblChanelCur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblChanelCur.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblChanelCur, "lblChanelCur");
            this.lblChanelCur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblChanelCur.Name = "lblChanelCur";
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStatus.Name = "lblStatus";
            // 
            // lblStatusCur
            // 
            this.lblStatusCur.BackColor = System.Drawing.Color.Transparent;
            this.lblStatusCur.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblStatusCur, "lblStatusCur");
            this.lblStatusCur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStatusCur.Name = "lblStatusCur";
            // 
            // grpMotionDetection
            // 
            this.grpMotionDetection.BackColor = System.Drawing.SystemColors.Control;
            this.grpMotionDetection.Controls.Add(this.chkMotionSnapshot);
            this.grpMotionDetection.Controls.Add(this.lblMS);
            this.grpMotionDetection.Controls.Add(this.dtRecordMotion);
            this.grpMotionDetection.Controls.Add(this.chkRecordMotion);
            this.grpMotionDetection.Controls.Add(this.chkMotionDetector);
            this.grpMotionDetection.Controls.Add(this.lblMotionNote);
            resources.ApplyResources(this.grpMotionDetection, "grpMotionDetection");
            this.grpMotionDetection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpMotionDetection.Name = "grpMotionDetection";
            this.grpMotionDetection.TabStop = false;
            // 
            // chkMotionSnapshot
            // 
            resources.ApplyResources(this.chkMotionSnapshot, "chkMotionSnapshot");
            this.chkMotionSnapshot.Name = "chkMotionSnapshot";
            this.chkMotionSnapshot.UseVisualStyleBackColor = true;
            // 
            // lblMS
            // 
            this.lblMS.BackColor = System.Drawing.Color.Transparent;
            this.lblMS.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblMS, "lblMS");
            this.lblMS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMS.Name = "lblMS";
            // 
            // dtRecordMotion
            // 
            resources.ApplyResources(this.dtRecordMotion, "dtRecordMotion");
            this.dtRecordMotion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtRecordMotion.Name = "dtRecordMotion";
            this.dtRecordMotion.ShowUpDown = true;
            this.dtRecordMotion.Value = new System.DateTime(2010, 11, 10, 21, 0, 20, 0);
            // 
            // chkRecordMotion
            // 
            resources.ApplyResources(this.chkRecordMotion, "chkRecordMotion");
            this.chkRecordMotion.Name = "chkRecordMotion";
            this.chkRecordMotion.UseVisualStyleBackColor = true;
            this.chkRecordMotion.CheckedChanged += new System.EventHandler(this.chkRecordMotion_CheckedChanged);
            // 
            // chkMotionDetector
            // 
            resources.ApplyResources(this.chkMotionDetector, "chkMotionDetector");
            this.chkMotionDetector.Name = "chkMotionDetector";
            this.chkMotionDetector.UseVisualStyleBackColor = true;
            this.chkMotionDetector.CheckedChanged += new System.EventHandler(this.chkMotionDetector_CheckedChanged);
            // 
            // lblMotionNote
            // 
            this.lblMotionNote.BackColor = System.Drawing.Color.Transparent;
            this.lblMotionNote.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblMotionNote, "lblMotionNote");
            this.lblMotionNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMotionNote.Name = "lblMotionNote";
            // 
            // btnTest
            // 
            this.btnTest.BackColor = System.Drawing.SystemColors.Control;
            this.btnTest.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnTest.Name = "btnTest";
            this.btnTest.Tag = "1061";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpMotionDetection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmDahuaCamera";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            this.Controls.SetChildIndex(this.grpMotionDetection, 0);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgLiveView)).EndInit();
            this.pnlToolBar.ResumeLayout(false);
            this.toolBarCamera.ResumeLayout(false);
            this.toolBarCamera.PerformLayout();
            this.grpMotionDetection.ResumeLayout(false);
            this.grpMotionDetection.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public System.Windows.Forms.Label lblDesc;
        public System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.PictureBox imgLiveView;
        public System.Windows.Forms.Label lblChanel;
        private System.Windows.Forms.Panel pnlToolBar;
        public System.Windows.Forms.ToolStrip toolBarCamera;
        private System.Windows.Forms.ToolStripButton btnRecording;
        public System.Windows.Forms.Label lblChanelCur;
        public System.Windows.Forms.Label lblStatus;
        public System.Windows.Forms.Label lblStatusCur;
        public System.Windows.Forms.GroupBox grpMotionDetection;
        private System.Windows.Forms.CheckBox chkMotionSnapshot;
        public System.Windows.Forms.Label lblMS;
        private System.Windows.Forms.DateTimePicker dtRecordMotion;
        private System.Windows.Forms.CheckBox chkRecordMotion;
        private System.Windows.Forms.CheckBox chkMotionDetector;
        public System.Windows.Forms.Label lblMotionNote;
        public System.Windows.Forms.Button btnTest;
    }
}
