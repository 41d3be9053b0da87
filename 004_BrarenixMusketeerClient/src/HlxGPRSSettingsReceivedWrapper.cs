/*
 * Sends HLX GPRS settings replies to the upload/download form open on the same device, as a
 * successful response with false as the last argument. The lazy singleton attaches Handler when
 * first created, and Dispose removes it after calling the base Dispose.
 */
using System;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxGPRSSettingsReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxGPRSSettingsReceivedWrapper inst;
        public static HlxGPRSSettingsReceivedWrapper Instance { get { return inst ?? (inst = new HlxGPRSSettingsReceivedWrapper()); } }
        #endregion

        private HlxGPRSSettingsReceivedWrapper()
        {
            MessageHandler.Instance.HlxGPRSSettingsReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxGPRSSettingsReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            var hlxDeviceEventArgs = (HLXDeviceEventArgs)e;
            // When no upload/download form is open, or it shows another device, the reply is not
            // passed on.
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && (frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == hlxDeviceEventArgs.Entity.ID))
            {
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(hlxDeviceEventArgs.Command, true, hlxDeviceEventArgs, false);
            }
        }
    }
}
