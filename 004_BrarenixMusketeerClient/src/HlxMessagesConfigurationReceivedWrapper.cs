/*
 * Forwards HLX messages configuration replies to the upload/download form open on the same device,
 * as a successful response with the last argument true. The lazy singleton attaches Handler to
 * MessageHandler on creation, and Dispose detaches it after the base cleanup.
 */
using System;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxMessagesConfigurationReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxMessagesConfigurationReceivedWrapper inst;
        public static HlxMessagesConfigurationReceivedWrapper Instance { get { return inst ?? (inst = new HlxMessagesConfigurationReceivedWrapper()); } }
        #endregion

        private HlxMessagesConfigurationReceivedWrapper()
        {
            MessageHandler.Instance.HlxMessagesConfigurationReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxMessagesConfigurationReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            var hlxDeviceEventArgs = (HLXDeviceEventArgs)e;
            // When the form is closed or bound to another device, nothing beyond the base handler
            // call happens for this reply.
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && (frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == hlxDeviceEventArgs.Entity.ID))
            {
                //if true, since Debug resets the secured connection, we reset the timer
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(hlxDeviceEventArgs.Command, true, hlxDeviceEventArgs, true);
            }
        }
    }
}
