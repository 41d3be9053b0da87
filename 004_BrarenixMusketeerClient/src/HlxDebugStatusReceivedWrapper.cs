/*
 * Passes HLX debug-status replies to the upload/download form open on the same device, with the
 * last ResponseReceived argument set to true. The private constructor subscribes to nothing
 * itself, and Dispose only runs the base cleanup.
 */
using System;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxDebugStatusReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxDebugStatusReceivedWrapper inst;
        public static HlxDebugStatusReceivedWrapper Instance { get { return inst ?? (inst = new HlxDebugStatusReceivedWrapper()); } }
        #endregion

        private HlxDebugStatusReceivedWrapper() { }

        public override void Dispose()
        {
            base.Dispose();
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            var hlxDeviceEventArgs = (HLXDeviceEventArgs)e;
            // The first form under frmUploadDownload must be showing this device's entity ID for
            // the reply to be delivered.
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && (frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == hlxDeviceEventArgs.Entity.ID))
            {
                //if true, since Debug resets the secured connection, we reset the timer
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(hlxDeviceEventArgs.Command, true, hlxDeviceEventArgs, true);
            }
        }
    }
}
