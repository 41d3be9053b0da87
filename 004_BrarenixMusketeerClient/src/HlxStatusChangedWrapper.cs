/*
 * Pushes panel status changes into the panels grid while the wrapper is Active. Handler passes the
 * event to ChangeStatusHLXGrid, which moves onto the UI thread of frmMain.frm if needed. It then
 * updates that form only when it is an frmHLXsGrid. Subscription follows the same Instance,
 * private constructor and Dispose pattern as the other wrappers.
 */
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using System;

namespace Brarenix.Musketeer.Client
{
    public class HlxStatusChangedWrapper : EventWrapper
    {
        private static HlxStatusChangedWrapper inst;
        public static HlxStatusChangedWrapper Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new HlxStatusChangedWrapper();
                }
                return inst;
            }
        }
        private HlxStatusChangedWrapper()
            : base()
        {
            MessageHandler.Instance.HlxStatusChanged += new EventHandler<HLXDeviceEventArgs>(Handler);
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxStatusChanged -= new EventHandler<HLXDeviceEventArgs>(Handler);
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (Active)
            {
                ChangeStatusHLXGrid((HLXDeviceEventArgs)e);
            }
        }

        private static void ChangeStatusHLXGrid(HLXDeviceEventArgs e)
        {
            try
            {
                // Off the UI thread, Invoke re-enters this method on that thread and blocks until
                // it finishes; the else branch then runs there.
                if (frmMain.frm.InvokeRequired)
                {
                    frmMain.frm.Invoke(new HLXDeviceEventArgsDelegate(ChangeStatusHLXGrid), e);
                }
                else
                {
                    frmHLXsGrid frm = frmMain.frm as frmHLXsGrid;
                    if (frm != null)
                    {
                        frm.ChangeHlxStatus(e);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the grid update are logged here instead of reaching the code
                // that raised the event.
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
    }
}
