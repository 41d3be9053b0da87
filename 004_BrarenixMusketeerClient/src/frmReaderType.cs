/*
 * Shows the list of reader formats fetched from the server in a one-column grid and lets the user
 * add, edit or delete them. Each row's Tag holds its ReaderFormatInfo, and every later action
 * reads that object from the selected row. Adding and editing both go through the rule dialog in
 * RulesForm, which writes the returned format back into a new or existing row. Formats with IDs 2,
 * 12 and 103 cannot be edited; double-clicking one offers to make it the default instead. When the
 * form closes, the main form reloads its reader formats.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    public partial class frmReaderType : LocalizableForm
    {
        /// <summary>
        /// Holds the formats from the last PopulateReaderType call; it is refilled whenever the
        /// grid is rebuilt.
        /// </summary>
        ReaderFormatInfo[] _readerFormatInfos;
        public System.Windows.Forms.ToolStrip toolBarReaderType;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnDelete;
        public System.Windows.Forms.DataGridView grdReaderType;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        /// <summary>
        /// Stays true until the first population in OnShown ends, so RowEnter ignores the rows
        /// entered while the grid is being filled.
        /// </summary>
        bool _begin = true;

        public frmReaderType()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            // Runs before _begin is cleared, so RowEnter events raised by the initial Rows.Add
            // calls leave the toolbar buttons untouched.
            PopulateReaderType();
            base.OnShown(e);
            _begin = false;
        }

        private void PopulateReaderType()
        {
            try
            {
                _readerFormatInfos = frmServerRequest.ReaderFormat_GetReaderFormats();
                grdReaderType.Rows.Clear();
                foreach (ReaderFormatInfo rftInfo in _readerFormatInfos)
                {
                    grdReaderType.Rows.Add();
                    // The format with ID 103 gets a fixed suffix on its displayed description;
                    // every other format shows tDesc unchanged.
                    grdReaderType.Rows[grdReaderType.Rows.Count - 1].Cells["colDescription"].Value = rftInfo.ID == 103
                                                                                                                ? rftInfo.tDesc + " (AC-825IP/805)" : rftInfo.tDesc;
                    // The Tag is set only after the row exists, so a RowEnter fired by Rows.Add on
                    // a later rebuild sees a null Tag and returns.
                    grdReaderType.Rows[grdReaderType.Rows.Count - 1].Tag = rftInfo;
                }
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc);
            }
        }

        private void RulesForm(ReaderFormatInfo info, int index)
        {
            try
            {
                // The dialog receives the current row count along with the format to edit.
                frmReaderTypeRule frmReaderType_Rule = new frmReaderTypeRule(info, grdReaderType.Rows.Count);
                if (frmReaderType_Rule.ShowDialog(this) != DialogResult.OK) return;
                // A negative index means a new format, so a row is appended; otherwise the
                // existing row at index is overwritten.
                if (index < 0)
                {
                    grdReaderType.Rows.Add();
                    index = grdReaderType.Rows.Count - 1;
                }
                grdReaderType.Focus();
                grdReaderType.Rows[index].Cells["colDescription"].Value = frmReaderType_Rule.ReaderFormat.tDesc;
                grdReaderType.Rows[index].Tag = frmReaderType_Rule.ReaderFormat;
                grdReaderType.Rows[index].Selected = true;

            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Passes an empty ReaderFormatInfo and index -1, so RulesForm treats the result as a
            // new row.
            RulesForm(new ReaderFormatInfo(),-1);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the format from the server by the selected row's ID instead of reusing
                // the Tag object. With no row selected, SelectedRows[0] throws and the exception
                // is only logged.
                ReaderFormatInfo readerFormatInfo = frmServerRequest.ReaderFormat_GetReaderFormatByID(((ReaderFormatInfo)grdReaderType.SelectedRows[0].Tag).ID);
                RulesForm(readerFormatInfo, grdReaderType.SelectedRows[0].Index);
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Captured before PopulateReaderType rebuilds the rows, so the log message below
                // can still use the deleted format's description.
                ReaderFormatInfo readerFormatInfo = (ReaderFormatInfo)grdReaderType.SelectedRows[0].Tag;
                if (((ReaderFormatInfo)grdReaderType.SelectedRows[0].Tag).bUnchangeable) 
                    return;
                // A format still used by any reader is not deleted; the user sees a message and
                // the method returns.
                ReaderInfo[] readersInfo = frmServerRequest.Readers_GetReadersByReaderFormat(((ReaderFormatInfo)grdReaderType.SelectedRows[0].Tag).ID);
                if (readersInfo.Length > 0)
                {
                    MessageBox.Show(Strings.strCant_delete_this + " " + this.Text + ". \n" + Strings.strThe_reader_Type_assigned_to_Configuration);
                    return;
                }

                
                if (MessageBox.Show(Strings.strRemoveQuestion, Program.CompanySolution.tSoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    frmServerRequest.ReaderFormat_DeleteReaderFormat(((ReaderFormatInfo)grdReaderType.SelectedRows[0].Tag).ID); 
                    PopulateReaderType();
                    MessageInfo mInfo = new MessageInfo(Strings.strDelete,
                            Strings.GetEngByName("strDelete"),
                            readerFormatInfo.tDesc, readerFormatInfo.tDesc, "", "", 0,
                            Program.curOperator.tDesc, Program.curOperator.ID, Program._computerName);
                    frmServerRequest.Message_InsertMessage(mInfo);

                }
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc);
            }
        }

        private void grdReaderType_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_begin || grdReaderType.Rows[e.RowIndex].Tag == null) return;
            // Delete is enabled only for formats that are not bUnchangeable. Edit is enabled first
            // and then disabled for IDs 2, 12 and 103.
            btnDelete.Enabled = !((ReaderFormatInfo)grdReaderType.Rows[e.RowIndex].Tag).bUnchangeable;
            btnEdit.Enabled = true;
            switch (((ReaderFormatInfo)grdReaderType.Rows[e.RowIndex].Tag).ID)
            {
                case 2:
                case 12:
                case 103:
                    btnEdit.Enabled = false;
                    break;
                default:
                    break;
            }

        }

        private void grdReaderType_DoubleClick(object sender, EventArgs e)
        {
             try
            {
                ReaderFormatInfo readerFormatInfo = (ReaderFormatInfo)grdReaderType.SelectedRows[0].Tag;
                switch (readerFormatInfo.ID)
                {
                    case 2:
                    case 12:
                    case 103:
                        btnEdit.Enabled = false;
                        if (MessageBox.Show(Strings.strDo_you_want_to_set_the_format_as_default, Program.CompanySolution.tSoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Changes the row's Tag object in place and sends it to the server.
                            // The grid is not reloaded afterwards.
                            readerFormatInfo.bDefault = true;
                            frmServerRequest.ReaderFormat_UpdateReaderFormat(readerFormatInfo);
                            
                        }
                        break;
                    default:
                        // Every other ID opens the same edit path as btnEdit, reloading the format
                        // from the server first.
                        ReaderFormatInfo readerFormatInfo2 = frmServerRequest.ReaderFormat_GetReaderFormatByID(((ReaderFormatInfo)grdReaderType.SelectedRows[0].Tag).ID);
                        RulesForm(readerFormatInfo2, grdReaderType.SelectedRows[0].Index);
                        break;
                }
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Called after base.OnFormClosed so the main form reloads reader formats that were
            // added, edited or deleted here.
            Program.frmMainObj.ReaderFormatGet();
        }

    }
}
