using System;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The window shown while the client connects to the server. Program.ShowSplash pumps its
    /// messages for as long as the splash signals through the callback it gives: the splash
    /// signals when it loads, is shown and paints, so it is fully drawn before the connection
    /// starts.
    /// </summary>
    public sealed class frmSplash : LocalizableForm
    {
        private readonly Action signal;
        private readonly Label lblProduct = new Label();
        private readonly Label lblVersion = new Label();
        private readonly Label lblStatus = new Label();
        private bool bPainted;

        public frmSplash(Action signal)
        {
            this.signal = signal;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(420, 180);
            Text = Program.CompanySolution.tSoftwareName ?? String.Empty;
            lblProduct.SetBounds(20, 30, 380, 40);
            lblProduct.Font = new Font(FontFamily.GenericSansSerif, 18f, FontStyle.Bold);
            lblProduct.Text = Text;
            lblVersion.SetBounds(20, 80, 380, 24);
            lblVersion.Text = Program.ClientVersion.ToString();
            lblStatus.SetBounds(20, 130, 380, 24);
            lblStatus.Text = Strings.strPleaseWait;
            Controls.Add(lblProduct);
            Controls.Add(lblVersion);
            Controls.Add(lblStatus);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Signal();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Signal();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Once: the first paint is the last thing the splash waits for.
            if (!bPainted)
            {
                bPainted = true;
                Signal();
            }
        }

        private void Signal()
        {
            if (signal != null)
                signal();
        }
    }
}
