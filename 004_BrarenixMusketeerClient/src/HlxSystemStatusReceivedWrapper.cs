/*
 * Routes a panel's system-status replies to the time form or live-view form showing that panel.
 * While Active, Handler first looks for an open frmHLXSetTime, and only when none is open does it
 * look for an frmLiveSystemView. In each case the form's entity ID must equal the event entity's
 * ID. The set-time form receives only the PanelTime of the entity cast to HlxSystemStatusInfo; the
 * live view receives the whole entity.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using System;

namespace Brarenix.Musketeer.Client
{
    public class HlxSystemStatusReceivedWrapper : EventWrapper
    {
        private static HlxSystemStatusReceivedWrapper inst;
        public static HlxSystemStatusReceivedWrapper Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new HlxSystemStatusReceivedWrapper();
                }
                return inst;
            }
        }
        private HlxSystemStatusReceivedWrapper()
            : base()
        {
            MessageHandler.Instance.HlxSystemStatusReceived += new EventHandler<HLXDeviceEventArgs>(Handler);
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxSystemStatusReceived -= new EventHandler<HLXDeviceEventArgs>(Handler);
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (Active)
            {
                try
                {
                    // The live-view branch is an else. So a set-time form open for panel 3 stops
                    // an event for panel 5 from reaching a live view of panel 5.
                    if (frmMain.childForms.ContainsKey("frmHLXSetTime"))
                    {
                        frmHLXSetTime frm = (frmHLXSetTime)frmMain.childForms["frmHLXSetTime"][0];
                        if (frm.baseEntityInfo.ID == ((HLXDeviceEventArgs)e).Entity.ID)
                        {
                            ((frmHLXSetTime)frmMain.childForms["frmHLXSetTime"][0]).SetDateTime(((HlxSystemStatusInfo)((HLXDeviceEventArgs)e).Entity).PanelTime);
                        }
                    }
                    else
                        if (frmMain.childForms.ContainsKey("frmLiveSystemView"))
                        {
                            frmLiveSystemView frm = (frmLiveSystemView)frmMain.childForms["frmLiveSystemView"][0];
                            if (frm.baseEntityInfo.ID == ((HLXDeviceEventArgs)e).Entity.ID)
                            {
                                ((frmLiveSystemView)frmMain.childForms["frmLiveSystemView"][0]).SetHLXPanelStatus(((HLXDeviceEventArgs)e).Entity);
                            }
                        }
                }
                catch (Exception ex)
                {
                    // Errors, such as an entity that is not an HlxSystemStatusInfo, are logged
                    // here instead of escaping.
                    RILCommonDebug.ErrorLog(ex, true);
                }
            }
        }
    }
}
