using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// A server call that a frmServerRequest runs; it returns the call's result boxed, or null.
    /// </summary>
    public delegate Object DelegateRequest();

    public sealed partial class frmServerRequest
    {
        /// <summary>
        /// Ticks of the timer before the waiting form becomes visible, so that a quick answer
        /// does not flash it.
        /// </summary>
        private const Int32 SHOW_AFTER_TICKS = 5;

        private System.Windows.Forms.Timer tmrWait;
        private Thread requestThread;
        private Exception requestException;
        private volatile bool bRequestDone;
        private Int32 iTicks;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblWait = new Label();
            this.picWait = new PictureBox();
            this.tmrWait = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.picWait.Location = new Point(12, 12);
            this.picWait.Size = new Size(32, 32);
            this.picWait.Name = "picWait";
            this.lblWait.AutoSize = false;
            this.lblWait.Location = new Point(52, 12);
            this.lblWait.Size = new Size(200, 32);
            this.lblWait.TextAlign = ContentAlignment.MiddleLeft;
            this.lblWait.Name = "lblWait";
            this.lblWait.Text = Strings.strPleaseWait;
            this.tmrWait.Interval = TIMER_PERIOD;
            this.tmrWait.Tick += new EventHandler(this.tmrWait_Tick);
            this.ClientSize = new Size(264, 56);
            this.Controls.Add(this.picWait);
            this.Controls.Add(this.lblWait);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Opacity = 0;
            this.Name = "frmServerRequest";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs the request of frm and returns once it has ended; its result is then in objResult.
        /// On the thread of a shown window the request runs on a worker thread while frm waits
        /// modally over that window, so the window keeps painting; elsewhere (an event's thread,
        /// before any window) it runs on the calling thread. An exception that the request threw
        /// is thrown again here, to the wrapper's caller.
        /// </summary>
        private static void ShowOwnedDialog(frmServerRequest frm)
        {
            Form owner = FindOwner();
            if (owner == null)
            {
                frm.bLocal = true;
                frm.RunRequest();
            }
            else
            {
                frm.tmrWait.Start();
                frm.requestThread = new Thread(frm.RunRequest);
                frm.requestThread.IsBackground = true;
                frm.requestThread.Start();
                frm.ShowDialog(owner);
                frm.requestThread.Join();
            }
            if (frm.requestException != null)
            {
                ExceptionDispatchInfo.Capture(frm.requestException).Throw();
            }
        }

        /// <summary>
        /// The shown window of the calling thread that the waiting form belongs to: the active
        /// one, else the last opened; null when the thread has none.
        /// </summary>
        private static Form FindOwner()
        {
            Form active = Form.ActiveForm;
            if (active != null && !active.InvokeRequired && active.Visible && !(active is frmServerRequest))
                return active;
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Form f = Application.OpenForms[i];
                // A window shown inside another (a grid in the main window) owns no dialog; the
                // window holding it is among the open ones.
                if (!f.InvokeRequired && f.Visible && !f.IsDisposed && f.TopLevel && !(f is frmServerRequest))
                    return f;
            }
            return null;
        }

        private void RunRequest()
        {
            try
            {
                objResult = dlgRequest();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                requestException = ex;
            }
            finally
            {
                bRequestDone = true;
            }
        }

        /// <summary>
        /// Closes the form once the request has ended, and shows it when the request takes
        /// longer than a few ticks.
        /// </summary>
        private void tmrWait_Tick(object sender, EventArgs e)
        {
            if (bRequestDone)
            {
                tmrWait.Stop();
                bTimerClosed = true;
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            iTicks++;
            if (iTicks == SHOW_AFTER_TICKS)
                Opacity = 1;
        }

        /// <summary>
        /// The operator cannot close the form while its request runs.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!bTimerClosed && !bRequestDone && e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
