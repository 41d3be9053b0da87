namespace Brarenix.Musketeer.Client
{
    partial class frmVehicleAccessGroupDetails
    {
        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVehicleAccessGroupDetails));
            this.cmbTimeZone = new System.Windows.Forms.ComboBox();
            this.lblTimeZone = new System.Windows.Forms.Label();
            this.lstSelect = new Brarenix.Musketeer.Client.SelectionList();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.cmbTimeZone);
            this.pnlMain.Controls.Add(this.lblTimeZone);
            this.pnlMain.Controls.Add(this.lstSelect);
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
            // cmbTimeZone
            // 
            this.cmbTimeZone.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTimeZone.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTimeZone, "cmbTimeZone");
            this.cmbTimeZone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTimeZone.Name = "cmbTimeZone";
            // 
            // lblTimeZone
            // 
            resources.ApplyResources(this.lblTimeZone, "lblTimeZone");
            this.lblTimeZone.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeZone.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTimeZone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTimeZone.Name = "lblTimeZone";
            // 
            // lstSelect
            // 
            resources.ApplyResources(this.lstSelect, "lstSelect");
            this.lstSelect.AvailableLabelText = "Available";
            this.lstSelect.DisplayMember = "tDesc";
            this.lstSelect.MaxSelected = 2147483647;
            this.lstSelect.Name = "lstSelect";
            this.lstSelect.SelectedLabelText = "Selected";
            this.lstSelect.Sorted = true;
            // 
            // frmVehicleAccessGroupDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmVehicleAccessGroupDetails";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ComboBox cmbTimeZone;
        public System.Windows.Forms.Label lblTimeZone;
        private Brarenix.Musketeer.Client.SelectionList lstSelect;
    }
}
