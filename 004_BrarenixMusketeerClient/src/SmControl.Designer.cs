namespace Brarenix.Musketeer.Client
{
    partial class SmControl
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmControl));
            this.cmsStatusMap = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSetBackground = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClearBackground = new System.Windows.Forms.ToolStripMenuItem();
            this.ofdSelectPicture = new System.Windows.Forms.OpenFileDialog();
            this.cmsStatusMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsStatusMap
            // 
            this.cmsStatusMap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSetBackground,
            this.tsmiClearBackground});
            this.cmsStatusMap.Name = "cmsStatusMapItem";
            this.cmsStatusMap.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsStatusMap.ShowImageMargin = false;
            this.cmsStatusMap.ShowItemToolTips = false;
            resources.ApplyResources(this.cmsStatusMap, "cmsStatusMap");
            // 
            // tsmiSetBackground
            // 
            this.tsmiSetBackground.Name = "tsmiSetBackground";
            resources.ApplyResources(this.tsmiSetBackground, "tsmiSetBackground");
            this.tsmiSetBackground.Click += new System.EventHandler(this.tsmiSetBackground_Click);
            // 
            // tsmiClearBackground
            // 
            this.tsmiClearBackground.Name = "tsmiClearBackground";
            resources.ApplyResources(this.tsmiClearBackground, "tsmiClearBackground");
            this.tsmiClearBackground.Click += new System.EventHandler(this.tsmiClearBackground_Click);
            // 
            // ofdSelectPicture
            // 
            resources.ApplyResources(this.ofdSelectPicture, "ofdSelectPicture");
            this.ofdSelectPicture.InitialDirectory = "..";
            // 
            // SmControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = "SmControl";
            this.cmsStatusMap.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.ContextMenuStrip cmsStatusMap;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetBackground;
        private System.Windows.Forms.ToolStripMenuItem tsmiClearBackground;
        private System.Windows.Forms.OpenFileDialog ofdSelectPicture;
    }
}
