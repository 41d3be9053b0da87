namespace Brarenix.Musketeer.Client
{
    partial class frmReaderType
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReaderType));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolBarReaderType = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.grdReaderType = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolBarReaderType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdReaderType)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBarReaderType
            // 
            resources.ApplyResources(this.toolBarReaderType, "toolBarReaderType");
            this.toolBarReaderType.BackColor = System.Drawing.SystemColors.Control;
            this.toolBarReaderType.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBarReaderType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnEdit,
            this.btnDelete});
            this.toolBarReaderType.Name = "toolBarReaderType";
            this.toolBarReaderType.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolBarReaderType.Stretch = true;
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // grdReaderType
            // 
            this.grdReaderType.AllowUserToAddRows = false;
            this.grdReaderType.AllowUserToResizeRows = false;
            this.grdReaderType.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdReaderType.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdReaderType.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDescription});
            resources.ApplyResources(this.grdReaderType, "grdReaderType");
            this.grdReaderType.MultiSelect = false;
            this.grdReaderType.Name = "grdReaderType";
            this.grdReaderType.ReadOnly = true;
            this.grdReaderType.RowHeadersVisible = false;
            this.grdReaderType.RowTemplate.Height = 18;
            this.grdReaderType.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdReaderType.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdReaderType_RowEnter);
            this.grdReaderType.DoubleClick += new System.EventHandler(this.grdReaderType_DoubleClick);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colDescription.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.MaxInputLength = 50;
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // frmReaderType
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.toolBarReaderType);
            this.Controls.Add(this.grdReaderType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmReaderType";
            this.ShowInTaskbar = false;
            this.toolBarReaderType.ResumeLayout(false);
            this.toolBarReaderType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdReaderType)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion




    }
}
