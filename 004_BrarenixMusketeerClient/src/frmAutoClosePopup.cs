using System;
using System.Threading;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// A popup that closes itself once the time it was given has passed since it was shown; a
    /// zero time leaves it open until the operator closes it.
    /// </summary>
    public class frmAutoClosePopup : frmPopup
    {
        private readonly TimeSpan tsAutoClose;
        private System.Threading.Timer tmrAutoClose;

        public frmAutoClosePopup()
            : this(TimeSpan.Zero)
        {
        }

        public frmAutoClosePopup(TimeSpan ts)
        {
            tsAutoClose = ts;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (tsAutoClose > TimeSpan.Zero)
                tmrAutoClose = new System.Threading.Timer(AutoClose, null, tsAutoClose, Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Closes the popup on its own thread; called by the timer, or directly to close it now.
        /// </summary>
        public void AutoClose(Object state)
        {
            try
            {
                if (IsDisposed)
                    return;
                this.SafeInvoke(() =>
                {
                    if (!IsDisposed)
                        Close();
                });
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (tmrAutoClose != null)
            {
                tmrAutoClose.Dispose();
                tmrAutoClose = null;
            }
            base.OnFormClosed(e);
        }
    }
}
