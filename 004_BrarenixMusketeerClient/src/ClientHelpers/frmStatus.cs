namespace Brarenix.Musketeer.Client.ClientHelpers
{
    using System.Drawing;
    using System.Windows.Forms;
    using Brarenix.Musketeer.Shared.SharedResources.Resources;

    /// <summary>
    /// The small "please wait" window shown while a long request runs; its owner closes it when
    /// the request ends.
    /// </summary>
    public class frmStatus : Form
    {
        public frmStatus()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(260, 90);
            Text = Strings.strPleaseWait;
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Fill, MarqueeAnimationSpeed = 30 });
        }
    }
}
