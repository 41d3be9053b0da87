namespace Brarenix.Musketeer.AxtraxWatchdog
{
	partial class CopyDBForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyDBForm));
			this.lblCurDbName = new System.Windows.Forms.Label();
			this.lblCurName = new System.Windows.Forms.Label();
			this.lblNewDBName = new System.Windows.Forms.Label();
			this.txtNewName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCurDbName
			// 
			resources.ApplyResources(this.lblCurDbName, "lblCurDbName");
			this.lblCurDbName.Name = "lblCurDbName";
			// 
			// lblCurName
			// 
			resources.ApplyResources(this.lblCurName, "lblCurName");
			this.lblCurName.Name = "lblCurName";
			// 
			// lblNewDBName
			// 
			resources.ApplyResources(this.lblNewDBName, "lblNewDBName");
			this.lblNewDBName.Name = "lblNewDBName";
			// 
			// txtNewName
			// 
			resources.ApplyResources(this.txtNewName, "txtNewName");
			this.txtNewName.Name = "txtNewName";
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
			// 
			// CopyDBForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtNewName);
			this.Controls.Add(this.lblNewDBName);
			this.Controls.Add(this.lblCurName);
			this.Controls.Add(this.lblCurDbName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CopyDBForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblCurDbName;
		private System.Windows.Forms.Label lblCurName;
		private System.Windows.Forms.Label lblNewDBName;
		private System.Windows.Forms.TextBox txtNewName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
