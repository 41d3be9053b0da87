namespace Brarenix.Musketeer.Client
{
    partial class frmCarParkingGroup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCarParkingGroup));
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.numGroupMaxCounter = new System.Windows.Forms.NumericUpDown();
            this.lblGroupMaxCounter = new System.Windows.Forms.Label();
            this.numGroupCurrCounter = new System.Windows.Forms.NumericUpDown();
            this.lblGroupCurrCounter = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.numGroupID = new System.Windows.Forms.NumericUpDown();
            this.lblGroupID = new System.Windows.Forms.Label();
            this.lblLimit = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupMaxCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupCurrCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupID)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblLimit);
            this.pnlMain.Controls.Add(this.lblGroupID);
            this.pnlMain.Controls.Add(this.numGroupID);
            this.pnlMain.Controls.Add(this.numGroupCurrCounter);
            this.pnlMain.Controls.Add(this.lblGroupCurrCounter);
            this.pnlMain.Controls.Add(this.numGroupMaxCounter);
            this.pnlMain.Controls.Add(this.lblGroupMaxCounter);
            this.pnlMain.Controls.Add(this.txtDescription);
            this.pnlMain.Controls.Add(this.lblDescription);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnReset);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnReset, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btnOk, 0);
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
            // numGroupMaxCounter
            // 
            resources.ApplyResources(this.numGroupMaxCounter, "numGroupMaxCounter");
            this.numGroupMaxCounter.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.numGroupMaxCounter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numGroupMaxCounter.Name = "numGroupMaxCounter";
            this.numGroupMaxCounter.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblGroupMaxCounter
            // 
            resources.ApplyResources(this.lblGroupMaxCounter, "lblGroupMaxCounter");
            this.lblGroupMaxCounter.BackColor = System.Drawing.Color.Transparent;
            this.lblGroupMaxCounter.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblGroupMaxCounter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGroupMaxCounter.Name = "lblGroupMaxCounter";
            // 
            // numGroupCurrCounter
            // 
            resources.ApplyResources(this.numGroupCurrCounter, "numGroupCurrCounter");
            this.numGroupCurrCounter.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.numGroupCurrCounter.Name = "numGroupCurrCounter";
            // 
            // lblGroupCurrCounter
            // 
            resources.ApplyResources(this.lblGroupCurrCounter, "lblGroupCurrCounter");
            this.lblGroupCurrCounter.BackColor = System.Drawing.Color.Transparent;
            this.lblGroupCurrCounter.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblGroupCurrCounter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGroupCurrCounter.Name = "lblGroupCurrCounter";
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // numGroupID
            // 
            resources.ApplyResources(this.numGroupID, "numGroupID");
            this.numGroupID.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numGroupID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numGroupID.Name = "numGroupID";
            this.numGroupID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numGroupID.ValueChanged += new System.EventHandler(this.numGroupID_ValueChanged);
            // 
            // lblGroupID
            // 
            resources.ApplyResources(this.lblGroupID, "lblGroupID");
            this.lblGroupID.BackColor = System.Drawing.Color.Transparent;
            this.lblGroupID.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblGroupID.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGroupID.Name = "lblGroupID";
            // 
            // lblLimit
            // 
            resources.ApplyResources(this.lblLimit, "lblLimit");
            this.lblLimit.BackColor = System.Drawing.Color.Transparent;
            this.lblLimit.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLimit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLimit.Name = "lblLimit";
            // 
            // frmCarParkingGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCarParkingGroup";
            this.ShowInTaskbar = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numGroupMaxCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupCurrCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupID)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
