namespace Brarenix.Musketeer.Client
{
    partial class frmNetworkLostCommunication
    {
        private System.Windows.Forms.GroupBox grpNetwork;
        public System.Windows.Forms.TextBox txtNetType;
        public System.Windows.Forms.Label lblNetType;
        public System.Windows.Forms.Label lblNetDesc;
        public System.Windows.Forms.TextBox txtNetDesc;
        public System.Windows.Forms.TextBox txtDetect;
        public System.Windows.Forms.Label lblDetect;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNetworkLostCommunication));
            this.grpNetwork = new System.Windows.Forms.GroupBox();
            this.txtNetType = new System.Windows.Forms.TextBox();
            this.lblNetType = new System.Windows.Forms.Label();
            this.lblNetDesc = new System.Windows.Forms.Label();
            this.txtNetDesc = new System.Windows.Forms.TextBox();
            this.txtDetect = new System.Windows.Forms.TextBox();
            this.lblDetect = new System.Windows.Forms.Label();
            this.grpNetwork.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            // 
            // grpNetwork
            // 
            this.grpNetwork.Controls.Add(this.txtNetType);
            this.grpNetwork.Controls.Add(this.lblNetType);
            this.grpNetwork.Controls.Add(this.lblNetDesc);
            this.grpNetwork.Controls.Add(this.txtNetDesc);
            resources.ApplyResources(this.grpNetwork, "grpNetwork");
            this.grpNetwork.Name = "grpNetwork";
            this.grpNetwork.TabStop = false;
            // 
            // txtNetType
            // 
            this.txtNetType.AcceptsReturn = true;
            this.txtNetType.BackColor = System.Drawing.SystemColors.Window;
            this.txtNetType.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtNetType, "txtNetType");
            this.txtNetType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNetType.Name = "txtNetType";
            this.txtNetType.ReadOnly = true;
            // 
            // lblNetType
            // 
            resources.ApplyResources(this.lblNetType, "lblNetType");
            this.lblNetType.BackColor = System.Drawing.Color.Transparent;
            this.lblNetType.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNetType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNetType.Name = "lblNetType";
            // 
            // lblNetDesc
            // 
            this.lblNetDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblNetDesc.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblNetDesc, "lblNetDesc");
            this.lblNetDesc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNetDesc.Name = "lblNetDesc";
            // 
            // txtNetDesc
            // 
            this.txtNetDesc.AcceptsReturn = true;
            this.txtNetDesc.BackColor = System.Drawing.SystemColors.Window;
            this.txtNetDesc.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtNetDesc, "txtNetDesc");
            this.txtNetDesc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNetDesc.Name = "txtNetDesc";
            this.txtNetDesc.ReadOnly = true;
            // 
            // txtDetect
            // 
            this.txtDetect.AcceptsReturn = true;
            this.txtDetect.BackColor = System.Drawing.SystemColors.Window;
            this.txtDetect.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtDetect, "txtDetect");
            this.txtDetect.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDetect.Name = "txtDetect";
            this.txtDetect.ReadOnly = true;
            // 
            // lblDetect
            // 
            resources.ApplyResources(this.lblDetect, "lblDetect");
            this.lblDetect.BackColor = System.Drawing.Color.Transparent;
            this.lblDetect.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDetect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDetect.Name = "lblDetect";
            // 
            // frmNetworkLostCommunication
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDetect);
            this.Controls.Add(this.lblDetect);
            this.Controls.Add(this.grpNetwork);
            this.Name = "frmNetworkLostCommunication";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.grpNetwork, 0);
            this.Controls.SetChildIndex(this.lblDetect, 0);
            this.Controls.SetChildIndex(this.txtDetect, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.grpNetwork.ResumeLayout(false);
            this.grpNetwork.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
