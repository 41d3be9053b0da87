/*
 * Lists vehicle manufacturer names in a one-column grid and lets the user add, edit and delete
 * them. One ManufactorBrandModule instance is shared with the frmVehicleMakerModel dialogs. The
 * constructor fills the grid from GetManufactors. When the add dialog closes, the grid is rebuilt
 * from GetExisitingManufactores, but only if that list has grown. A delete can start from the
 * toolbar button or from the grid's own row deletion. Both paths confirm with a message box,
 * remove the name from the module, and then remove the selected row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// from/to display for manufactors/vendors
    /// </summary>
    public class frmManufactorBrand : LocalizableForm
    {

        /// <summary>
        /// This instance is passed to the add and edit dialogs, so names added there are returned
        /// by this same module when the grid reloads.
        /// </summary>
        private ManufactorBrandModule vendors;
        public DataGridView grdManufactor;
        public Button btnClose;
        public ToolStrip tbManufactor;
        private ToolStripButton btnAdd;
        private ToolStripButton btnEdit;
        private ToolStripButton btnDelete;
        private DataGridViewTextBoxColumn colMaker;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmManufactorBrand()
        {
            InitializeComponent();
            this.btnAdd.ToolTipText = Resources.Strings.strAdd;
            this.btnEdit.ToolTipText = Resources.Strings.strEdit;
            this.btnDelete.ToolTipText = Resources.Strings.strDelete;
            vendors = new ManufactorBrandModule();
            IList<string> manufactors = vendors.GetManufactors();
            foreach (string str in manufactors)
            {
                grdManufactor.Rows.Add(new object[] { str });
            }
            // The delete button is enabled here only when there are two or more rows. With zero or
            // one row it keeps the state set by the designer resources.
            if (grdManufactor.Rows.Count > 1)
            {
                btnDelete.Enabled = true;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            frmVehicleMakerModel frm = new frmVehicleMakerModel(vendors);
            // The handler is attached before ShowDialog, so it runs when the dialog closes and the
            // grid can reload.
            frm.FormClosed += new FormClosedEventHandler(frm_FormClosed);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Reloads the manufactors list after the add form is closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            int grdManufactorRowCount = grdManufactor.Rows.Count;
            int manufactorsCount = vendors.GetExisitingManufactores().Count;
            // The grid is rebuilt only when the module holds more names than the grid shows. For
            // example, 5 rows and 6 names rebuilds the grid. 5 and 5, as after a cancelled add,
            // leaves it untouched.
            if (manufactorsCount > grdManufactorRowCount)
            {
                grdManufactor.Rows.Clear();
                IList<string> manufactors = vendors.GetExisitingManufactores();
                foreach (string str in manufactors)
                {
                    grdManufactor.Rows.Add(new object[] { str });
                    //sort the the datagrid add new manufactor
                    grdManufactor.Sort(grdManufactor.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
                }
            }
        }


        /// <summary>
        /// send manufactor to delete method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selected row this index throws, and the exception is caught and logged.
                // A cell value that is not a string becomes null.
                string ActiveVendor = grdManufactor.SelectedRows[0].Cells[0].Value as string;
                // Button2 is No, so pressing Enter on the prompt does not delete.
                DialogResult result = MessageBox.Show(string.Format(Resources.Strings.strWantToDelete, ActiveVendor), Resources.Strings.strRemoveCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.No)
                {
                    return;
                }
                // For a null or empty name the prompt is still shown, but nothing is removed.
                if (ActiveVendor != null && ActiveVendor != string.Empty)
                {
                    // The module is updated before the row is removed. If the module throws, the
                    // row stays in the grid.
                    vendors.RemoveManufactor(ActiveVendor);
                    DataGridViewRow SelectedRow = grdManufactor.SelectedRows[0];
                    grdManufactor.Rows.Remove(SelectedRow);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

        }

        /// <summary>
        /// Opens up the edit form.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (grdManufactor.Rows.Count > 0)
            {
                // The grid allows only one full selected row, so SelectedRows[0] is the row the
                // user picked.
                string manufactorId = (string)grdManufactor.SelectedRows[0].Cells[0].Value;
                frmVehicleMakerModel frmMakerModel = new frmVehicleMakerModel(vendors, manufactorId);
                frmMakerModel.ShowDialog(this);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmManufactorBrand_Shown(object sender, EventArgs e)
        {
            // Activating the form on Shown brings it to the foreground once it appears.
            this.Activate();
        }

        /// <summary>
        /// send manufactor to delete method
        /// </summary>
        private void grdManufactor_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // This runs when the user deletes a row from the grid itself. It repeats the
                // button's confirm, remove and delete steps. Answering No sets e.Cancel, so the
                // grid keeps the row.
                string ActiveVendor = grdManufactor.SelectedRows[0].Cells[0].Value as string;
                DialogResult result = MessageBox.Show(string.Format(Resources.Strings.strWantToDelete, ActiveVendor), Resources.Strings.strRemoveCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                if (ActiveVendor != null && ActiveVendor != string.Empty)
                {
                    // The row is removed by hand, in the same order as the button path, instead of
                    // letting the grid delete it.
                    vendors.RemoveManufactor(ActiveVendor);
                    DataGridViewRow SelectedRow = grdManufactor.SelectedRows[0];
                    grdManufactor.Rows.Remove(SelectedRow);
                    // The row is already removed here, so the grid must not delete another one.
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                // If an exception is thrown before e.Cancel is set, the flag stays false and the
                // grid goes on with its own deletion of the row.
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This wires the UserDeletingRow handler and makes btnClose the CancelButton, so Esc
        /// closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmManufactorBrand));
            this.grdManufactor = new System.Windows.Forms.DataGridView();
            this.colMaker = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            this.tbManufactor = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdManufactor)).BeginInit();
            this.tbManufactor.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdManufactor
            // 
            this.grdManufactor.AllowUserToAddRows = false;
            this.grdManufactor.AllowUserToResizeRows = false;
            this.grdManufactor.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdManufactor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdManufactor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMaker});
            resources.ApplyResources(this.grdManufactor, "grdManufactor");
            this.grdManufactor.MultiSelect = false;
            this.grdManufactor.Name = "grdManufactor";
            this.grdManufactor.RowHeadersVisible = false;
            this.grdManufactor.RowTemplate.Height = 18;
            this.grdManufactor.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdManufactor.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.grdManufactor_UserDeletingRow);
            // 
            // colMaker
            // 
            this.colMaker.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colMaker, "colMaker");
            this.colMaker.Name = "colMaker";
            this.colMaker.ReadOnly = true;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tbManufactor
            // 
            resources.ApplyResources(this.tbManufactor, "tbManufactor");
            this.tbManufactor.BackColor = System.Drawing.SystemColors.Control;
            this.tbManufactor.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tbManufactor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnEdit,
            this.btnDelete});
            this.tbManufactor.Name = "tbManufactor";
            this.tbManufactor.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tbManufactor.Stretch = true;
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
            // frmManufactorBrand
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.grdManufactor);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tbManufactor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmManufactorBrand";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.frmManufactorBrand_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.grdManufactor)).EndInit();
            this.tbManufactor.ResumeLayout(false);
            this.tbManufactor.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

    }
}
