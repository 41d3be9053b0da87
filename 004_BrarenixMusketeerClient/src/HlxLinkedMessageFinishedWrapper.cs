/*
 * Reports the end of an HLX linked-message exchange to the upload/download form open on that
 * device. Unlike the other upload/download wrappers, the success flag comes from the event args
 * instead of being fixed at true, and the last argument is true.
 */
using System;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxLinkedMessageFinishedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxLinkedMessageFinishedWrapper inst;
        public static HlxLinkedMessageFinishedWrapper Instance { get { return inst ?? (inst = new HlxLinkedMessageFinishedWrapper()); } }
        #endregion

        private HlxLinkedMessageFinishedWrapper()
        {
            MessageHandler.Instance.HlxLinkedMessageFinished += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxLinkedMessageFinished -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            // The args must be HlxLinkedMessageFinishedEventArgs; its Entity is compared by ID
            // with the form's entity before anything is delivered.
            var args = (HlxLinkedMessageFinishedEventArgs)e;
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && (frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == args.Entity.ID))
            {
                //if true, since Debug resets the secured connection, we reset the timer
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(args.Command, args.Success, args, true);
            }
        }
    }
}
