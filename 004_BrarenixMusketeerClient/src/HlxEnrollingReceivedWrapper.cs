/*
 * Forwards HLX enrolling replies to the upload/download form when that form is open on the
 * replying device, marking them successful and passing false as the last argument. Reading
 * Instance the first time builds the singleton and attaches Handler to MessageHandler; Dispose
 * detaches it after the base cleanup.
 */
using System;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxEnrollingReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxEnrollingReceivedWrapper inst;
        public static HlxEnrollingReceivedWrapper Instance { get { return inst ?? (inst = new HlxEnrollingReceivedWrapper()); } }
        #endregion

        private HlxEnrollingReceivedWrapper()
        {
            MessageHandler.Instance.HlxEnrollingReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxEnrollingReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            // The base handler runs first, then the cast; the args must be HLXDeviceEventArgs or
            // the cast throws.
            var hlxDeviceEventArgs = (HLXDeviceEventArgs)e;
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && (frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == hlxDeviceEventArgs.Entity.ID))
            {
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(hlxDeviceEventArgs.Command, true, hlxDeviceEventArgs, false);
            }
        }
    }
}
