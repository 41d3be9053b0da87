namespace Brarenix.Musketeer.Client
{
    partial class frmAccessGroup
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccessGroup));
            this.txtAcgName = new System.Windows.Forms.TextBox();
            this.lblAcgName = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cmbTimeZone = new System.Windows.Forms.ComboBox();
            this.grpTimeZone = new System.Windows.Forms.GroupBox();
            this.chkSetTimeZone = new System.Windows.Forms.CheckBox();
            this.btnExpand = new System.Windows.Forms.Button();
            this.imgPlusMinus = new System.Windows.Forms.ImageList(this.components);
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.tvwACG = new Brarenix.Musketeer.Client.Controls.TriStateTreeView();
            this.grpTimeZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAcgName
            // 
            resources.ApplyResources(this.txtAcgName, "txtAcgName");
            this.txtAcgName.Name = "txtAcgName";
            // 
            // lblAcgName
            // 
            resources.ApplyResources(this.lblAcgName, "lblAcgName");
            this.lblAcgName.Name = "lblAcgName";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbTimeZone
            // 
            this.cmbTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTimeZone, "cmbTimeZone");
            this.cmbTimeZone.Name = "cmbTimeZone";
            // 
            // grpTimeZone
            // 
            this.grpTimeZone.Controls.Add(this.chkSetTimeZone);
            this.grpTimeZone.Controls.Add(this.cmbTimeZone);
            resources.ApplyResources(this.grpTimeZone, "grpTimeZone");
            this.grpTimeZone.Name = "grpTimeZone";
            this.grpTimeZone.TabStop = false;
            // 
            // chkSetTimeZone
            // 
            resources.ApplyResources(this.chkSetTimeZone, "chkSetTimeZone");
            this.chkSetTimeZone.Name = "chkSetTimeZone";
            this.chkSetTimeZone.UseVisualStyleBackColor = true;
            this.chkSetTimeZone.CheckedChanged += new System.EventHandler(this.chkSetTimeZone_CheckedChanged);
            // 
            // btnExpand
            // 
            resources.ApplyResources(this.btnExpand, "btnExpand");
            this.btnExpand.ImageList = this.imgPlusMinus;
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.UseVisualStyleBackColor = true;
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // imgPlusMinus
            // 
            this.imgPlusMinus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgPlusMinus.ImageStream")));
            this.imgPlusMinus.TransparentColor = System.Drawing.Color.Transparent;
            this.imgPlusMinus.Images.SetKeyName(0, "minus.gif");
            this.imgPlusMinus.Images.SetKeyName(1, "plus.gif");
            // 
            // txtSearch
            // 
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Name = "txtSearch";
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tvwACG
            // 
            this.tvwACG.CheckBoxes = true;
            this.tvwACG.IsUpdating = false;
            resources.ApplyResources(this.tvwACG, "tvwACG");
            this.tvwACG.Name = "tvwACG";
            this.tvwACG.TriStateStyleProperty = Brarenix.Musketeer.Client.Controls.TriStateTreeView.TriStateStyles.Standard;
            // 
            // frmAccessGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.btnExpand);
            this.Controls.Add(this.grpTimeZone);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblAcgName);
            this.Controls.Add(this.txtAcgName);
            this.Controls.Add(this.tvwACG);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAccessGroup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.grpTimeZone.ResumeLayout(false);
            this.grpTimeZone.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Brarenix.Musketeer.Client.Controls.TriStateTreeView tvwACG;
        private System.Windows.Forms.TextBox txtAcgName;
        private System.Windows.Forms.Label lblAcgName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cmbTimeZone;
        private System.Windows.Forms.GroupBox grpTimeZone;
        private System.Windows.Forms.Button btnExpand;
        private System.Windows.Forms.ImageList imgPlusMinus;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.CheckBox chkSetTimeZone;
    }
}
