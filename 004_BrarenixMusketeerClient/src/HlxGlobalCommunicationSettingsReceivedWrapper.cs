/*
 * Delivers HLX global communication settings replies to the upload/download form when it is open
 * on the device that sent them, flagged as successful with false as the last argument. The
 * constructor, reached through the lazy Instance property, subscribes Handler to MessageHandler;
 * Dispose unsubscribes it after the base cleanup.
 */
using System;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxGlobalCommunicationSettingsReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxGlobalCommunicationSettingsReceivedWrapper inst;
        public static HlxGlobalCommunicationSettingsReceivedWrapper Instance { get { return inst ?? (inst = new HlxGlobalCommunicationSettingsReceivedWrapper()); } }
        #endregion

        private HlxGlobalCommunicationSettingsReceivedWrapper()
        {
            MessageHandler.Instance.HlxGlobalCommunicationSettingsReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxGlobalCommunicationSettingsReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            var hlxDeviceEventArgs = (HLXDeviceEventArgs)e;
            // Checking ContainsKey first keeps the indexer from throwing when the form is not
            // open.
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && (frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == hlxDeviceEventArgs.Entity.ID))
            {
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(hlxDeviceEventArgs.Command, true, hlxDeviceEventArgs, false);
            }
        }
    }
}
