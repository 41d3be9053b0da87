using Brarenix.Bio.UI;

namespace Brarenix.Musketeer.Client
{
	partial class frmWpfBio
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
			this.bioWinFormsHost = new BioWinFormsHost();
			this.SuspendLayout();
			// 
			// bioWinFormsHost
			// 
			this.bioWinFormsHost.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bioWinFormsHost.Location = new System.Drawing.Point(0, 0);
			this.bioWinFormsHost.Name = "WPFContainerHost";
			this.bioWinFormsHost.Size = new System.Drawing.Size(800, 450);
			this.bioWinFormsHost.TabIndex = 0;
			this.bioWinFormsHost.Text = "Bio";
			// 
			// frmWpfBio
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.Controls.Add(this.bioWinFormsHost);
			this.Name = "frmWpfBio";
			this.Text = "frmWpfBio";
			this.ResumeLayout(false);
		}

		#endregion

		private BioWinFormsHost bioWinFormsHost;
	}
}
