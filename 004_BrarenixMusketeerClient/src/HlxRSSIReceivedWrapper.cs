/*
 * Hands HLX RSSI replies to the upload/download form open on the device that sent them, as a
 * successful response with the last argument true. Creating the singleton through Instance
 * subscribes Handler to MessageHandler; Dispose unsubscribes after the base cleanup.
 */
using System;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxRSSIReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxRSSIReceivedWrapper inst;
        public static HlxRSSIReceivedWrapper Instance { get { return inst ?? (inst = new HlxRSSIReceivedWrapper()); } }
        #endregion

        private HlxRSSIReceivedWrapper()
        {
            MessageHandler.Instance.HlxRSSIReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxRSSIReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            var hlxDeviceEventArgs = (HLXDeviceEventArgs)e;
            // The reply is delivered only to the first form registered under frmUploadDownload,
            // and only if its entity ID matches.
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && (frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == hlxDeviceEventArgs.Entity.ID))
            {
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(hlxDeviceEventArgs.Command, true, hlxDeviceEventArgs, true);
            }
        }
    }
}
