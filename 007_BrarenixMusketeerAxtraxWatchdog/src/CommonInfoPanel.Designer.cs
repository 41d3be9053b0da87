namespace Brarenix.Musketeer.AxtraxWatchdog
{
	partial class CommonInfoPanel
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonInfoPanel));
			this.lblServerConnection = new System.Windows.Forms.Label();
			this.lblServerStatus = new System.Windows.Forms.Label();
			this.pnlServerOnline = new System.Windows.Forms.Panel();
			this.lblOperators = new System.Windows.Forms.Label();
			this.lblDownloads = new System.Windows.Forms.Label();
			this.lblNetworks = new System.Windows.Forms.Label();
			this.pnlImportOldDB = new System.Windows.Forms.Panel();
			this.picWait = new System.Windows.Forms.PictureBox();
			this.prbProgress = new System.Windows.Forms.ProgressBar();
			this.lblSteps = new System.Windows.Forms.Label();
			this.prbSteps = new System.Windows.Forms.ProgressBar();
			this.pnlServerOnline.SuspendLayout();
			this.pnlImportOldDB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picWait)).BeginInit();
			this.SuspendLayout();
			// 
			// lblServerConnection
			// 
			resources.ApplyResources(this.lblServerConnection, "lblServerConnection");
			this.lblServerConnection.Name = "lblServerConnection";
			// 
			// lblServerStatus
			// 
			resources.ApplyResources(this.lblServerStatus, "lblServerStatus");
			this.lblServerStatus.Name = "lblServerStatus";
			// 
			// pnlServerOnline
			// 
			this.pnlServerOnline.Controls.Add(this.lblOperators);
			this.pnlServerOnline.Controls.Add(this.lblDownloads);
			this.pnlServerOnline.Controls.Add(this.lblNetworks);
			resources.ApplyResources(this.pnlServerOnline, "pnlServerOnline");
			this.pnlServerOnline.Name = "pnlServerOnline";
			// 
			// lblOperators
			// 
			resources.ApplyResources(this.lblOperators, "lblOperators");
			this.lblOperators.Name = "lblOperators";
			// 
			// lblDownloads
			// 
			resources.ApplyResources(this.lblDownloads, "lblDownloads");
			this.lblDownloads.Name = "lblDownloads";
			// 
			// lblNetworks
			// 
			resources.ApplyResources(this.lblNetworks, "lblNetworks");
			this.lblNetworks.Name = "lblNetworks";
			// 
			// pnlImportOldDB
			// 
			this.pnlImportOldDB.Controls.Add(this.picWait);
			this.pnlImportOldDB.Controls.Add(this.prbProgress);
			this.pnlImportOldDB.Controls.Add(this.lblSteps);
			this.pnlImportOldDB.Controls.Add(this.prbSteps);
			resources.ApplyResources(this.pnlImportOldDB, "pnlImportOldDB");
			this.pnlImportOldDB.Name = "pnlImportOldDB";
			// 
			// picWait
			// 
			resources.ApplyResources(this.picWait, "picWait");
			this.picWait.Name = "picWait";
			this.picWait.TabStop = false;
			// 
			// prbProgress
			// 
			resources.ApplyResources(this.prbProgress, "prbProgress");
			this.prbProgress.Name = "prbProgress";
			this.prbProgress.Step = 1;
			// 
			// lblSteps
			// 
			resources.ApplyResources(this.lblSteps, "lblSteps");
			this.lblSteps.Name = "lblSteps";
			// 
			// prbSteps
			// 
			resources.ApplyResources(this.prbSteps, "prbSteps");
			this.prbSteps.Maximum = 7;
			this.prbSteps.Name = "prbSteps";
			this.prbSteps.Step = 1;
			// 
			// CommonInfoPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlServerOnline);
			this.Controls.Add(this.lblServerStatus);
			this.Controls.Add(this.lblServerConnection);
			this.Controls.Add(this.pnlImportOldDB);
			this.Name = "CommonInfoPanel";
			this.pnlServerOnline.ResumeLayout(false);
			this.pnlServerOnline.PerformLayout();
			this.pnlImportOldDB.ResumeLayout(false);
			this.pnlImportOldDB.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picWait)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblServerConnection;
		private System.Windows.Forms.Label lblServerStatus;
		private System.Windows.Forms.Panel pnlServerOnline;
		private System.Windows.Forms.Label lblDownloads;
		private System.Windows.Forms.Label lblNetworks;
		private System.Windows.Forms.Panel pnlImportOldDB;
		private System.Windows.Forms.ProgressBar prbProgress;
		private System.Windows.Forms.Label lblSteps;
		private System.Windows.Forms.ProgressBar prbSteps;
		private System.Windows.Forms.PictureBox picWait;
		private System.Windows.Forms.Label lblOperators;
	}
}
