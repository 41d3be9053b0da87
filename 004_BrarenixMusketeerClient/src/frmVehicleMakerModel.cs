using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Dialog to enter a manufacturer and its models. The second constructor opens it in update
    /// mode for an existing maker.
    /// </summary>
    public class frmVehicleMakerModel : LocalizableForm
    {
        #region Constructor

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="pVendor"></param>
        internal frmVehicleMakerModel(ManufactorBrandModule pVendor)
        {
            _vendor = pVendor;
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for the window in update mode
        /// </summary>
        /// <param name="pMaker">The maker (manufactor) to alter</param>
        internal frmVehicleMakerModel(ManufactorBrandModule pVendor, string pMaker)
        {
            _vendor = pVendor;
            
            InitializeComponent();

            // Prepare form for update marker
            txtMaker.Enabled = false;
            txtMaker.Text = pMaker;
            // A non-null _maker marks update mode. btnOK_Click then calls EditModel instead of
            // AddManuafactor.
            _maker = pMaker;

            // The models are materialized into an array before the grid is cleared and refilled.
            string[] models = _vendor.GetExisitngModels(pMaker).ToArray();

            // clearing grid models
            grdModel.Rows.Clear();
         
            // Adding models to grid.
            foreach (string model in models)
            {
                grdModel.Rows.Add(model);
            }
        }
        #endregion 

        #region Event Handlers

        /// <summary>
        /// Receives input from button OK in form.
        /// Performs teh inserting or editing of values in DAL.
        /// </summary>
        /// <param name="sender">The caller (button) of the event</param>
        /// <param name="e">The eventual parameters for the event</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Check to see that if text box is empty' 
            if (txtMaker.Text == null || txtMaker.Text.Trim().Length == 0)
            {
                // A name made only of spaces counts as empty. The dialog stays open so the user
                // can correct it.
                MessageBox.Show(Strings.strManufacturer + " " + ErrorMessagesStrings.StrEmptyFieldError + "!", Strings.strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // _maker is null only when the first constructor was used.
                if (_maker == null)
                {
                    _vendor.AddManuafactor(txtMaker.Text, GetModels());
                }
                else
                {
                    // In update mode txtMaker is disabled, so its text is still the maker passed
                    // to the constructor.
                    _vendor.EditModel(txtMaker.Text, GetModels());
                }
                // Reached only after the add or edit call returns. If that call throws, the form
                // stays open.
                Close();
            }
        }

        /// <summary>
        /// Receives an input from btn OK.
        /// gets all the models in grid and enters them to an array of strings.
        /// </summary>
        /// <returns>The models in the grid</returns>
        private string[] GetModels()
        {
            // This relies on the grid keeping its new-row placeholder as the last row. For
            // example, three typed models give Rows.Count 4 and an array of 3.
            int grdCount = grdModel.Rows.Count - 1; // count - 1 beacuse of last empty row in GridView
            string[] models = new string[grdCount];

            for (int i = 0; i < grdCount; i++)
            {
                // A cleared or never-filled cell leaves null at that index. The array keeps the
                // grid's length and may hold nulls.
                if ((string)grdModel.Rows[i].Cells[0].Value != string.Empty)
                    models[i] = (string)grdModel.Rows[i].Cells[0].Value;
            }
            return models;
        }

        /// <summary>
        /// Handles the window appearing event
        /// Raised when the window first appears
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The eventual arguments to the event</param>
        private void frmVehicleMakerModel_Shown(object sender, EventArgs e)
        {
            // Since the dialog should appear on almost top of all other windows, simply activate it
            Activate();
        }

        /// <summary>
        /// closes the window - causes cancel
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">The eventual arguments to the event</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the CancelButton, so Escape closes the dialog the same way.
            Close();
        }
        #endregion 

        #region Auto-Generated Windows Form Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVehicleMakerModel));
            this.txtMaker = new System.Windows.Forms.TextBox();
            this.lblMaker = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grdModel = new System.Windows.Forms.DataGridView();
            this.colModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdModel)).BeginInit();
            this.SuspendLayout();
            // 
            // txtMaker
            // 
            resources.ApplyResources(this.txtMaker, "txtMaker");
            this.txtMaker.Name = "txtMaker";
            // 
            // lblMaker
            // 
            resources.ApplyResources(this.lblMaker, "lblMaker");
            this.lblMaker.Name = "lblMaker";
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
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grdModel
            // 
            this.grdModel.AllowUserToResizeRows = false;
            this.grdModel.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdModel.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.grdModel.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.grdModel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdModel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colModel});
            this.grdModel.GridColor = System.Drawing.SystemColors.Menu;
            resources.ApplyResources(this.grdModel, "grdModel");
            this.grdModel.MultiSelect = false;
            this.grdModel.Name = "grdModel";
            // 
            // colModel
            // 
            this.colModel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colModel, "colModel");
            this.colModel.MaxInputLength = 30;
            this.colModel.Name = "colModel";
            // 
            // frmVehicleMakerModel
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grdModel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtMaker);
            this.Controls.Add(this.lblMaker);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmVehicleMakerModel";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.frmVehicleMakerModel_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.grdModel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Fields

        private System.Windows.Forms.TextBox txtMaker;
        private System.Windows.Forms.Label lblMaker;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView grdModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colModel;

        private ManufactorBrandModule _vendor = null;
        private string _maker = null;

        private System.ComponentModel.IContainer components = null;

        #endregion              
    }
}
