/*
 * Routes key-option replies from an HLX device into the upload/download form when it is open on
 * that device, passing the command, a success flag of true and the full args. The constructor is
 * what attaches Handler, so the first read of Instance starts listening; Dispose detaches it.
 */
using System;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxAutomationKeyOptionReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxAutomationKeyOptionReceivedWrapper inst;
        public static HlxAutomationKeyOptionReceivedWrapper Instance { get { return inst ?? (inst = new HlxAutomationKeyOptionReceivedWrapper()); } }
        #endregion

        private HlxAutomationKeyOptionReceivedWrapper()
        {
            MessageHandler.Instance.HlxAutomationKeyOptionReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxAutomationKeyOptionReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            // Any args type other than HLXDeviceEventArgs makes this cast throw.
            var hlxDeviceEventArgs = (HLXDeviceEventArgs)e;
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && (frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == hlxDeviceEventArgs.Entity.ID))
            {
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(hlxDeviceEventArgs.Command, true, hlxDeviceEventArgs, false);
            }
        }
    }
}
