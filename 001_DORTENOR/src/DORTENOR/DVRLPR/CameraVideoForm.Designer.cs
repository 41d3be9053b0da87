namespace DORTENOR.DVRLPR
{
    partial class CameraVideoForm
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraVideoForm));
            this.ctMenuVideo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.originalSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fitToWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keepAspectRatioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveVideo1x1_0 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo2x2_1 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo2x2_3 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo2x2_2 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo2x2_0 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo3x3_0 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo3x3_1 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo3x3_2 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo3x3_3 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo3x3_4 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo3x3_5 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo3x3_6 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo3x3_7 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.liveVideo3x3_8 = new DORTENOR.DVRLPR.LiveVideoControl();
            this.ctMenuVideo.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctMenuVideo
            // 
            this.ctMenuVideo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.originalSizeToolStripMenuItem,
            this.fitToWindowToolStripMenuItem,
            this.keepAspectRatioToolStripMenuItem});
            this.ctMenuVideo.Name = "ctMenuVideo";
            resources.ApplyResources(this.ctMenuVideo, "ctMenuVideo");
            // 
            // originalSizeToolStripMenuItem
            // 
            this.originalSizeToolStripMenuItem.Name = "originalSizeToolStripMenuItem";
            resources.ApplyResources(this.originalSizeToolStripMenuItem, "originalSizeToolStripMenuItem");
            // 
            // fitToWindowToolStripMenuItem
            // 
            this.fitToWindowToolStripMenuItem.Name = "fitToWindowToolStripMenuItem";
            resources.ApplyResources(this.fitToWindowToolStripMenuItem, "fitToWindowToolStripMenuItem");
            // 
            // keepAspectRatioToolStripMenuItem
            // 
            this.keepAspectRatioToolStripMenuItem.Name = "keepAspectRatioToolStripMenuItem";
            resources.ApplyResources(this.keepAspectRatioToolStripMenuItem, "keepAspectRatioToolStripMenuItem");
            // 
            // liveVideo1x1_0
            // 
            this.liveVideo1x1_0.AllowDrop = true;
            resources.ApplyResources(this.liveVideo1x1_0, "liveVideo1x1_0");
            this.liveVideo1x1_0.Name = "liveVideo1x1_0";
            this.liveVideo1x1_0.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo1x1_0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo2x2_1
            // 
            this.liveVideo2x2_1.AllowDrop = true;
            resources.ApplyResources(this.liveVideo2x2_1, "liveVideo2x2_1");
            this.liveVideo2x2_1.Name = "liveVideo2x2_1";
            this.liveVideo2x2_1.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo2x2_1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo2x2_3
            // 
            this.liveVideo2x2_3.AllowDrop = true;
            resources.ApplyResources(this.liveVideo2x2_3, "liveVideo2x2_3");
            this.liveVideo2x2_3.Name = "liveVideo2x2_3";
            this.liveVideo2x2_3.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo2x2_3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo2x2_2
            // 
            this.liveVideo2x2_2.AllowDrop = true;
            resources.ApplyResources(this.liveVideo2x2_2, "liveVideo2x2_2");
            this.liveVideo2x2_2.Name = "liveVideo2x2_2";
            this.liveVideo2x2_2.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo2x2_2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo2x2_0
            // 
            this.liveVideo2x2_0.AllowDrop = true;
            resources.ApplyResources(this.liveVideo2x2_0, "liveVideo2x2_0");
            this.liveVideo2x2_0.Name = "liveVideo2x2_0";
            this.liveVideo2x2_0.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo2x2_0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo3x3_0
            // 
            this.liveVideo3x3_0.AllowDrop = true;
            resources.ApplyResources(this.liveVideo3x3_0, "liveVideo3x3_0");
            this.liveVideo3x3_0.Name = "liveVideo3x3_0";
            this.liveVideo3x3_0.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo3x3_0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo3x3_1
            // 
            this.liveVideo3x3_1.AllowDrop = true;
            resources.ApplyResources(this.liveVideo3x3_1, "liveVideo3x3_1");
            this.liveVideo3x3_1.Name = "liveVideo3x3_1";
            this.liveVideo3x3_1.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo3x3_1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo3x3_2
            // 
            this.liveVideo3x3_2.AllowDrop = true;
            resources.ApplyResources(this.liveVideo3x3_2, "liveVideo3x3_2");
            this.liveVideo3x3_2.Name = "liveVideo3x3_2";
            this.liveVideo3x3_2.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo3x3_2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo3x3_3
            // 
            this.liveVideo3x3_3.AllowDrop = true;
            resources.ApplyResources(this.liveVideo3x3_3, "liveVideo3x3_3");
            this.liveVideo3x3_3.Name = "liveVideo3x3_3";
            this.liveVideo3x3_3.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo3x3_3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo3x3_4
            // 
            this.liveVideo3x3_4.AllowDrop = true;
            resources.ApplyResources(this.liveVideo3x3_4, "liveVideo3x3_4");
            this.liveVideo3x3_4.Name = "liveVideo3x3_4";
            this.liveVideo3x3_4.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo3x3_4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo3x3_5
            // 
            this.liveVideo3x3_5.AllowDrop = true;
            resources.ApplyResources(this.liveVideo3x3_5, "liveVideo3x3_5");
            this.liveVideo3x3_5.Name = "liveVideo3x3_5";
            this.liveVideo3x3_5.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo3x3_5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo3x3_6
            // 
            this.liveVideo3x3_6.AllowDrop = true;
            resources.ApplyResources(this.liveVideo3x3_6, "liveVideo3x3_6");
            this.liveVideo3x3_6.Name = "liveVideo3x3_6";
            this.liveVideo3x3_6.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo3x3_6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo3x3_7
            // 
            this.liveVideo3x3_7.AllowDrop = true;
            resources.ApplyResources(this.liveVideo3x3_7, "liveVideo3x3_7");
            this.liveVideo3x3_7.Name = "liveVideo3x3_7";
            this.liveVideo3x3_7.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo3x3_7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // liveVideo3x3_8
            // 
            this.liveVideo3x3_8.AllowDrop = true;
            resources.ApplyResources(this.liveVideo3x3_8, "liveVideo3x3_8");
            this.liveVideo3x3_8.Name = "liveVideo3x3_8";
            this.liveVideo3x3_8.DragDrop += new System.Windows.Forms.DragEventHandler(this.LiveVideoControl_DragDrop);
            this.liveVideo3x3_8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoControl_MouseDown);
            // 
            // CameraVideoForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.liveVideo3x3_8);
            this.Controls.Add(this.liveVideo3x3_7);
            this.Controls.Add(this.liveVideo3x3_6);
            this.Controls.Add(this.liveVideo3x3_5);
            this.Controls.Add(this.liveVideo3x3_4);
            this.Controls.Add(this.liveVideo3x3_3);
            this.Controls.Add(this.liveVideo3x3_2);
            this.Controls.Add(this.liveVideo3x3_1);
            this.Controls.Add(this.liveVideo3x3_0);
            this.Controls.Add(this.liveVideo1x1_0);
            this.Controls.Add(this.liveVideo2x2_1);
            this.Controls.Add(this.liveVideo2x2_3);
            this.Controls.Add(this.liveVideo2x2_2);
            this.Controls.Add(this.liveVideo2x2_0);
            this.HideOnClose = true;
            this.Name = "CameraVideoForm";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.SizeChanged += new System.EventHandler(this.CameraVideoForm_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.CameraVideoForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CameraVideoForm_FormClosing);
            this.ctMenuVideo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip ctMenuVideo;
        private System.Windows.Forms.ToolStripMenuItem originalSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fitToWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keepAspectRatioToolStripMenuItem;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo2x2_0;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo2x2_1;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo2x2_2;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo2x2_3;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo1x1_0;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo3x3_0;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo3x3_1;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo3x3_2;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo3x3_3;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo3x3_4;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo3x3_5;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo3x3_6;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo3x3_7;
        private DORTENOR.DVRLPR.LiveVideoControl liveVideo3x3_8;
    }
}
