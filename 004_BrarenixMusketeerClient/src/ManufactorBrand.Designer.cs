namespace Brarenix.Musketeer.Client
{
    partial class ManufactorBrand
    {
        private System.Windows.Forms.Button btnAddMaker;
        private System.Windows.Forms.Button btnEditMaker;
        private System.Windows.Forms.TextBox txtSelectedModel;
        private System.Windows.Forms.TextBox txtSelectedMaker;
        private System.Windows.Forms.Label lblSelectedMaker;
        private System.Windows.Forms.Label lblSelectedModel;
        private System.Windows.Forms.Button btnAddModel;
        private System.Windows.Forms.Button btnREmoveMAker;
        private System.Windows.Forms.Button btnEditModel;
        private System.Windows.Forms.Button btnRemoveModel;
        private System.Windows.Forms.Label lblNewMaker;
        private System.Windows.Forms.Label lblNewModel;
        private System.Windows.Forms.TextBox txtNewMaker;
        private System.Windows.Forms.TextBox txtNewModel;
        private System.Windows.Forms.ListBox lsbMaker;
        private System.Windows.Forms.ListBox lsbModel;
        private System.Windows.Forms.GroupBox grpMaker;
        private System.Windows.Forms.GroupBox grpModel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManufactorBrand));
            this.btnAddMaker = new System.Windows.Forms.Button();
            this.btnEditMaker = new System.Windows.Forms.Button();
            this.txtSelectedModel = new System.Windows.Forms.TextBox();
            this.txtSelectedMaker = new System.Windows.Forms.TextBox();
            this.lblSelectedMaker = new System.Windows.Forms.Label();
            this.lblSelectedModel = new System.Windows.Forms.Label();
            this.btnAddModel = new System.Windows.Forms.Button();
            this.btnREmoveMAker = new System.Windows.Forms.Button();
            this.btnEditModel = new System.Windows.Forms.Button();
            this.btnRemoveModel = new System.Windows.Forms.Button();
            this.lblNewMaker = new System.Windows.Forms.Label();
            this.lblNewModel = new System.Windows.Forms.Label();
            this.txtNewMaker = new System.Windows.Forms.TextBox();
            this.txtNewModel = new System.Windows.Forms.TextBox();
            this.lsbMaker = new System.Windows.Forms.ListBox();
            this.lsbModel = new System.Windows.Forms.ListBox();
            this.grpMaker = new System.Windows.Forms.GroupBox();
            this.grpModel = new System.Windows.Forms.GroupBox();
            this.grpMaker.SuspendLayout();
            this.grpModel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddMaker
            // 
            resources.ApplyResources(this.btnAddMaker, "btnAddMaker");
            this.btnAddMaker.Name = "btnAddMaker";
            this.btnAddMaker.UseVisualStyleBackColor = true;
            this.btnAddMaker.Click += new System.EventHandler(this.btnAddMaker_Click);
            // 
            // btnEditMaker
            // 
            resources.ApplyResources(this.btnEditMaker, "btnEditMaker");
            this.btnEditMaker.Name = "btnEditMaker";
            this.btnEditMaker.UseVisualStyleBackColor = true;
            this.btnEditMaker.Click += new System.EventHandler(this.btnEditMaker_Click);
            // 
            // txtSelectedModel
            // 
            resources.ApplyResources(this.txtSelectedModel, "txtSelectedModel");
            this.txtSelectedModel.Name = "txtSelectedModel";
            // 
            // txtSelectedMaker
            // 
            resources.ApplyResources(this.txtSelectedMaker, "txtSelectedMaker");
            this.txtSelectedMaker.Name = "txtSelectedMaker";
            // 
            // lblSelectedMaker
            // 
            resources.ApplyResources(this.lblSelectedMaker, "lblSelectedMaker");
            this.lblSelectedMaker.Name = "lblSelectedMaker";
            // 
            // lblSelectedModel
            // 
            resources.ApplyResources(this.lblSelectedModel, "lblSelectedModel");
            this.lblSelectedModel.Name = "lblSelectedModel";
            // 
            // btnAddModel
            // 
            resources.ApplyResources(this.btnAddModel, "btnAddModel");
            this.btnAddModel.Name = "btnAddModel";
            this.btnAddModel.UseVisualStyleBackColor = true;
            this.btnAddModel.Click += new System.EventHandler(this.btnAddModel_Click);
            // 
            // btnREmoveMAker
            // 
            resources.ApplyResources(this.btnREmoveMAker, "btnREmoveMAker");
            this.btnREmoveMAker.Name = "btnREmoveMAker";
            this.btnREmoveMAker.UseVisualStyleBackColor = true;
            this.btnREmoveMAker.Click += new System.EventHandler(this.btnRemoveMaker_Click);
            // 
            // btnEditModel
            // 
            resources.ApplyResources(this.btnEditModel, "btnEditModel");
            this.btnEditModel.Name = "btnEditModel";
            this.btnEditModel.UseVisualStyleBackColor = true;
            this.btnEditModel.Click += new System.EventHandler(this.btnEditModel_Click);
            // 
            // btnRemoveModel
            // 
            resources.ApplyResources(this.btnRemoveModel, "btnRemoveModel");
            this.btnRemoveModel.Name = "btnRemoveModel";
            this.btnRemoveModel.UseVisualStyleBackColor = true;
            this.btnRemoveModel.Click += new System.EventHandler(this.btnRemoveModel_Click);
            // 
            // lblNewMaker
            // 
            resources.ApplyResources(this.lblNewMaker, "lblNewMaker");
            this.lblNewMaker.Name = "lblNewMaker";
            // 
            // lblNewModel
            // 
            resources.ApplyResources(this.lblNewModel, "lblNewModel");
            this.lblNewModel.Name = "lblNewModel";
            // 
            // txtNewMaker
            // 
            resources.ApplyResources(this.txtNewMaker, "txtNewMaker");
            this.txtNewMaker.Name = "txtNewMaker";
            // 
            // txtNewModel
            // 
            resources.ApplyResources(this.txtNewModel, "txtNewModel");
            this.txtNewModel.Name = "txtNewModel";
            // 
            // lsbMaker
            // 
            this.lsbMaker.FormattingEnabled = true;
            resources.ApplyResources(this.lsbMaker, "lsbMaker");
            this.lsbMaker.Name = "lsbMaker";
            this.lsbMaker.SelectedIndexChanged += new System.EventHandler(this.lsbMaker_SelectedIndexChanged);
            // 
            // lsbModel
            // 
            this.lsbModel.FormattingEnabled = true;
            resources.ApplyResources(this.lsbModel, "lsbModel");
            this.lsbModel.Name = "lsbModel";
            this.lsbModel.SelectedIndexChanged += new System.EventHandler(this.lsbModel_SelectedIndexChanged);
            // 
            // grpMaker
            // 
            this.grpMaker.Controls.Add(this.txtNewMaker);
            this.grpMaker.Controls.Add(this.lsbMaker);
            this.grpMaker.Controls.Add(this.lblNewMaker);
            this.grpMaker.Controls.Add(this.btnREmoveMAker);
            this.grpMaker.Controls.Add(this.txtSelectedMaker);
            this.grpMaker.Controls.Add(this.btnEditMaker);
            this.grpMaker.Controls.Add(this.lblSelectedMaker);
            this.grpMaker.Controls.Add(this.btnAddMaker);
            resources.ApplyResources(this.grpMaker, "grpMaker");
            this.grpMaker.Name = "grpMaker";
            this.grpMaker.TabStop = false;
            // 
            // grpModel
            // 
            this.grpModel.Controls.Add(this.txtSelectedModel);
            this.grpModel.Controls.Add(this.btnRemoveModel);
            this.grpModel.Controls.Add(this.btnEditModel);
            this.grpModel.Controls.Add(this.lsbModel);
            this.grpModel.Controls.Add(this.btnAddModel);
            this.grpModel.Controls.Add(this.lblNewModel);
            this.grpModel.Controls.Add(this.lblSelectedModel);
            this.grpModel.Controls.Add(this.txtNewModel);
            resources.ApplyResources(this.grpModel, "grpModel");
            this.grpModel.Name = "grpModel";
            this.grpModel.TabStop = false;
            // 
            // ManufactorBrand
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpModel);
            this.Controls.Add(this.grpMaker);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ManufactorBrand";
            this.Load += new System.EventHandler(this.Form_Load);
            this.grpMaker.ResumeLayout(false);
            this.grpMaker.PerformLayout();
            this.grpModel.ResumeLayout(false);
            this.grpModel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
