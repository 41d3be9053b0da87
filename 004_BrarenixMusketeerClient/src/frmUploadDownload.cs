using System;
using System.Drawing;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The window of one HLX panel's upload or download: each reply the panel sends to a command
    /// (handed on by the HLX wrappers while the window is open) is listed with whether it
    /// succeeded; the window closes itself a while after the last reply unless a reply keeps its
    /// timer going.
    /// </summary>
    public class frmUploadDownload : frmBase
    {
        /// <summary>
        /// How long the window waits for the panel's next reply.
        /// </summary>
        public static readonly TimeSpan REPLY_TIMEOUT = TimeSpan.FromSeconds(30);

        private readonly ListBox lstReplies = new ListBox();
        private readonly Timer tmrReply = new Timer();

        public frmUploadDownload(BaseEntityInfo hlxPanel)
        {
            baseEntityInfo = hlxPanel;
            Text = hlxPanel != null ? hlxPanel.tDesc : String.Empty;
            ClientSize = new Size(360, 240);
            lstReplies.Dock = DockStyle.Fill;
            lstReplies.Name = "lstReplies";
            Controls.Add(lstReplies);
            tmrReply.Interval = (int)REPLY_TIMEOUT.TotalMilliseconds;
            tmrReply.Tick += delegate { tmrReply.Stop(); Close(); };
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            tmrReply.Start();
        }

        /// <summary>
        /// Lists the panel's reply to command; with resetTimer the window waits for the next
        /// reply from now on.
        /// </summary>
        public void ResponseReceived(eHlxCommands command, bool success, EventArgs args, bool resetTimer)
        {
            this.SafeInvoke(() =>
            {
                lstReplies.Items.Add(command + ": " + (success ? Strings.strOK : Strings.strFailed));
                lstReplies.TopIndex = lstReplies.Items.Count - 1;
                if (resetTimer)
                {
                    tmrReply.Stop();
                    tmrReply.Start();
                }
            });
        }

        public void ResponseReceived(eHlxCommands command, bool success, EventArgs args)
        {
            ResponseReceived(command, success, args, true);
        }

        /// <summary>
        /// The panel answered as another HLX type than the one configured: the transfer stops, the
        /// window says so and closes.
        /// </summary>
        public void InvalidTypeRecognized()
        {
            this.SafeInvoke(() =>
            {
                tmrReply.Stop();
                lstReplies.Items.Add(Strings.strInvalidTypeRecognized);
                MessageBox.Show(this, Strings.strInvalidTypeRecognized, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                tmrReply.Dispose();
            base.Dispose(disposing);
        }
    }
}
