/*
 * Forwards zone-information replies to the open upload/download form for the same panel. The
 * constructor subscribes Handler to MessageHandler.Instance.HlxZoneInformationReceived. Instance
 * supplies the single object, and Dispose drops the subscription after the base cleanup.
 */
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using System;

namespace Brarenix.Musketeer.Client
{
    public class HlxZoneInformationReceivedWrapper : EventWrapper
    {
        private static HlxZoneInformationReceivedWrapper inst;
        public static HlxZoneInformationReceivedWrapper Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new HlxZoneInformationReceivedWrapper();
                }
                return inst;
            }
        }
        private HlxZoneInformationReceivedWrapper()
            : base()
        {
            MessageHandler.Instance.HlxZoneInformationReceived += new EventHandler<HLXDeviceEventArgs>(Handler);
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxZoneInformationReceived -= new EventHandler<HLXDeviceEventArgs>(Handler);
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            HLXDeviceEventArgs _e = (HLXDeviceEventArgs)e;
            // Only the first frmUploadDownload under that key is compared. On an ID match it gets
            // the command, true and the full event args, whether or not the wrapper is Active.
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == _e.Entity.ID)
            {
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(_e.Command, true, _e, true);
            }
        }
    }
}
