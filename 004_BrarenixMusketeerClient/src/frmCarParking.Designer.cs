namespace Brarenix.Musketeer.Client
{
    partial class frmCarParking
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCarParking));
            this.numAreaMaxCounter = new System.Windows.Forms.NumericUpDown();
            this.lblAreaMaxCounter = new System.Windows.Forms.Label();
            this.grpUserPhoto = new System.Windows.Forms.GroupBox();
            this.rdbUserGroups = new System.Windows.Forms.RadioButton();
            this.rdbAccessArea = new System.Windows.Forms.RadioButton();
            this.cmbAccessArea = new System.Windows.Forms.ComboBox();
            this.lblAccessArea = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblAreaCurrCounter = new System.Windows.Forms.Label();
            this.numAreaCurrCounter = new System.Windows.Forms.NumericUpDown();
            this.lblNote = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAreaMaxCounter)).BeginInit();
            this.grpUserPhoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAreaCurrCounter)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblNote);
            this.pnlMain.Controls.Add(this.txtDescription);
            this.pnlMain.Controls.Add(this.lblDescription);
            this.pnlMain.Controls.Add(this.cmbAccessArea);
            this.pnlMain.Controls.Add(this.lblAccessArea);
            this.pnlMain.Controls.Add(this.lblAreaCurrCounter);
            this.pnlMain.Controls.Add(this.numAreaMaxCounter);
            this.pnlMain.Controls.Add(this.lblAreaMaxCounter);
            this.pnlMain.Controls.Add(this.grpUserPhoto);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnReset);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.SetChildIndex(this.btnOk, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnReset, 0);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            // numAreaMaxCounter
            // 
            resources.ApplyResources(this.numAreaMaxCounter, "numAreaMaxCounter");
            this.numAreaMaxCounter.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.numAreaMaxCounter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numAreaMaxCounter.Name = "numAreaMaxCounter";
            this.numAreaMaxCounter.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblAreaMaxCounter
            // 
            resources.ApplyResources(this.lblAreaMaxCounter, "lblAreaMaxCounter");
            this.lblAreaMaxCounter.BackColor = System.Drawing.Color.Transparent;
            this.lblAreaMaxCounter.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAreaMaxCounter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAreaMaxCounter.Name = "lblAreaMaxCounter";
            // 
            // grpUserPhoto
            // 
            this.grpUserPhoto.Controls.Add(this.rdbUserGroups);
            this.grpUserPhoto.Controls.Add(this.rdbAccessArea);
            resources.ApplyResources(this.grpUserPhoto, "grpUserPhoto");
            this.grpUserPhoto.Name = "grpUserPhoto";
            this.grpUserPhoto.TabStop = false;
            // 
            // rdbUserGroups
            // 
            resources.ApplyResources(this.rdbUserGroups, "rdbUserGroups");
            this.rdbUserGroups.Name = "rdbUserGroups";
            this.rdbUserGroups.UseVisualStyleBackColor = true;
            this.rdbUserGroups.CheckedChanged += new System.EventHandler(this.rdbUserGroups_CheckedChanged);
            // 
            // rdbAccessArea
            // 
            resources.ApplyResources(this.rdbAccessArea, "rdbAccessArea");
            this.rdbAccessArea.Checked = true;
            this.rdbAccessArea.Name = "rdbAccessArea";
            this.rdbAccessArea.TabStop = true;
            this.rdbAccessArea.UseVisualStyleBackColor = true;
            this.rdbAccessArea.CheckedChanged += new System.EventHandler(this.rdbAccessArea_CheckedChanged);
            // 
            // cmbAccessArea
            // 
            this.cmbAccessArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccessArea.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAccessArea, "cmbAccessArea");
            this.cmbAccessArea.Name = "cmbAccessArea";
            // 
            // lblAccessArea
            // 
            resources.ApplyResources(this.lblAccessArea, "lblAccessArea");
            this.lblAccessArea.Name = "lblAccessArea";
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.SystemColors.Control;
            this.btnReset.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnReset.Name = "btnReset";
            this.btnReset.Tag = "1061";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblAreaCurrCounter
            // 
            resources.ApplyResources(this.lblAreaCurrCounter, "lblAreaCurrCounter");
            this.lblAreaCurrCounter.BackColor = System.Drawing.Color.Transparent;
            this.lblAreaCurrCounter.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAreaCurrCounter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAreaCurrCounter.Name = "lblAreaCurrCounter";
            // 
            // numAreaCurrCounter
            // 
            resources.ApplyResources(this.numAreaCurrCounter, "numAreaCurrCounter");
            this.numAreaCurrCounter.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.numAreaCurrCounter.Name = "numAreaCurrCounter";
            // 
            // lblNote
            // 
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNote.Name = "lblNote";
            // 
            // frmCarParking
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.numAreaCurrCounter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCarParking";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.numAreaCurrCounter, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numAreaMaxCounter)).EndInit();
            this.grpUserPhoto.ResumeLayout(false);
            this.grpUserPhoto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAreaCurrCounter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.NumericUpDown numAreaMaxCounter;
        public System.Windows.Forms.Label lblAreaMaxCounter;
        public System.Windows.Forms.Button btnReset;
        public System.Windows.Forms.Label lblAreaCurrCounter;
        public System.Windows.Forms.NumericUpDown numAreaCurrCounter;
        public System.Windows.Forms.Label lblNote;
    }
}
