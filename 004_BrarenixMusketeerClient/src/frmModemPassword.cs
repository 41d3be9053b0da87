/*
 * A fixed-size modal dialog that shows a password masked and, once closed, gives back whatever is
 * in its box as NewPassword. Both buttons carry a DialogResult, so the caller takes the new value
 * only when the result is OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The password of a modem network (frmNetworkModem): shows the current one, and on OK gives
    /// the one typed as NewPassword.
    /// </summary>
    public class frmModemPassword : Form
    {
        private readonly TextBox txtPassword;

        public frmModemPassword(string password)
        {
            Label lblPassword = new Label { Text = Strings.strPassword, Location = new Point(12, 15), AutoSize = true };
            // A null password shows as an empty box. The asterisk mask only hides the text; it
            // does not change what NewPassword returns.
            txtPassword = new TextBox { Text = password ?? string.Empty, PasswordChar = '*', Location = new Point(100, 12), Width = 160, Name = "txtPassword" };
            Button btnOk = new Button { Text = Strings.strOK, DialogResult = DialogResult.OK, Location = new Point(104, 44), Name = "btnOk" };
            Button btnCancel = new Button { Text = Strings.strCancel, DialogResult = DialogResult.Cancel, Location = new Point(185, 44), Name = "btnCancel" };
            Controls.AddRange(new Control[] { lblPassword, txtPassword, btnOk, btnCancel });
            // Enter presses OK and Escape presses Cancel, and each closes a modal showing with its
            // button's DialogResult.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(272, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Strings.strPassword;
        }

        public string NewPassword
        {
            get { return txtPassword.Text; }
        }
    }
}
