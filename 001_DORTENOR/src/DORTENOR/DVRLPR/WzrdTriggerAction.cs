/*
 * Wizard page that shows the trigger's action rules in a read-only grid and lets the user add,
 * edit and delete them. OnSetActive takes the rule list from the owning WzrdTrigger's
 * configuration by reference and fills one row per rule, with each row's Tag holding its rule. Add
 * and delete change that same list, so the configuration sees the change at once. Leaving the page
 * sorts the list by Id.
 */
namespace DORTENOR.DVRLPR {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using RALBETO.Windows.Forms;
    using DORTENOR.DVRLPR.Properties;

    public partial class WzrdTriggerAction : WizardPage {
        public WzrdTriggerAction() {
            InitializeComponent();
            
        }

        protected internal override bool OnKillActive(bool next) {
            if (!base.OnKillActive(next)) {
                return false;
            }
            
            // Puts the rules in ascending Id order, the same order the grid shows.
            _rules.Sort(new TriggerActionRuleComparer());
            return true;
        }

        List<TriggerActionRule> _rules;

        private class TriggerActionRuleComparer : IComparer<TriggerActionRule>
        {
            public int Compare(TriggerActionRule x, TriggerActionRule y)
            {
                return x.Id.CompareTo(y.Id);
            }
        }

        protected internal override bool OnSetActive() {
            if (!base.OnSetActive()) {
                return false;
            }
            _rules = ((WzrdTrigger)Wizard).Conf.TriggerActionRules;
            // Clearing first keeps a return to this page from duplicating rows.
            dataGridView1.Rows.Clear();
            foreach (TriggerActionRule rule in this._rules) {
                this.AddRow(rule);
            }

            return true;
        }

        private void buttonAddRule_Click(object sender, EventArgs e)
        {
            // The new rule gets the largest existing Id plus one: Ids 1, 4 and 2 give 5, and an
            // empty list gives 1.
            int id = 0;
            foreach (var rule in _rules) {
                if (rule.Id > id) {
                    id = rule.Id;
                }
            }

            TriggerActionRuleForm frm = new TriggerActionRuleForm(new TriggerActionRule() { Id = id + 1 }, _rules);
            // The rule reaches the grid and the list only when the dialog ends with OK; a
            // cancelled rule is dropped.
            if (frm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) {
                return;
            }
            this.AddRow(frm.Rule);
            _rules.Add(frm.Rule);
        }

        private void buttonEditRule_Click(object sender, EventArgs e)
        {
            // Edit acts only when exactly one row is selected, and that row's Tag supplies the
            // rule.
            if (this.dataGridView1.SelectedRows.Count != 1) {
                return;
            }
            DataGridViewRow row = this.dataGridView1.SelectedRows[0];
            TriggerActionRuleForm frm = new TriggerActionRuleForm(((TriggerActionRule)row.Tag), _rules);
            if (frm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) {
                return;
            }
            this.AssignRowRule(row, frm.Rule);
        }

        private void buttonDeleteRule_Click(object sender, EventArgs e)
        {
            // Delete likewise needs exactly one selected row and then asks for confirmation.
            if (this.dataGridView1.SelectedRows.Count != 1) {
                return;
            }
            if (MessageBox.Show(this, Resources.TriggerRuleRemoveConfirm,
                Resources.MsgCaptionConfirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.OK) {
                return;
            }
            DataGridViewRow row = this.dataGridView1.SelectedRows[0];
            dataGridView1.Rows.Remove(row);
            // The row's Tag tells which rule to remove from the shared list.
            _rules.Remove(((TriggerActionRule)row.Tag));
        }

        private void AddRow(TriggerActionRule rule)
        {
            dataGridView1.Rows.Add();
            this.AssignRowRule(dataGridView1.Rows[dataGridView1.Rows.Count - 1], rule);
        }

        private void AssignRowRule(DataGridViewRow row, TriggerActionRule rule)
        {
            // Builds the action column text from the actions that are set: a color value, a
            // non-empty sound, a non-empty program; a rule with a color and a program shows
            // "Color, StartProgram".
            StringBuilder sb = new StringBuilder();
            if (rule.ArgbColor.HasValue) {
                sb.Append("Color");
            }
            if (!string.IsNullOrEmpty(rule.Sound)) {
                if (sb.Length > 0) {
                    sb.Append(", ");
                }
                sb.Append("Sound");
            }
            if (!string.IsNullOrEmpty(rule.StartProgram)) {
                if (sb.Length > 0) {
                    sb.Append(", ");
                }
                sb.Append("StartProgram");
            }
            row.SetValues(rule.Id, rule.Name, rule.PlateTag, sb);
            row.Tag = rule;
            // Re-sorting by the Id column after each row update keeps the grid in Id order, even
            // after an add appends a row at the end.
            this.dataGridView1.Sort(this.dataGridView1.Columns[0], ListSortDirection.Ascending);
        }

        #region Check DataError
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            Log.Warning(this, string.Format("DataError: Row={0}, column={1}, context={2}, exception={3}",
                e.RowIndex, e.ColumnIndex, e.Context, e.Exception));
            // Grid data errors are logged and then suppressed so the grid does not throw.
            e.ThrowException = false;
        }
        #endregion

    }
}
