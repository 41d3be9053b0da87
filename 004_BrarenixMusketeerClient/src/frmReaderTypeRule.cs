/*
 * Edits one reader format in a dialog: its bit count, description, default flag and six rule rows,
 * each a string of field letters, 0 and 1. The constructor and InitializeForm fill the controls
 * from the passed format, then OnShown reloads a saved format and its rules from the server, while
 * _beg keeps grdRules_CellValueChanged idle until loading ends. Each cell edit is normalized and
 * checked at once, and any grid or bit-count edit sets _diff. On OK, ValiData checks the whole
 * grid, then btnOK_Click inserts or updates the format, replaces its rules when _diff is set,
 * turns each rule into bit-mask records through SaveRuleInfo, and logs the change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// A modal dialog whose result is DialogResult.OK only after a successful save.
    /// </summary>
    public class frmReaderTypeRule : LocalizableForm
    {

        #region Constructors and Destructors

        /// <summary>
        /// InitializeComponent must run first because InitializeForm writes into the controls it
        /// creates; count is kept only to number the description of a new format in OnShown.
        /// </summary>
        public frmReaderTypeRule(ReaderFormatInfo readerFormatInfo, int count)
        {
            InitializeComponent();
            ReaderFormat = readerFormatInfo;
            _count = count;
            InitializeForm();
        }
        #endregion

        #region Properties

        public ReaderFormatInfo ReaderFormat { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Loading happens here rather than in the constructor, so a server failure can show a
        /// message and close the already visible form.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                // ID 0 marks a new format; with _count 16 its description becomes the
                // custom-format text followed by " 2".
                if (ReaderFormat.ID == 0)
                {
                    txtDescription.Text = Strings.strCustomFormat + @" " + (_count - 14);
                }
                else
                {
                    ReaderFormat = frmServerRequest.ReaderFormat_GetReaderFormatByID(ReaderFormat.ID);
                    _readerFormatRuleInfos = frmServerRequest.ReaderFormatRule_GetReaderFormatRuleByReaderFormatId(ReaderFormat.ID);
                    // Rules fill the rows in the order the server returns them, one per row,
                    // starting at row 0.
                    for (var i = 0; i < _readerFormatRuleInfos.Length; i++)
                    {
                        grdRules.Rows[i].Cells["colRule"].Value = (_readerFormatRuleInfos[i]).tDesc;
                        // The Tag keeps the loaded rule so grdRules_CellValueChanged can put back
                        // its tDesc when an edit is rejected.
                        grdRules.Rows[i].Tag = _readerFormatRuleInfos[i];
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                MessageBox.Show(Strings.strCustomFormat + @" " + Strings.strFailed + @" - " + ex.Message);
                // The early return leaves _beg true, so the closing form ignores cell changes.
                Close();
                return;
            }
            // Both flags are cleared last: setting cell values above and setting numNumberOfBits
            // in InitializeForm raise change events that must not count as user edits.
            _beg = false;
            _diff = false;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// For a format marked unchangeable, text boxes, labels, the bit count, the grid and combo
        /// boxes are disabled, while the default check box and the buttons stay usable, matching
        /// the default-only save in btnOK_Click.
        /// </summary>
        private void InitializeForm()
        {
            if (ReaderFormat.bUnchangeable)
            {
                Text = Strings.strReaderSettings;
            }
            // _lstStr becomes the list of characters a user may type into a rule cell.
            foreach (var str in _strs)
            {
                _lstStr.Add(str);
            }
            grdRules.Rows.Clear();
            // Exactly six blank rows are made, each tagged with an empty rule, so every row has a
            // Tag to fall back to when an edit is rejected.
            for (var i = 0; i < 6; i++)
            {
                grdRules.Rows.Add();
                grdRules.Rows[i].Tag = new ReaderFormatRuleInfo();
            }
            MainHelper.SetGridSize(ref grdRules);
            // A new format has no bit count yet and keeps the box's own value.
            if (ReaderFormat.wNumberOfBytes > 0) numNumberOfBits.Value = ReaderFormat.wNumberOfBytes;
            txtDescription.Text = ReaderFormat.tDesc;
            chkDefault.Checked = ReaderFormat.bDefault;
            foreach (var ctl in Controls.Cast<Control>().Where(ctl => (ctl is TextBox || ctl is Label || ctl is NumericUpDown || ctl is DataGridView) || ctl is ComboBox))
            {
                ctl.Enabled = !ReaderFormat.bUnchangeable;
            }
        }

        /// <summary>
        /// Copies the controls into ReaderFormat and returns true only when the bit count differs
        /// from the stored one, which is why the comparison is made before the assignment. The byte
        /// cast holds because numNumberOfBits runs from 1 to 64.
        /// </summary>
        private bool ReaderFormatInfoSet()
        {
            var changeFormatParams = !(ReaderFormat.wNumberOfBytes == (byte) numNumberOfBits.Value);

            ReaderFormat.wNumberOfBytes = (byte) numNumberOfBits.Value;
            ReaderFormat.tDesc = txtDescription.Text;
            ReaderFormat.bDefault = chkDefault.Checked;

            return changeFormatParams;
        }

        /// <summary>
        /// Checks the whole grid before saving: each non-empty rule needs a field letter, a data
        /// rule must exist, a facility rule may hold at most 16 facility letters (17 gives 131071,
        /// above 65535), and the two rules may not both set any position.
        /// </summary>
        private bool ValiData()
        {
            try
            {
                var fac = "";
                var data = "";
                for (var i = 0; i < grdRules.Rows.Count; i++)
                {
                    if (grdRules.Rows[i].Cells["colRule"].Value != null && !string.IsNullOrEmpty(grdRules.Rows[i].Cells["colRule"].Value.ToString()))
                    {
                        if (grdRules.Rows[i].Cells["colRule"].Value.ToString().IndexOfAny(Rule.FACILITY_CHARS) >= 0)
                        {
                            var rfri = new ReaderFormatRuleInfo()
                                           {
                                               tDesc = grdRules.Rows[i].Cells["colRule"].Value.ToString()
                                           };
                            if (DefineMaxID(rfri, Rule.FACILITY_CHARS[0]) > 65535)
                            {
                                MessageBox.Show(Strings.strWrongConfiguration + @": " + grdRules.Rows[i].Cells["colRule"].Value);
                                return false;
                            }
                            fac = grdRules.Rows[i].Cells["colRule"].Value.ToString();
                        }
                        if (grdRules.Rows[i].Cells["colRule"].Value.ToString().IndexOfAny(Rule.DATA_CHARS) >= 0)
                        {
                            data = grdRules.Rows[i].Cells["colRule"].Value.ToString();
                        }
                        // A rule made only of 0 and 1 has no field letter from _strPrior and is
                        // rejected.
                        if (grdRules.Rows[i].Cells["colRule"].Value.ToString().IndexOfAny(_strPrior) < 0)
                        {
                            MessageBox.Show(Strings.strWrongConfiguration + @": " + grdRules.Rows[i].Cells["colRule"].Value);
                            return false;
                        }
                    }
                }
                if (string.IsNullOrEmpty(data))
                {
                    MessageBox.Show(Strings.strWrongConfiguration);
                    return false;
                }
                if (!string.IsNullOrEmpty(fac))
                {
                    // Both rules are left-padded to 64 so they line up on their right end;
                    // "FFFF0000" with "0000DDDD" passes, while "FF00" with "0DD0" clashes at the
                    // second position. A '1' counts as set, like a letter.
                    var facch = fac.PadLeft(RULE_MAX_LEN, '0').ToCharArray();
                    var datach = data.PadLeft(RULE_MAX_LEN, '0').ToCharArray();
                    for (var i = 0; i < RULE_MAX_LEN; i++)
                    {
                        if (facch[i] != '0' && datach[i] != '0')
                        {
                            MessageBox.Show(Strings.strWrongConfiguration + @": " + "\n" + fac + "\n" + data);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.strWrongConfiguration + @" - " + ex.Message);
                RILCommonDebug.ErrorLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Builds the bit-mask records for one saved rule and sends them to the server. Errors are
        /// shown and rethrown, so the save stops.
        /// </summary>
        private static void SaveRuleInfo(ReaderFormatRuleInfo rfr, char ch)
        {
            // For 'S' and 'X' two records are built: the first keeps only the '1' positions under
            // type ch, the second marks the ch positions under type 'W'. For "1SS0" these masks
            // come from "1000" and "0110". rfr.tDesc is left holding the second string.
            try
            {
                ReaderRuleDataInfo[] rrdi;
                switch (ch)
                {
                    case 'E':
                    case 'O':
                        rrdi = new ReaderRuleDataInfo[1];
                        rrdi[0] = DefineReaderRuleData(rfr, ch);
                        break;
                    case 'S':
                    case 'X':
                        rrdi = new ReaderRuleDataInfo[2];
                        {
                            var before = rfr.tDesc.Replace(ch.ToString(CultureInfo.InvariantCulture), "0");
                            var after = rfr.tDesc.Replace("1", "0").Replace(ch.ToString(CultureInfo.InvariantCulture), "1");
                            rfr.tDesc = before;
                            rrdi[0] = DefineReaderRuleData(rfr, ch);
                            rfr.tDesc = after;
                            rrdi[1] = DefineReaderRuleData(rfr, 'W');
                        }
                        break;
                    default:
                        rrdi = new[] {DefineReaderRuleData(rfr, ch)};
                        break;
                }
                frmServerRequest.ReaderRuleData_InsertReaderRuleData(rrdi);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.strCustomFormat + @" " + Strings.strFailed + @" - " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Packs the rule, left-padded to 64 characters, into eight bytes, most significant bit
        /// first, with byte 0 holding the leftmost eight characters. A bit is 1 where the character
        /// is chr or '1'; for "1DD" with 'D', the last byte is 00000111, that is 7. On failure it
        /// shows a message and returns null.
        /// </summary>
        private static ReaderRuleDataInfo DefineReaderRuleData(ReaderFormatRuleInfo rfr, char chr)
        {
            try
            {
                var data = new ReaderRuleDataInfo()
                    {
                        iFormatRuleId = rfr.ID,
                        eRuleType = (eRuleTypeRederFormat) chr
                    };
                var desc = rfr.tDesc.PadLeft(RULE_MAX_LEN, '0');
                var dch = desc.ToCharArray();
                for (var i = 0; i < dch.Length; i++)
                {
                    // Eight left shifts push any earlier content out of the byte, so each byte
                    // ends up holding exactly its eight characters.
                    data.wByte[i >> 3] <<= 1;
                    data.wByte[i >> 3] += (byte) (dch[i] == chr || dch[i] == '1' ? 1 : 0);
                }
                return data;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.strCustomFormat + @" " + Strings.strFailed + @" - " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns the largest value that fits in as many bits as chr appears in the rule: 26
        /// letters give 67108863, none give 0.
        /// </summary>
        private static ulong DefineMaxID(ReaderFormatRuleInfo rfr, char chr)
        {
            var count = rfr.tDesc.Count(t => t == chr);
            // For 64 letters, 1L << 64 cannot be used, so 0 - 1 gives -1, which the cast turns
            // into ulong.MaxValue.
            return (ulong) ((count == 64 ? 0 : 1L << count) - 1);
        }

        #endregion

        #region Events

        /// <summary>
        /// Normalizes an edited rule and puts back the row's saved tDesc or clears the cell when a
        /// check fails. Each write to the cell raises this handler again, which runs the same
        /// checks on the new value.
        /// </summary>
        private void grdRules_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (_beg || grdRules.Rows[e.RowIndex].Cells["colRule"].Value == null ||
                    string.IsNullOrEmpty(grdRules.Rows[e.RowIndex].Cells["colRule"].Value.ToString())) return;

                // Any user edit means the rules must be deleted and written again on OK.
                _diff = true;

                // Written back only when it changes: Mono raises this handler again for an equal value.
                var rule = grdRules.Rows[e.RowIndex].Cells["colRule"].Value.ToString().Replace(" ", "").Trim().ToUpper();
                if (rule != grdRules.Rows[e.RowIndex].Cells["colRule"].Value.ToString())
                    grdRules.Rows[e.RowIndex].Cells["colRule"].Value = rule;

                var chr = grdRules.Rows[e.RowIndex].Cells["colRule"].Value.ToString().ToCharArray();
                // A character outside _lstStr restores the saved rule, and the checks below then
                // run on that restored text.
                if (chr.Any(t => _lstStr.IndexOf(t.ToString(CultureInfo.InvariantCulture)) < 0))
                {
                    grdRules.Rows[e.RowIndex].Cells["colRule"].Value =
                        ((ReaderFormatRuleInfo) grdRules.Rows[e.RowIndex].Tag).tDesc;
                }
                var am = 0;
                // More than one kind of field letter in one rule restores the saved rule; 'W' is
                // in _strPrior but not in _lstStr, so it cannot be typed.
                foreach (var st in _strPrior)
                {
                    if (grdRules.Rows[e.RowIndex].Cells["colRule"].Value.ToString().IndexOf(st) >= 0)
                    {
                        am++;
                    }
                    if (am > 1)
                    {
                        grdRules.Rows[e.RowIndex].Cells["colRule"].Value = ((ReaderFormatRuleInfo) grdRules.Rows[e.RowIndex].Tag).tDesc;
                        return;
                    }
                }
                var ind1 = grdRules.Rows[e.RowIndex].Cells["colRule"].Value.ToString().IndexOfAny(_strPrior);
                var length = grdRules.Rows[e.RowIndex].Cells["colRule"].Value.ToString().LastIndexOfAny(_strPrior);
                if (ind1 >= 0)
                {
                    // The span runs from the first field letter up to, but not including, the last
                    // one; any 0 or 1 in it means the field is not contiguous. "0DD1D" gives "DD1"
                    // and is restored, while "00DDD1" gives "DD" and is kept.
                    var exp = grdRules.Rows[e.RowIndex].Cells["colRule"].Value.ToString().Substring(ind1, length - ind1);
                    if (exp.Contains('0') || exp.Contains('1'))
                    {
                        grdRules.Rows[e.RowIndex].Cells["colRule"].Value =
                            ((ReaderFormatRuleInfo) grdRules.Rows[e.RowIndex].Tag).tDesc;
                        return;
                    }
                }

                // A rule longer than the bit count keeps only its leftmost characters.
                if (grdRules.Rows[e.RowIndex].Cells["colRule"].Value != null && grdRules.Rows[e.RowIndex].Cells["colRule"].Value.ToString().Length > numNumberOfBits.Value)
                {
                    grdRules.Rows[e.RowIndex].Cells["colRule"].Value = grdRules.Rows[e.RowIndex].Cells["colRule"].Value.ToString().Substring(0, (int)numNumberOfBits.Value);
                }

                var facility = 0;
                var data = 0;
                // Across all rows, at most one row may contain F and at most one data letter may
                // appear in total; otherwise the edited cell is cleared.
                for (var i = 0; i < grdRules.Rows.Count; i++)
                {
                    if (grdRules.Rows[i].Cells["colRule"].Value != null)
                    {
                        if (grdRules.Rows[i].Cells["colRule"].Value.ToString().Contains("F"))
                        {
                            facility++;
                        }
                        data += (Rule.DATA_CHARS.Count(s => grdRules.Rows[i].Cells["colRule"].Value.ToString().Contains(s)));
                    }
                }
                if (data > 1 || facility > 1)
                {
                    MessageBox.Show(Strings.strWrongConfiguration);
                    grdRules.Rows[e.RowIndex].Cells["colRule"].Value = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.strWrongConfiguration + ". \n" + ex.Message);
                grdRules.Rows[e.RowIndex].Cells["colRule"].Value = "";
            }
        }

        /// <summary>
        /// Saves the format and, when needed, its rules; the flags steer which server calls run and
        /// which log message the finally block writes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            var ok = false;
            var delete = false;
            var change = false;
            var insert = false;
            var update = false;
            try
            {
                Cursor = Cursors.WaitCursor;
                if (!ValiData())
                {
                    Cursor = Cursors.Default;
                    return;
                }
                var id = ReaderFormat.ID;
                if (id == 0)
                {
                    insert = true;
                    ReaderFormatInfoSet();
                    ReaderFormat.ID = frmServerRequest.ReaderFormat_InsertReaderFormat(ReaderFormat);
                }
                else
                {
                    // An unchangeable format can only change its default flag. If the flag did not
                    // change, the return leaves the dialog open, with no save and no message.
                    if (ReaderFormat.bUnchangeable)
                    {
                        if (ReaderFormat.bDefault != chkDefault.Checked)
                        {
                            ReaderFormat.bDefault = chkDefault.Checked;
                            frmServerRequest.ReaderFormat_UpdateReaderFormat(ReaderFormat);
                            DialogResult = DialogResult.OK;
                            update = true;
                            Close();
                        }
                        return;
                    }
                    // Here change means the bit count differs; it is overwritten below when the
                    // rules are replaced.
                    change = ReaderFormatInfoSet();
                    frmServerRequest.ReaderFormat_UpdateReaderFormat(ReaderFormat);
                    if (_diff)
                    {
                        delete = true;
                        // All rules of the format are removed so the loop below can write the grid
                        // back as new rules.
                        frmServerRequest.ReaderFormatRule_DeleteReaderFormatRule(ReaderFormat.ID);
                        update = true;
                    }
                }
                if (delete || insert)
                {
                    // Replacing rules counts as a change, so the readers get updated; a new format
                    // has no readers to update.
                    change = delete;
                    var rulNum = 1;
                    ReaderFormat.bFasility = false;
                    // Rules are numbered in _strPrior order, not in row order. A row holds only
                    // one field letter, so it is saved once.
                    foreach (var st in _strPrior)
                    {
                        for (var i = 0; i < grdRules.Rows.Count; i++)
                        {
                            if (grdRules.Rows[i].Cells["colRule"].Value == null ||
                                string.IsNullOrEmpty(grdRules.Rows[i].Cells["colRule"].Value.ToString()))
                                continue;
                            if (!grdRules.Rows[i].Cells["colRule"].Value.ToString().Contains(st)) continue;
                            var rfri = new ReaderFormatRuleInfo
                                {
                                    iReaderFormatId = ReaderFormat.ID,
                                    iRuleNumber = rulNum++,
                                    tDesc = grdRules.Rows[i].Cells["colRule"].Value.ToString().Trim()
                                };
                            if (st.ToString(CultureInfo.InvariantCulture).IndexOfAny(Rule.DATA_CHARS) >= 0)
                            {
                                ReaderFormat.iMaxCardID = DefineMaxID(rfri, st);
                            }
                            if (st.ToString(CultureInfo.InvariantCulture).IndexOfAny(Rule.FACILITY_CHARS) >= 0)
                            {
                                ReaderFormat.bFasility = true;
                                ReaderFormat.iMaxFasility = (int)DefineMaxID(rfri, st);
                            }
                            // The rule is inserted first because its new ID goes into every mask
                            // record SaveRuleInfo builds.
                            rfri.ID = frmServerRequest.ReaderFormatRule_InsertReaderFormatRule(rfri);
                            SaveRuleInfo(rfri, st);
                        }
                    }
                    update = true;
                    // A second update stores iMaxCardID, iMaxFasility and bFasility, which are
                    // known only after all rules are read.
                    frmServerRequest.ReaderFormat_UpdateReaderFormat(ReaderFormat);
                }
                if (change)
                {
                    // Each reader using this format is sent back through Readers_UpdateReader
                    // after its layout changes.
                    var readers = frmServerRequest.Readers_GetReadersByReaderFormat(ReaderFormat.ID);
                    foreach (var reader in readers)
                    {
                        frmServerRequest.Readers_UpdateReader(reader);
                    }
                }
                ok = true;
                update = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Strings.strCustomFormat + @" " + Strings.strFailed + @" - " + ex.Message);
            }
            finally
            {
                // The log message is written in finally, so an insert or edit that began is logged
                // even when a later step failed; the dialog closes only when ok was reached.
                MessageInfo msg;
                if (insert)
                {
                    msg = new MessageInfo(Strings.strInsert,
                        Strings.GetEngByName("strInsert"),
                         ReaderFormat.tDesc,
                        ReaderFormat.tDesc,
                        "", "", 0,
                        Program.curOperator.tDesc,
                        Program.curOperator.ID,
                        Program._computerName);
                    frmServerRequest.Message_InsertMessage(msg);
                }
                else if (update)
                {
                    msg = new MessageInfo(Strings.strEdit,
                        Strings.GetEngByName("strEdit"),
                        ReaderFormat.tDesc,
                        ReaderFormat.tDesc,
                        "", "", 0,
                        Program.curOperator.tDesc,
                        Program.curOperator.ID,
                        Program._computerName);
                    frmServerRequest.Message_InsertMessage(msg);
                }
                Cursor = Cursors.Default;
                if (ok)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Changing the bit count makes btnOK_Click write the rules again.
        /// </summary>
        private void numNumberOfBits_ValueChanged(object sender, EventArgs e)
        {
            _diff = true;
        }
        #endregion

        #region DesignerMethods
        /// <summary>
        /// Disposes the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ReSharper disable once InconsistentNaming
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmReaderTypeRule));
            var dataGridViewCellStyle = new DataGridViewCellStyle();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblNumberOfBits = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.numNumberOfBits = new System.Windows.Forms.NumericUpDown();
            this.lblRules = new System.Windows.Forms.Label();
            this.grdRules = new System.Windows.Forms.DataGridView();
            this.colRule = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkDefault = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRules)).BeginInit();
            this.SuspendLayout();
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
            // lblNumberOfBits
            // 
            resources.ApplyResources(this.lblNumberOfBits, "lblNumberOfBits");
            this.lblNumberOfBits.BackColor = System.Drawing.Color.Transparent;
            this.lblNumberOfBits.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNumberOfBits.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumberOfBits.Name = "lblNumberOfBits";
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblDesc.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDesc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDesc.Name = "lblDesc";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescription.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDescription.Name = "txtDescription";
            // 
            // numNumberOfBits
            // 
            resources.ApplyResources(this.numNumberOfBits, "numNumberOfBits");
            this.numNumberOfBits.Maximum = new decimal(new int[] {64, 0, 0, 0});
            this.numNumberOfBits.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numNumberOfBits.Name = "numNumberOfBits";
            this.numNumberOfBits.Value = new decimal(new int[] {26, 0, 0, 0});
            this.numNumberOfBits.ValueChanged += new System.EventHandler(this.numNumberOfBits_ValueChanged);
            // 
            // lblRules
            // 
            resources.ApplyResources(this.lblRules, "lblRules");
            this.lblRules.BackColor = System.Drawing.Color.Transparent;
            this.lblRules.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblRules.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRules.Name = "lblRules";
            // 
            // grdRules
            // 
            this.grdRules.AllowUserToAddRows = false;
            this.grdRules.AllowUserToResizeRows = false;
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.grdRules.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            this.grdRules.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdRules.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdRules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdRules.ColumnHeadersVisible = false;
            this.grdRules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRule});
            resources.ApplyResources(this.grdRules, "grdRules");
            this.grdRules.Name = "grdRules";
            this.grdRules.RowHeadersVisible = false;
            this.grdRules.RowTemplate.Height = 18;
            this.grdRules.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdRules_CellValueChanged);
            // 
            // colRule
            // 
            this.colRule.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colRule, "colRule");
            this.colRule.MaxInputLength = 64;
            this.colRule.Name = "colRule";
            this.colRule.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // chkDefault
            // 
            resources.ApplyResources(this.chkDefault, "chkDefault");
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.UseVisualStyleBackColor = true;
            // 
            // frmReaderTypeRule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkDefault);
            this.Controls.Add(this.grdRules);
            this.Controls.Add(this.lblRules);
            this.Controls.Add(this.lblNumberOfBits);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.numNumberOfBits);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmReaderTypeRule";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRules)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Variables

        /// <summary>
        /// Characters allowed in a rule cell: the field letters that can be typed, plus 0 and 1.
        /// </summary>
        private static readonly string[] _strs = new[]
            {
                "E",
                "O",
                "S",
                "X",
                "D",
                "F",
                "R",
                "B",
                "Z",
                "N",
                "1",
                "0"
            };

        /// <summary>
        /// Field letters in the order rules are saved and numbered; 'W' is used only as the type of
        /// the second mask record for 'S' and 'X'.
        /// </summary>
        private static readonly char[] _strPrior = new[]
            {
                'E',
                'O',
                'S',
                'X',
                'W',
                'D',
                'B',
                'Z',
                'R',
                'F',
                'N'
            };

        /// <summary>
        /// 64 characters fill the eight mask bytes and match the grid's MaxInputLength and the 1 to
        /// 64 range of numNumberOfBits.
        /// </summary>
        private const int RULE_MAX_LEN = 64;
        private readonly int _count;
        private readonly List<string> _lstStr = new List<string>();
        private ReaderFormatRuleInfo[] _readerFormatRuleInfos;
        /// <summary>
        /// Stays true until OnShown has loaded the rules, so grdRules_CellValueChanged ignores the
        /// values written during loading.
        /// </summary>
        private bool _beg = true;
        /// <summary>
        /// Set by any user edit to the grid or bit count; when true, btnOK_Click deletes and
        /// re-inserts all rules.
        /// </summary>
        private bool _diff;
        private IContainer components = null;
        private Button btnCancel;
        private Button btnOK;
        public Label lblNumberOfBits;
        public Label lblDesc;
        public TextBox txtDescription;
        private NumericUpDown numNumberOfBits;
        public Label lblRules;
        /// <summary>
        /// Holds six rule rows; each row's Tag is the rule restored when an edit there is rejected.
        /// </summary>
        public DataGridView grdRules;
        private DataGridViewTextBoxColumn colRule;
        private CheckBox chkDefault;
        #endregion
    }
}
