namespace Brarenix.Musketeer.Client
{
    partial class LayoutControlModule
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label DescriptionLbl;
        private System.Windows.Forms.TextBox DescriptionTextBox;
        private System.Windows.Forms.GroupBox ScaleGroupBox;
        private System.Windows.Forms.RadioButton CentimetersRBtn;
        private System.Windows.Forms.RadioButton InchesRBtn;
        private System.Windows.Forms.GroupBox OrientationGBox;
        private System.Windows.Forms.RadioButton PortraitRBtn;
        private System.Windows.Forms.RadioButton LandscapeRBtn;
        private System.Windows.Forms.GroupBox SizeGroupBox;
        private System.Windows.Forms.RadioButton ISOCardRBtn;
        private System.Windows.Forms.RadioButton CustomizedRBtn;
        private System.Windows.Forms.RadioButton IDCardRBtn;
        private System.Windows.Forms.Label WidthSuffix;
        private System.Windows.Forms.TextBox CustomWidthTextBox;
        private System.Windows.Forms.Label WidthLabel;
        private System.Windows.Forms.TextBox CustomHeightTextBox;
        private System.Windows.Forms.Label HeightLabel;
        private System.Windows.Forms.Label HeightSuffix;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayoutControlModule));
            this.DescriptionLbl = new System.Windows.Forms.Label();
            this.DescriptionTextBox = new System.Windows.Forms.TextBox();
            this.ScaleGroupBox = new System.Windows.Forms.GroupBox();
            this.CentimetersRBtn = new System.Windows.Forms.RadioButton();
            this.InchesRBtn = new System.Windows.Forms.RadioButton();
            this.OrientationGBox = new System.Windows.Forms.GroupBox();
            this.PortraitRBtn = new System.Windows.Forms.RadioButton();
            this.LandscapeRBtn = new System.Windows.Forms.RadioButton();
            this.SizeGroupBox = new System.Windows.Forms.GroupBox();
            this.HeightSuffix = new System.Windows.Forms.Label();
            this.CustomHeightTextBox = new System.Windows.Forms.TextBox();
            this.HeightLabel = new System.Windows.Forms.Label();
            this.WidthSuffix = new System.Windows.Forms.Label();
            this.CustomWidthTextBox = new System.Windows.Forms.TextBox();
            this.WidthLabel = new System.Windows.Forms.Label();
            this.CustomizedRBtn = new System.Windows.Forms.RadioButton();
            this.IDCardRBtn = new System.Windows.Forms.RadioButton();
            this.ISOCardRBtn = new System.Windows.Forms.RadioButton();
            this.ScaleGroupBox.SuspendLayout();
            this.OrientationGBox.SuspendLayout();
            this.SizeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // DescriptionLbl
            // 
            resources.ApplyResources(this.DescriptionLbl, "DescriptionLbl");
            this.DescriptionLbl.Name = "DescriptionLbl";
            // 
            // DescriptionTextBox
            // 
            this.DescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.DescriptionTextBox, "DescriptionTextBox");
            this.DescriptionTextBox.Name = "DescriptionTextBox";
            // 
            // ScaleGroupBox
            // 
            this.ScaleGroupBox.Controls.Add(this.CentimetersRBtn);
            this.ScaleGroupBox.Controls.Add(this.InchesRBtn);
            resources.ApplyResources(this.ScaleGroupBox, "ScaleGroupBox");
            this.ScaleGroupBox.Name = "ScaleGroupBox";
            this.ScaleGroupBox.TabStop = false;
            // 
            // CentimetersRBtn
            // 
            resources.ApplyResources(this.CentimetersRBtn, "CentimetersRBtn");
            this.CentimetersRBtn.Name = "CentimetersRBtn";
            this.CentimetersRBtn.TabStop = true;
            this.CentimetersRBtn.UseVisualStyleBackColor = true;
            this.CentimetersRBtn.CheckedChanged += new System.EventHandler(this.CentimetersRBtn_CheckedChanged);
            // 
            // InchesRBtn
            // 
            resources.ApplyResources(this.InchesRBtn, "InchesRBtn");
            this.InchesRBtn.Checked = true;
            this.InchesRBtn.Name = "InchesRBtn";
            this.InchesRBtn.TabStop = true;
            this.InchesRBtn.UseVisualStyleBackColor = true;
            this.InchesRBtn.CheckedChanged += new System.EventHandler(this.InchesRBtn_CheckedChanged);
            // 
            // OrientationGBox
            // 
            this.OrientationGBox.Controls.Add(this.PortraitRBtn);
            this.OrientationGBox.Controls.Add(this.LandscapeRBtn);
            resources.ApplyResources(this.OrientationGBox, "OrientationGBox");
            this.OrientationGBox.Name = "OrientationGBox";
            this.OrientationGBox.TabStop = false;
            // 
            // PortraitRBtn
            // 
            resources.ApplyResources(this.PortraitRBtn, "PortraitRBtn");
            this.PortraitRBtn.Name = "PortraitRBtn";
            this.PortraitRBtn.TabStop = true;
            this.PortraitRBtn.UseVisualStyleBackColor = true;
            this.PortraitRBtn.CheckedChanged += new System.EventHandler(this.PortraitRBtn_CheckedChanged);
            // 
            // LandscapeRBtn
            // 
            resources.ApplyResources(this.LandscapeRBtn, "LandscapeRBtn");
            this.LandscapeRBtn.Checked = true;
            this.LandscapeRBtn.Name = "LandscapeRBtn";
            this.LandscapeRBtn.TabStop = true;
            this.LandscapeRBtn.UseVisualStyleBackColor = true;
            this.LandscapeRBtn.CheckedChanged += new System.EventHandler(this.LandscapeRBtn_CheckedChanged);
            // 
            // SizeGroupBox
            // 
            this.SizeGroupBox.Controls.Add(this.HeightSuffix);
            this.SizeGroupBox.Controls.Add(this.CustomHeightTextBox);
            this.SizeGroupBox.Controls.Add(this.HeightLabel);
            this.SizeGroupBox.Controls.Add(this.WidthSuffix);
            this.SizeGroupBox.Controls.Add(this.CustomWidthTextBox);
            this.SizeGroupBox.Controls.Add(this.WidthLabel);
            this.SizeGroupBox.Controls.Add(this.CustomizedRBtn);
            this.SizeGroupBox.Controls.Add(this.IDCardRBtn);
            this.SizeGroupBox.Controls.Add(this.ISOCardRBtn);
            resources.ApplyResources(this.SizeGroupBox, "SizeGroupBox");
            this.SizeGroupBox.Name = "SizeGroupBox";
            this.SizeGroupBox.TabStop = false;
            // 
            // HeightSuffix
            // 
            resources.ApplyResources(this.HeightSuffix, "HeightSuffix");
            this.HeightSuffix.Name = "HeightSuffix";
            // 
            // CustomHeightTextBox
            // 
            resources.ApplyResources(this.CustomHeightTextBox, "CustomHeightTextBox");
            this.CustomHeightTextBox.Name = "CustomHeightTextBox";
            this.CustomHeightTextBox.ReadOnly = true;
            this.CustomHeightTextBox.TextChanged += new System.EventHandler(this.CustomHeightTextBox_TextChanged);
            // 
            // HeightLabel
            // 
            resources.ApplyResources(this.HeightLabel, "HeightLabel");
            this.HeightLabel.Name = "HeightLabel";
            // 
            // WidthSuffix
            // 
            resources.ApplyResources(this.WidthSuffix, "WidthSuffix");
            this.WidthSuffix.Name = "WidthSuffix";
            // 
            // CustomWidthTextBox
            // 
            resources.ApplyResources(this.CustomWidthTextBox, "CustomWidthTextBox");
            this.CustomWidthTextBox.Name = "CustomWidthTextBox";
            this.CustomWidthTextBox.ReadOnly = true;
            this.CustomWidthTextBox.TextChanged += new System.EventHandler(this.CustomWidthTextBox_TextChanged);
            // 
            // WidthLabel
            // 
            resources.ApplyResources(this.WidthLabel, "WidthLabel");
            this.WidthLabel.Name = "WidthLabel";
            // 
            // CustomizedRBtn
            // 
            resources.ApplyResources(this.CustomizedRBtn, "CustomizedRBtn");
            this.CustomizedRBtn.Name = "CustomizedRBtn";
            this.CustomizedRBtn.TabStop = true;
            this.CustomizedRBtn.UseVisualStyleBackColor = true;
            this.CustomizedRBtn.CheckedChanged += new System.EventHandler(this.CustomizedRBtn_CheckedChanged);
            // 
            // IDCardRBtn
            // 
            resources.ApplyResources(this.IDCardRBtn, "IDCardRBtn");
            this.IDCardRBtn.Checked = true;
            this.IDCardRBtn.Name = "IDCardRBtn";
            this.IDCardRBtn.TabStop = true;
            this.IDCardRBtn.UseVisualStyleBackColor = true;
            this.IDCardRBtn.CheckedChanged += new System.EventHandler(this.IDCardRBtn_CheckedChanged);
            // 
            // ISOCardRBtn
            // 
            resources.ApplyResources(this.ISOCardRBtn, "ISOCardRBtn");
            this.ISOCardRBtn.Name = "ISOCardRBtn";
            this.ISOCardRBtn.UseVisualStyleBackColor = true;
            this.ISOCardRBtn.CheckedChanged += new System.EventHandler(this.ISOCardRBtn_CheckedChanged);
            // 
            // LayoutControlModule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.SizeGroupBox);
            this.Controls.Add(this.OrientationGBox);
            this.Controls.Add(this.ScaleGroupBox);
            this.Controls.Add(this.DescriptionTextBox);
            this.Controls.Add(this.DescriptionLbl);
            this.Name = "LayoutControlModule";
            this.ScaleGroupBox.ResumeLayout(false);
            this.ScaleGroupBox.PerformLayout();
            this.OrientationGBox.ResumeLayout(false);
            this.OrientationGBox.PerformLayout();
            this.SizeGroupBox.ResumeLayout(false);
            this.SizeGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
