/*
 * Routes HLX acknowledge responses from MessageHandler to the open form that sent the command for
 * that panel. The upload/download form takes any command when its entity ID equals the response's
 * PanelId. Otherwise the set-time form is used, and only for SET_TIME. The singleton subscribes on
 * first access to Instance and unsubscribes in Dispose.
 */
namespace Brarenix.Musketeer.Client
{
    using System;
    using System.Windows.Forms;
    using Brarenix.Musketeer.Shared.ACEntities;

    using Brarenix.Musketeer.Shared.RILShared;
    using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
    using Brarenix.Musketeer.Shared.SharedResources;

    /// <summary>Wrapper class for HLX acknowledge response received event.</summary>
    public class HlxAcknowledgeReceivedWrapper : EventWrapper
    {
        private static HlxAcknowledgeReceivedWrapper inst;

        public static HlxAcknowledgeReceivedWrapper Instance
        {
            get { return inst ?? (inst = new HlxAcknowledgeReceivedWrapper()); }
        }

        private HlxAcknowledgeReceivedWrapper()
        {
            MessageHandler.Instance.HlxAcknowledgeReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxAcknowledgeReceived -= Handler;
        }

        /// <summary>
        /// Runs on the thread that raised the event and makes no Active check.
        /// </summary>
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);

            var args = (HlxCommandResponseEventArgs)e;

            // Only the first open instance of each form is checked. The set-time form is tried
            // only when this test fails, including when the upload/download form is open for
            // another panel.
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == args.PanelId)
            {
                var form = (frmUploadDownload)frmMain.childForms["frmUploadDownload"][0];
                // Success means Acknowledge equals SUCCESS; the last argument is true for every
                // command except firmware download and upload.
                form.ResponseReceived(args.Command, args.Acknowledge == eHlxAcknowledgeResponse.SUCCESS, null, args.Command != eHlxCommands.DOWNLOAD_FIRMWARE && args.Command != eHlxCommands.UPLOAD_FIRMWARE);
            }
            else
                if (frmMain.childForms.ContainsKey("frmHLXSetTime") && args.Command == eHlxCommands.SET_TIME && frmMain.childForms["frmHLXSetTime"][0].baseEntityInfo.ID == args.PanelId)
                {
                    var frm = (frmHLXSetTime)frmMain.childForms["frmHLXSetTime"][0];
                    frm.ResponseReceived(args.Command, args.Acknowledge == eHlxAcknowledgeResponse.SUCCESS, null);
                }
        }
    }
}
