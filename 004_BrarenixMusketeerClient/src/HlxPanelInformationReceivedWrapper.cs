/*
 * Routes HLX panel information to the upload/download form or, failing that, to the firmware form,
 * whichever is open on the reporting device. The upload/download form gets a successful response
 * with the last argument true; the firmware form receives the panel only in test mode. The
 * singleton subscribes Handler on creation and Dispose unsubscribes.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxPanelInformationReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxPanelInformationReceivedWrapper inst;
        public static HlxPanelInformationReceivedWrapper Instance { get { return inst ?? (inst = new HlxPanelInformationReceivedWrapper()); } }
        #endregion

        private HlxPanelInformationReceivedWrapper()
        {
            MessageHandler.Instance.HlxPanelInformationReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxPanelInformationReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            var hlxDeviceEventArgs = (HLXDeviceEventArgs)e;
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && (frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == hlxDeviceEventArgs.Entity.ID))
            {
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(hlxDeviceEventArgs.Command, true, hlxDeviceEventArgs, true);
            }
            else if (frmMain.childForms.ContainsKey("frmHLXFirmware") && (frmMain.childForms["frmHLXFirmware"][0].baseEntityInfo.ID == hlxDeviceEventArgs.Entity.ID))
            {
                // The firmware form is checked only when the upload/download form is absent or
                // shows another device, so at most one form receives each reply.
                var frm = (frmHLXFirmware)frmMain.childForms["frmHLXFirmware"][0];
                // CheckHLXPanel runs only when TestMode equals 1; the entity is cast to
                // AbstractHlxPanelInfo, which throws for any other entity type.
                if (frm.TestMode == 1)
                    frm.CheckHLXPanel((AbstractHlxPanelInfo)hlxDeviceEventArgs.Entity);
            }
        }
    }
}
