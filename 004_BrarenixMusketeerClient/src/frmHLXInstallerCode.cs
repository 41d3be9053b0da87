using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Edits an HLX panel's installer code (the HLX panel form's Code button). Only OK writes the
    /// code into hlxPanelInfo (the panel handed in).
    /// </summary>
    public sealed class frmHLXInstallerCode : LocalizableForm
    {
        public readonly AbstractHlxPanelInfo hlxPanelInfo;

        private readonly TextBox txtCode;

        public frmHLXInstallerCode(AbstractHlxPanelInfo panel)
        {
            hlxPanelInfo = panel;
            Text = Strings.strInstallerCode;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(260, 90);
            // The code is masked, and a panel without a code opens with an empty box.
            txtCode = new TextBox { Name = "txtCode", Left = 12, Top = 14, Width = 236, UseSystemPasswordChar = true, Text = panel.tInstallerCode ?? string.Empty };
            Button btnOk = new Button { Name = "btnOk", Text = Strings.strOK, Left = 92, Top = 52, Width = 75 };
            // Cancel closes through DialogResult without touching the panel.
            Button btnCancel = new Button { Name = "btnCancel", Text = Strings.strCancel, Left = 173, Top = 52, Width = 75, DialogResult = DialogResult.Cancel };
            btnOk.Click += delegate(object sender, EventArgs e)
            {
                // Writes straight into the panel object passed in, untrimmed; an empty code is
                // accepted.
                hlxPanelInfo.tInstallerCode = txtCode.Text;
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.AddRange(new Control[] { txtCode, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}
