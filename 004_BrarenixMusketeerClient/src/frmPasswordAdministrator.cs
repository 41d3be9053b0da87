/*
 * Prompts for a password and checks it on the server against operator ID 1. The dialog closes with
 * OK only when that check returns a result; otherwise it shows a warning and stays open for
 * another try.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Asks for the administrator's (the Master operator, ID 1) password; closes with OK only when
    /// the server accepts it.
    /// </summary>
    public class frmPasswordAdministrator : LocalizableForm
    {
        private const int ADMINISTRATOR_ID = 1;
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true, Width = 200 };

        public frmPasswordAdministrator()
        {
            Text = Strings.strPassword;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            var btnOk = new Button { Text = Strings.strOK };
            // Only Cancel carries a DialogResult, so OK can close the dialog only through
            // CheckPassword setting one.
            var btnCancel = new Button { Text = Strings.strCancel, DialogResult = DialogResult.Cancel };
            btnOk.Click += delegate { CheckPassword(); };
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            flow.Controls.AddRange(new Control[] { txtPassword, btnOk, btnCancel });
            Controls.Add(flow);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        private void CheckPassword()
        {
            try
            {
                // A non-null answer counts as accepted. An exception from the request is logged
                // and ends in the same warning as a wrong password.
                if (frmServerRequest.Operators_CheckPassword(txtPassword.Text, ADMINISTRATOR_ID) != null)
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            MessageBox.Show(this, Strings.strInvalidPasswordTryAgain, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Selecting the text lets the next typing replace the rejected password.
            txtPassword.SelectAll();
        }
    }
}
