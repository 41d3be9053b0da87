namespace Brarenix.Musketeer.Client
{
    partial class frmModemStatus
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModemStatus));
            this.grdNetwork = new System.Windows.Forms.DataGridView();
            this.colNetwork = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhoneNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblProgress = new System.Windows.Forms.Label();
            this.prgProgress = new System.Windows.Forms.ProgressBar();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNetwork)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblProgress);
            this.pnlMain.Controls.Add(this.prgProgress);
            this.pnlMain.Controls.Add(this.grdNetwork);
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
            // grdNetwork
            // 
            this.grdNetwork.AllowUserToAddRows = false;
            this.grdNetwork.AllowUserToDeleteRows = false;
            this.grdNetwork.AllowUserToResizeRows = false;
            this.grdNetwork.BackgroundColor = System.Drawing.SystemColors.Menu;
            this.grdNetwork.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdNetwork.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNetwork,
            this.colPhoneNumber,
            this.colStatus});
            resources.ApplyResources(this.grdNetwork, "grdNetwork");
            this.grdNetwork.MultiSelect = false;
            this.grdNetwork.Name = "grdNetwork";
            this.grdNetwork.RowHeadersVisible = false;
            this.grdNetwork.RowTemplate.Height = 18;
            this.grdNetwork.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdNetwork.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdNetwork_CellClick);
            // 
            // colNetwork
            // 
            this.colNetwork.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colNetwork, "colNetwork");
            this.colNetwork.Name = "colNetwork";
            // 
            // colPhoneNumber
            // 
            resources.ApplyResources(this.colPhoneNumber, "colPhoneNumber");
            this.colPhoneNumber.Name = "colPhoneNumber";
            this.colPhoneNumber.ReadOnly = true;
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            // 
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProgress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblProgress.Name = "lblProgress";
            // 
            // prgProgress
            // 
            resources.ApplyResources(this.prgProgress, "prgProgress");
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Value = 100;
            // 
            // frmModemStatus
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmModemStatus";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdNetwork)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.DataGridView grdNetwork;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNetwork;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPhoneNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        public System.Windows.Forms.Label lblProgress;
        public System.Windows.Forms.ProgressBar prgProgress;
    }
}
