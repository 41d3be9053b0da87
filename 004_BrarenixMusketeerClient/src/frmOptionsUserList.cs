/*
 * Shows a list user field's entries as lines of a text box. On OK it rebuilds the entry array from
 * the edited lines, reusing each existing entry whose description matches a line.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Edits the values of a list user field, one a line; an unchanged value keeps its entry.
    /// UserFieldListInfos holds the list after OK.
    /// </summary>
    public class frmOptionsUserList : LocalizableForm
    {
        private readonly UserFieldInfo field;
        private readonly TextBox txtValues = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, AcceptsReturn = true };

        public UserFieldListInfo[] UserFieldListInfos { get; private set; }

        public frmOptionsUserList(object userField)
        {
            field = userField as UserFieldInfo;
            // A null or non-UserFieldInfo argument, or a field without a list, starts from an
            // empty array, and any new entries then get FieldId 0.
            UserFieldListInfos = field == null || field.FieldList == null ? new UserFieldListInfo[0] : field.FieldList;
            txtValues.Lines = UserFieldListInfos.Select(i => i.tDesc).ToArray();
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(300, 300);
            var btnOk = new Button { Text = Strings.strOK, Dock = DockStyle.Bottom };
            btnOk.Click += delegate
            {
                // Lines are trimmed, blank lines dropped and exact duplicates merged. The lookup
                // still sees the old array because ToArray runs before the assignment. For
                // example, old A and B with lines "B", " A " and "C" give the old B, the old A and
                // a new C, in that order.
                UserFieldListInfos = txtValues.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).Distinct()
                    .Select(l => UserFieldListInfos.FirstOrDefault(i => i.tDesc == l) ?? new UserFieldListInfo { tDesc = l, FieldId = field == null ? 0 : field.ID })
                    .ToArray();
                DialogResult = DialogResult.OK;
            };
            // The fill box is added before the bottom-docked button, so the button's strip is laid
            // out first and the box fills the rest.
            Controls.Add(txtValues);
            Controls.Add(btnOk);
        }
    }
}
