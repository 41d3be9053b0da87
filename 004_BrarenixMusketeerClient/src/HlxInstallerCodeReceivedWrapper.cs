/*
 * Passes HLX installer code replies to the upload/download form open on the same device, calling
 * ResponseReceived with success true and the last argument true. The singleton subscribes Handler
 * in its constructor, so creating it through Instance starts delivery; Dispose runs the base
 * cleanup and then unsubscribes.
 */
using System;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxInstallerCodeReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxInstallerCodeReceivedWrapper inst;
        public static HlxInstallerCodeReceivedWrapper Instance { get { return inst ?? (inst = new HlxInstallerCodeReceivedWrapper()); } }
        #endregion

        private HlxInstallerCodeReceivedWrapper()
        {
            MessageHandler.Instance.HlxInstallerCodeReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxInstallerCodeReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            // base.Handler runs before the cast, so the base still runs when the args are not
            // HLXDeviceEventArgs and the cast then throws.
            var hlxDeviceEventArgs = (HLXDeviceEventArgs)e;
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && (frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == hlxDeviceEventArgs.Entity.ID))
            {
                //if true, since Debug resets the secured connection, we reset the timer
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(hlxDeviceEventArgs.Command, true, hlxDeviceEventArgs, true);
            }
        }
    }
}
