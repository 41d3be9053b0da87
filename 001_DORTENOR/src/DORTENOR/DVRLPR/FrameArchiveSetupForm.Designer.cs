namespace DORTENOR.DVRLPR
{
    partial class FrameArchiveSetupForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameArchiveSetupForm));
            this.lvDisks = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnSize = new System.Windows.Forms.ColumnHeader();
            this.columnFree = new System.Windows.Forms.ColumnHeader();
            this.columnQuota = new System.Windows.Forms.ColumnHeader();
            this.columnPath = new System.Windows.Forms.ColumnHeader();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.radioButtonSaveToArchive = new System.Windows.Forms.RadioButton();
            this.radioButtonSaveToDatabase = new System.Windows.Forms.RadioButton();
            this.timerShowCurrentDisk = new System.Windows.Forms.Timer(this.components);
            this.buttonApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvDisks
            // 
            resources.ApplyResources(this.lvDisks, "lvDisks");
            this.lvDisks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnSize,
            this.columnFree,
            this.columnQuota,
            this.columnPath});
            this.lvDisks.FullRowSelect = true;
            this.lvDisks.HideSelection = false;
            this.lvDisks.Name = "lvDisks";
            this.lvDisks.UseCompatibleStateImageBehavior = false;
            this.lvDisks.View = System.Windows.Forms.View.Details;
            this.lvDisks.SelectedIndexChanged += new System.EventHandler(this.EnableRemoveAndEditButtonsIfNecessary);
            // 
            // columnName
            // 
            resources.ApplyResources(this.columnName, "columnName");
            // 
            // columnSize
            // 
            resources.ApplyResources(this.columnSize, "columnSize");
            // 
            // columnFree
            // 
            resources.ApplyResources(this.columnFree, "columnFree");
            // 
            // columnQuota
            // 
            resources.ApplyResources(this.columnQuota, "columnQuota");
            // 
            // columnPath
            // 
            resources.ApplyResources(this.columnPath, "columnPath");
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // radioButtonSaveToArchive
            // 
            resources.ApplyResources(this.radioButtonSaveToArchive, "radioButtonSaveToArchive");
            this.radioButtonSaveToArchive.Name = "radioButtonSaveToArchive";
            this.radioButtonSaveToArchive.TabStop = true;
            this.radioButtonSaveToArchive.UseVisualStyleBackColor = true;
            this.radioButtonSaveToArchive.CheckedChanged += new System.EventHandler(this.radioButtonSaveToArchive_CheckedChanged);
            // 
            // radioButtonSaveToDatabase
            // 
            resources.ApplyResources(this.radioButtonSaveToDatabase, "radioButtonSaveToDatabase");
            this.radioButtonSaveToDatabase.Name = "radioButtonSaveToDatabase";
            this.radioButtonSaveToDatabase.TabStop = true;
            this.radioButtonSaveToDatabase.UseVisualStyleBackColor = true;
            this.radioButtonSaveToDatabase.CheckedChanged += new System.EventHandler(this.radioButtonSaveToDatabase_CheckedChanged);
            // 
            // timerShowCurrentDisk
            // 
            this.timerShowCurrentDisk.Interval = 500;
            this.timerShowCurrentDisk.Tick += new System.EventHandler(this.timerShowCurrentDisk_Tick);
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // FrameArchiveSetupForm
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.radioButtonSaveToDatabase);
            this.Controls.Add(this.radioButtonSaveToArchive);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.lvDisks);
            this.Name = "FrameArchiveSetupForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvDisks;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnQuota;
        private System.Windows.Forms.RadioButton radioButtonSaveToArchive;
        private System.Windows.Forms.RadioButton radioButtonSaveToDatabase;
        private System.Windows.Forms.Timer timerShowCurrentDisk;
        private System.Windows.Forms.ColumnHeader columnSize;
        private System.Windows.Forms.ColumnHeader columnFree;
        private System.Windows.Forms.ColumnHeader columnPath;
        private System.Windows.Forms.Button buttonApply;
    }
}
