namespace DORTENOR.DVRLPR {
	partial class ExportAllHtmlSetupForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.checkBox_CountryCode = new System.Windows.Forms.CheckBox();
			this.checkBox_Duration = new System.Windows.Forms.CheckBox();
			this.checkBox_Camera = new System.Windows.Forms.CheckBox();
			this.checkBox_Server = new System.Windows.Forms.CheckBox();
			this.checkBox_ConfidenceLevel = new System.Windows.Forms.CheckBox();
			this.checkBox_Image = new System.Windows.Forms.CheckBox();
			this.radioButton_ImagePlateLink = new System.Windows.Forms.RadioButton();
			this.radioButton_SeparateImageLink = new System.Windows.Forms.RadioButton();
			this.checkBox_OpenFile = new System.Windows.Forms.CheckBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox_Index = new System.Windows.Forms.CheckBox();
			this.checkBox_Time = new System.Windows.Forms.CheckBox();
			this.checkBox_Plate = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBox_CountryCode
			// 
			this.checkBox_CountryCode.AutoSize = true;
			this.checkBox_CountryCode.Location = new System.Drawing.Point(174, 94);
			this.checkBox_CountryCode.Name = "checkBox_CountryCode";
			this.checkBox_CountryCode.Size = new System.Drawing.Size(90, 17);
			this.checkBox_CountryCode.TabIndex = 9;
			this.checkBox_CountryCode.Text = "Country Code";
			this.checkBox_CountryCode.UseVisualStyleBackColor = true;
			// 
			// checkBox_Duration
			// 
			this.checkBox_Duration.AutoSize = true;
			this.checkBox_Duration.Location = new System.Drawing.Point(174, 71);
			this.checkBox_Duration.Name = "checkBox_Duration";
			this.checkBox_Duration.Size = new System.Drawing.Size(66, 17);
			this.checkBox_Duration.TabIndex = 8;
			this.checkBox_Duration.Text = "Duration";
			this.checkBox_Duration.UseVisualStyleBackColor = true;
			// 
			// checkBox_Camera
			// 
			this.checkBox_Camera.AutoSize = true;
			this.checkBox_Camera.Location = new System.Drawing.Point(174, 48);
			this.checkBox_Camera.Name = "checkBox_Camera";
			this.checkBox_Camera.Size = new System.Drawing.Size(62, 17);
			this.checkBox_Camera.TabIndex = 7;
			this.checkBox_Camera.Text = "Camera";
			this.checkBox_Camera.UseVisualStyleBackColor = true;
			// 
			// checkBox_Server
			// 
			this.checkBox_Server.AutoSize = true;
			this.checkBox_Server.Location = new System.Drawing.Point(174, 25);
			this.checkBox_Server.Name = "checkBox_Server";
			this.checkBox_Server.Size = new System.Drawing.Size(57, 17);
			this.checkBox_Server.TabIndex = 6;
			this.checkBox_Server.Text = "Server";
			this.checkBox_Server.UseVisualStyleBackColor = true;
			// 
			// checkBox_ConfidenceLevel
			// 
			this.checkBox_ConfidenceLevel.AutoSize = true;
			this.checkBox_ConfidenceLevel.Location = new System.Drawing.Point(174, 117);
			this.checkBox_ConfidenceLevel.Name = "checkBox_ConfidenceLevel";
			this.checkBox_ConfidenceLevel.Size = new System.Drawing.Size(109, 17);
			this.checkBox_ConfidenceLevel.TabIndex = 10;
			this.checkBox_ConfidenceLevel.Text = "Confidence Level";
			this.checkBox_ConfidenceLevel.UseVisualStyleBackColor = true;
			// 
			// checkBox_Image
			// 
			this.checkBox_Image.AutoSize = true;
			this.checkBox_Image.Location = new System.Drawing.Point(9, 94);
			this.checkBox_Image.Name = "checkBox_Image";
			this.checkBox_Image.Size = new System.Drawing.Size(78, 17);
			this.checkBox_Image.TabIndex = 3;
			this.checkBox_Image.Text = "Image Link";
			this.checkBox_Image.UseVisualStyleBackColor = true;
			this.checkBox_Image.CheckedChanged += new System.EventHandler(this.checkBox_Image_CheckedChanged);
			// 
			// radioButton_ImagePlateLink
			// 
			this.radioButton_ImagePlateLink.AutoSize = true;
			this.radioButton_ImagePlateLink.Location = new System.Drawing.Point(29, 140);
			this.radioButton_ImagePlateLink.Name = "radioButton_ImagePlateLink";
			this.radioButton_ImagePlateLink.Size = new System.Drawing.Size(97, 17);
			this.radioButton_ImagePlateLink.TabIndex = 4;
			this.radioButton_ImagePlateLink.Text = "In plate column";
			this.radioButton_ImagePlateLink.UseVisualStyleBackColor = true;
			// 
			// radioButton_SeparateImageLink
			// 
			this.radioButton_SeparateImageLink.AutoSize = true;
			this.radioButton_SeparateImageLink.Checked = true;
			this.radioButton_SeparateImageLink.Location = new System.Drawing.Point(29, 117);
			this.radioButton_SeparateImageLink.Name = "radioButton_SeparateImageLink";
			this.radioButton_SeparateImageLink.Size = new System.Drawing.Size(105, 17);
			this.radioButton_SeparateImageLink.TabIndex = 5;
			this.radioButton_SeparateImageLink.TabStop = true;
			this.radioButton_SeparateImageLink.Text = "Separate column";
			this.radioButton_SeparateImageLink.UseVisualStyleBackColor = true;
			// 
			// checkBox_OpenFile
			// 
			this.checkBox_OpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBox_OpenFile.AutoSize = true;
			this.checkBox_OpenFile.Location = new System.Drawing.Point(20, 189);
			this.checkBox_OpenFile.Name = "checkBox_OpenFile";
			this.checkBox_OpenFile.Size = new System.Drawing.Size(68, 17);
			this.checkBox_OpenFile.TabIndex = 0;
			this.checkBox_OpenFile.Text = "Open file";
			this.checkBox_OpenFile.UseVisualStyleBackColor = true;
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.Location = new System.Drawing.Point(182, 185);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 1;
			this.button_OK.Text = "&OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(263, 185);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 2;
			this.button_Cancel.Text = "&Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.checkBox_Index);
			this.groupBox1.Controls.Add(this.checkBox_Time);
			this.groupBox1.Controls.Add(this.checkBox_Plate);
			this.groupBox1.Controls.Add(this.radioButton_SeparateImageLink);
			this.groupBox1.Controls.Add(this.radioButton_ImagePlateLink);
			this.groupBox1.Controls.Add(this.checkBox_Image);
			this.groupBox1.Controls.Add(this.checkBox_ConfidenceLevel);
			this.groupBox1.Controls.Add(this.checkBox_Server);
			this.groupBox1.Controls.Add(this.checkBox_Camera);
			this.groupBox1.Controls.Add(this.checkBox_Duration);
			this.groupBox1.Controls.Add(this.checkBox_CountryCode);
			this.groupBox1.Location = new System.Drawing.Point(11, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(327, 169);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Columns";
			// 
			// checkBox_Index
			// 
			this.checkBox_Index.AutoSize = true;
			this.checkBox_Index.Location = new System.Drawing.Point(9, 25);
			this.checkBox_Index.Name = "checkBox_Index";
			this.checkBox_Index.Size = new System.Drawing.Size(52, 17);
			this.checkBox_Index.TabIndex = 0;
			this.checkBox_Index.Text = "Index";
			this.checkBox_Index.UseVisualStyleBackColor = true;
			// 
			// checkBox_Time
			// 
			this.checkBox_Time.AutoSize = true;
			this.checkBox_Time.Enabled = false;
			this.checkBox_Time.Location = new System.Drawing.Point(9, 48);
			this.checkBox_Time.Name = "checkBox_Time";
			this.checkBox_Time.Size = new System.Drawing.Size(49, 17);
			this.checkBox_Time.TabIndex = 1;
			this.checkBox_Time.Text = "Time";
			this.checkBox_Time.UseVisualStyleBackColor = true;
			// 
			// checkBox_Plate
			// 
			this.checkBox_Plate.AutoSize = true;
			this.checkBox_Plate.Enabled = false;
			this.checkBox_Plate.Location = new System.Drawing.Point(9, 71);
			this.checkBox_Plate.Name = "checkBox_Plate";
			this.checkBox_Plate.Size = new System.Drawing.Size(50, 17);
			this.checkBox_Plate.TabIndex = 2;
			this.checkBox_Plate.Text = "Plate";
			this.checkBox_Plate.UseVisualStyleBackColor = true;
			// 
			// ExportAllHtmlSetupForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(350, 220);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.checkBox_OpenFile);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportAllHtmlSetupForm";
			this.AcceptButton = this.button_OK;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export All to Html";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.CheckBox checkBox_CountryCode;
		private System.Windows.Forms.CheckBox checkBox_Duration;
		private System.Windows.Forms.CheckBox checkBox_Camera;
		private System.Windows.Forms.CheckBox checkBox_Server;
		private System.Windows.Forms.CheckBox checkBox_ConfidenceLevel;
		private System.Windows.Forms.CheckBox checkBox_Image;
		private System.Windows.Forms.RadioButton radioButton_ImagePlateLink;
		private System.Windows.Forms.RadioButton radioButton_SeparateImageLink;
		private System.Windows.Forms.CheckBox checkBox_OpenFile;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBox_Time;
		private System.Windows.Forms.CheckBox checkBox_Plate;
		private System.Windows.Forms.CheckBox checkBox_Index;
	}
}
