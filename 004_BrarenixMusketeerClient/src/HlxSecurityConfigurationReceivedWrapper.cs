/*
 * Forwards a panel's security-configuration replies to the open upload/download form. The private
 * constructor subscribes Handler to MessageHandler.Instance.HlxSecurityConfigurationReceived.
 * Instance creates the single object on first use, and Dispose removes the subscription after the
 * base cleanup.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using System;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    public class HlxSecurityConfigurationReceivedWrapper : EventWrapper
    {
        private static HlxSecurityConfigurationReceivedWrapper inst;
        public static HlxSecurityConfigurationReceivedWrapper Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new HlxSecurityConfigurationReceivedWrapper();
                }
                return inst;
            }
        }
        private HlxSecurityConfigurationReceivedWrapper()
            : base()
        {
            MessageHandler.Instance.HlxSecurityConfigurationReceived += new EventHandler<HLXDeviceEventArgs>(Handler);
        }

        public override void Dispose()
        {
            base.Dispose();
            // A fresh delegate over the same target and method compares equal to the one added, so
            // this removes the original subscription.
            MessageHandler.Instance.HlxSecurityConfigurationReceived -= new EventHandler<HLXDeviceEventArgs>(Handler);
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            HLXDeviceEventArgs _e = (HLXDeviceEventArgs)e;
            // Only the first form under the "frmUploadDownload" key is checked, and only when its
            // entity ID equals the event's. The forward runs whether or not the wrapper is Active.
            if (frmMain.childForms.ContainsKey("frmUploadDownload") && frmMain.childForms["frmUploadDownload"][0].baseEntityInfo.ID == _e.Entity.ID)
            {
                ((frmUploadDownload)frmMain.childForms["frmUploadDownload"][0]).ResponseReceived(_e.Command, true, _e, true);
            }
        }
    }
}
