namespace Brarenix.Musketeer.Client
{
    partial class frmHikVisionChanels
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHikVisionChanels));
            this.grdChanels = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colChanel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAttached = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdChanels)).BeginInit();
            this.SuspendLayout();
            // 
            // grdChanels
            // 
            this.grdChanels.AllowUserToAddRows = false;
            this.grdChanels.AllowUserToResizeRows = false;
            this.grdChanels.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdChanels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdChanels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChanel,
            this.colDescription,
            this.colAttached});
            resources.ApplyResources(this.grdChanels, "grdChanels");
            this.grdChanels.MultiSelect = false;
            this.grdChanels.Name = "grdChanels";
            this.grdChanels.RowHeadersVisible = false;
            this.grdChanels.RowTemplate.Height = 18;
            this.grdChanels.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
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
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // colChanel
            // 
            resources.ApplyResources(this.colChanel, "colChanel");
            this.colChanel.Name = "colChanel";
            this.colChanel.ReadOnly = true;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // colAttached
            // 
            resources.ApplyResources(this.colAttached, "colAttached");
            this.colAttached.Name = "colAttached";
            // 
            // frmHikVisionChanels
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grdChanels);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmHikVisionChanels";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.grdChanels)).EndInit();
            this.ResumeLayout(false);

        }
        public System.Windows.Forms.DataGridView grdChanels;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colAttached;

        #endregion
    }
}
