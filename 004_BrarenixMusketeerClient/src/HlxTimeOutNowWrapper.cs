/*
 * Tells the open upload/download form that a panel did not answer in time. Handler matches the
 * first frmUploadDownload form against the event's PanelId. It then calls ResponseReceived with
 * the timed-out command, false and no event args. The usual Instance, constructor and Dispose
 * pattern manages the subscription.
 */
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using System;

namespace Brarenix.Musketeer.Client
{
    public class HlxTimeOutNowWrapper : EventWrapper
    {
        private static HlxTimeOutNowWrapper inst;
        public static HlxTimeOutNowWrapper Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new HlxTimeOutNowWrapper();
                }
                return inst;
            }
        }
        private HlxTimeOutNowWrapper()
            : base()
        {
            MessageHandler.Instance.HlxTimeOutNow += new EventHandler<HlxTimeoutEventArgs>(Handler);
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxTimeOutNow -= new EventHandler<HlxTimeoutEventArgs>(Handler);
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            HlxTimeoutEventArgs _e = (HlxTimeoutEventArgs)e;
            // Matching uses PanelId because the timeout args carry it directly, not an entity.
            // Active is not consulted.
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == _e.PanelId)
            {
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(_e.Command, false, null, true);
            }
        }
    }
}
