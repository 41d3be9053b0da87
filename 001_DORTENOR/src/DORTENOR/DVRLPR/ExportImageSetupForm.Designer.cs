namespace DORTENOR.DVRLPR
{
    partial class ExportImageSetupForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportImageSetupForm));
            this.checkBoxOpenFile = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxTextColor = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxTextHAlign = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxTextVAlign = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxOpenFile
            // 
            resources.ApplyResources(this.checkBoxOpenFile, "checkBoxOpenFile");
            this.checkBoxOpenFile.Name = "checkBoxOpenFile";
            this.checkBoxOpenFile.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxTextColor
            // 
            this.comboBoxTextColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTextColor.FormattingEnabled = true;
            this.comboBoxTextColor.Items.AddRange(new object[] {
            resources.GetString("comboBoxTextColor.Items"),
            resources.GetString("comboBoxTextColor.Items1"),
            resources.GetString("comboBoxTextColor.Items2"),
            resources.GetString("comboBoxTextColor.Items3"),
            resources.GetString("comboBoxTextColor.Items4"),
            resources.GetString("comboBoxTextColor.Items5"),
            resources.GetString("comboBoxTextColor.Items6"),
            resources.GetString("comboBoxTextColor.Items7"),
            resources.GetString("comboBoxTextColor.Items8"),
            resources.GetString("comboBoxTextColor.Items9"),
            resources.GetString("comboBoxTextColor.Items10"),
            resources.GetString("comboBoxTextColor.Items11"),
            resources.GetString("comboBoxTextColor.Items12"),
            resources.GetString("comboBoxTextColor.Items13"),
            resources.GetString("comboBoxTextColor.Items14"),
            resources.GetString("comboBoxTextColor.Items15")});
            resources.ApplyResources(this.comboBoxTextColor, "comboBoxTextColor");
            this.comboBoxTextColor.Name = "comboBoxTextColor";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxTextHAlign
            // 
            this.comboBoxTextHAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTextHAlign.FormattingEnabled = true;
            this.comboBoxTextHAlign.Items.AddRange(new object[] {
            resources.GetString("comboBoxTextHAlign.Items"),
            resources.GetString("comboBoxTextHAlign.Items1"),
            resources.GetString("comboBoxTextHAlign.Items2")});
            resources.ApplyResources(this.comboBoxTextHAlign, "comboBoxTextHAlign");
            this.comboBoxTextHAlign.Name = "comboBoxTextHAlign";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBoxTextVAlign
            // 
            this.comboBoxTextVAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTextVAlign.FormattingEnabled = true;
            this.comboBoxTextVAlign.Items.AddRange(new object[] {
            resources.GetString("comboBoxTextVAlign.Items"),
            resources.GetString("comboBoxTextVAlign.Items1"),
            resources.GetString("comboBoxTextVAlign.Items2")});
            resources.ApplyResources(this.comboBoxTextVAlign, "comboBoxTextVAlign");
            this.comboBoxTextVAlign.Name = "comboBoxTextVAlign";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboBoxTextColor);
            this.groupBox1.Controls.Add(this.comboBoxTextVAlign);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBoxTextHAlign);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ExportImageSetupForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxOpenFile);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportImageSetupForm";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxOpenFile;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxTextColor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxTextHAlign;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxTextVAlign;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
