namespace Brarenix.Musketeer.Client
{
    sealed partial class frmHolidays
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHolidays));
            this.tvHoliday = new System.Windows.Forms.TreeView();
            this.btnImportHoliday = new System.Windows.Forms.Button();
            this.lblHoliday = new System.Windows.Forms.Label();
            this.btnSaveHolidays = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvHoliday
            // 
            resources.ApplyResources(this.tvHoliday, "tvHoliday");
            this.tvHoliday.Name = "tvHoliday";
            // 
            // btnImportHoliday
            // 
            resources.ApplyResources(this.btnImportHoliday, "btnImportHoliday");
            this.btnImportHoliday.Name = "btnImportHoliday";
            this.btnImportHoliday.UseVisualStyleBackColor = true;
            this.btnImportHoliday.Click += new System.EventHandler(this.btnImportHoliday_Click);
            // 
            // lblHoliday
            // 
            resources.ApplyResources(this.lblHoliday, "lblHoliday");
            this.lblHoliday.Name = "lblHoliday";
            // 
            // btnSaveHolidays
            // 
            resources.ApplyResources(this.btnSaveHolidays, "btnSaveHolidays");
            this.btnSaveHolidays.Name = "btnSaveHolidays";
            this.btnSaveHolidays.UseVisualStyleBackColor = true;
            this.btnSaveHolidays.Click += new System.EventHandler(this.btnSaveHolidays_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmHolidays
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveHolidays);
            this.Controls.Add(this.lblHoliday);
            this.Controls.Add(this.btnImportHoliday);
            this.Controls.Add(this.tvHoliday);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmHolidays";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView tvHoliday;
        private System.Windows.Forms.Button btnImportHoliday;
        private System.Windows.Forms.Label lblHoliday;
        private System.Windows.Forms.Button btnSaveHolidays;
        private System.Windows.Forms.Button btnCancel;
    }
}
