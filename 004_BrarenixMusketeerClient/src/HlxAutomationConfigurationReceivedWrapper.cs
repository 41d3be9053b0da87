/*
 * Forwards automation-configuration replies from an HLX device to the open upload/download form,
 * but only when that form is showing the same entity the reply came from. Creating the singleton
 * subscribes Handler to the MessageHandler event, and Dispose unsubscribes it after the base
 * cleanup.
 */
using System;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxAutomationConfigurationReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxAutomationConfigurationReceivedWrapper inst;
        public static HlxAutomationConfigurationReceivedWrapper Instance { get { return inst ?? (inst = new HlxAutomationConfigurationReceivedWrapper()); } }
        #endregion

        private HlxAutomationConfigurationReceivedWrapper()
        {
            MessageHandler.Instance.HlxAutomationConfigurationReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxAutomationConfigurationReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            var hlxDeviceEventArgs = (HLXDeviceEventArgs)e;
            // The && short-circuits, so the childForms indexer is read only once the key is known
            // to exist; the first form under that key is the one compared and notified.
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && (frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == hlxDeviceEventArgs.Entity.ID)) 
            {
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(hlxDeviceEventArgs.Command, true, hlxDeviceEventArgs, false);
            }
        }
    }
}
