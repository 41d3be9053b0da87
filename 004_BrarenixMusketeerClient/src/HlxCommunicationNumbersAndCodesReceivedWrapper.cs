/*
 * Hands HLX communication numbers and codes replies to the upload/download form when that form is
 * open on the device the reply names. The instance is created lazily through Instance, which also
 * subscribes Handler; Dispose runs the base cleanup and then removes the subscription.
 */
using System;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxCommunicationNumbersAndCodesReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxCommunicationNumbersAndCodesReceivedWrapper inst;
        public static HlxCommunicationNumbersAndCodesReceivedWrapper Instance { get { return inst ?? (inst = new HlxCommunicationNumbersAndCodesReceivedWrapper()); } }
        #endregion

        private HlxCommunicationNumbersAndCodesReceivedWrapper()
        {
            MessageHandler.Instance.HlxCommunicationNumbersAndCodesReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxCommunicationNumbersAndCodesReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            var hlxDeviceEventArgs = (HLXDeviceEventArgs)e;
            // The entity ID comparison keeps a reply for one device from reaching a form opened
            // for another; when the form is not open, the reply goes no further.
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && (frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == hlxDeviceEventArgs.Entity.ID))
            {
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(hlxDeviceEventArgs.Command, true, hlxDeviceEventArgs, false);
            }
        }
    }
}
