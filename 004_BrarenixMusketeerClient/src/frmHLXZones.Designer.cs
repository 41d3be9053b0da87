namespace Brarenix.Musketeer.Client
{
    partial class frmHLXZones
    {
        public System.Windows.Forms.DataGridView grdZone;
        public System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
        private System.Windows.Forms.DataGridViewComboBoxColumn colZoneType;
        private System.Windows.Forms.DataGridViewComboBoxColumn colZoneDescription;
        private System.Windows.Forms.DataGridViewComboBoxColumn colChimeType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colNoActivity;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCommon;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCamera;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPartition1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPartition2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPartition3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPartition4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSwingerTrips;
        private System.Windows.Forms.DataGridViewButtonColumn colCrossZone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrossTime;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colAbortWindow;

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
            System.Windows.Forms.DataGridViewCellStyle numberCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHLXZones));
            this.grdZone = new System.Windows.Forms.DataGridView();
            this.btnUpload = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZoneType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colZoneDescription = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colChimeType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colNoActivity = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCommon = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCamera = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPartition1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPartition2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPartition3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPartition4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSwingerTrips = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrossZone = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colCrossTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAbortWindow = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdZone)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grdZone);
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
            // grdZone
            // 
            this.grdZone.AllowUserToAddRows = false;
            this.grdZone.AllowUserToResizeRows = false;
            this.grdZone.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdZone.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdZone.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNumber,
            this.colZoneType,
            this.colZoneDescription,
            this.colChimeType,
            this.colNoActivity,
            this.colCommon,
            this.colCamera,
            this.colPartition1,
            this.colPartition2,
            this.colPartition3,
            this.colPartition4,
            this.colSwingerTrips,
            this.colCrossZone,
            this.colCrossTime,
            this.colAbortWindow});
            resources.ApplyResources(this.grdZone, "grdZone");
            this.grdZone.MultiSelect = false;
            this.grdZone.Name = "grdZone";
            this.grdZone.RowHeadersVisible = false;
            this.grdZone.RowTemplate.Height = 18;
            this.grdZone.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdZone_CellValueChanged);
            this.grdZone.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdZone_CellClick);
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
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 30F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // colNumber
            // 
            numberCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            numberCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            numberCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colNumber.DefaultCellStyle = numberCellStyle;
            this.colNumber.FillWeight = 30F;
            resources.ApplyResources(this.colNumber, "colNumber");
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            this.colNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colZoneType
            // 
            resources.ApplyResources(this.colZoneType, "colZoneType");
            this.colZoneType.Name = "colZoneType";
            // 
            // colZoneDescription
            // 
            this.colZoneDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colZoneDescription, "colZoneDescription");
            this.colZoneDescription.Name = "colZoneDescription";
            // 
            // colChimeType
            // 
            this.colChimeType.FillWeight = 80F;
            resources.ApplyResources(this.colChimeType, "colChimeType");
            this.colChimeType.Name = "colChimeType";
            // 
            // colNoActivity
            // 
            resources.ApplyResources(this.colNoActivity, "colNoActivity");
            this.colNoActivity.Name = "colNoActivity";
            // 
            // colCommon
            // 
            resources.ApplyResources(this.colCommon, "colCommon");
            this.colCommon.Name = "colCommon";
            // 
            // colCamera
            // 
            resources.ApplyResources(this.colCamera, "colCamera");
            this.colCamera.Name = "colCamera";
            // 
            // colPartition1
            // 
            resources.ApplyResources(this.colPartition1, "colPartition1");
            this.colPartition1.Name = "colPartition1";
            // 
            // colPartition2
            // 
            resources.ApplyResources(this.colPartition2, "colPartition2");
            this.colPartition2.Name = "colPartition2";
            // 
            // colPartition3
            // 
            resources.ApplyResources(this.colPartition3, "colPartition3");
            this.colPartition3.Name = "colPartition3";
            // 
            // colPartition4
            // 
            resources.ApplyResources(this.colPartition4, "colPartition4");
            this.colPartition4.Name = "colPartition4";
            // 
            // colSwingerTrips
            // 
            resources.ApplyResources(this.colSwingerTrips, "colSwingerTrips");
            this.colSwingerTrips.MaxInputLength = 2;
            this.colSwingerTrips.Name = "colSwingerTrips";
            this.colSwingerTrips.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCrossZone
            // 
            resources.ApplyResources(this.colCrossZone, "colCrossZone");
            this.colCrossZone.Name = "colCrossZone";
            this.colCrossZone.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colCrossTime
            // 
            resources.ApplyResources(this.colCrossTime, "colCrossTime");
            this.colCrossTime.MaxInputLength = 2;
            this.colCrossTime.Name = "colCrossTime";
            this.colCrossTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAbortWindow
            // 
            resources.ApplyResources(this.colAbortWindow, "colAbortWindow");
            this.colAbortWindow.Name = "colAbortWindow";
            // 
            // frmHLXZones
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmHLXZones";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdZone)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
