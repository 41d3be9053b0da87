namespace DORTENOR.DVRLPR {
	partial class WzrdDBSetupSQLiteProp {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzrdDBSetupSQLiteProp));
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.textBox_Folder = new System.Windows.Forms.TextBox();
			this.button_Browse = new System.Windows.Forms.Button();
			this.label_Folder = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			resources.ApplyResources(this.m_titleLabel, "m_titleLabel");
			// 
			// m_subtitleLabel
			// 
			resources.ApplyResources(this.m_subtitleLabel, "m_subtitleLabel");
			// 
			// textBox_Folder
			// 
			resources.ApplyResources(this.textBox_Folder, "textBox_Folder");
			this.textBox_Folder.Name = "textBox_Folder";
			// 
			// button_Browse
			// 
			resources.ApplyResources(this.button_Browse, "button_Browse");
			this.button_Browse.Name = "button_Browse";
			this.button_Browse.UseVisualStyleBackColor = true;
			this.button_Browse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// label_Folder
			// 
			resources.ApplyResources(this.label_Folder, "label_Folder");
			this.label_Folder.Name = "label_Folder";
			// 
			// WzrdDBSetupSQLiteProp
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.textBox_Folder);
			this.Controls.Add(this.button_Browse);
			this.Controls.Add(this.label_Folder);
			this.Name = "WzrdDBSetupSQLiteProp";
			this.Controls.SetChildIndex(this.label_Folder, 0);
			this.Controls.SetChildIndex(this.button_Browse, 0);
			this.Controls.SetChildIndex(this.textBox_Folder, 0);
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.TextBox textBox_Folder;
		private System.Windows.Forms.Button button_Browse;
		private System.Windows.Forms.Label label_Folder;
	}
}
