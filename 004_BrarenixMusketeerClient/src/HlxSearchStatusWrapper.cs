/*
 * Passes HLX search status changes, while the wrapper is Active, to the open HLX form whose entity
 * ID equals the panel ID in the event. The status and baud rate are handed to SearchResultStatus,
 * and any exception, including a failed cast, is logged. The singleton subscribes Handler on
 * creation and Dispose unsubscribes.
 */
using System;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxSearchStatusWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxSearchStatusWrapper inst;
        public static HlxSearchStatusWrapper Instance { get { return inst ?? (inst = new HlxSearchStatusWrapper()); } }
        #endregion

        private HlxSearchStatusWrapper()
        {
            MessageHandler.Instance.HlxSearchStatusChanged += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxSearchStatusChanged -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (Active)
            {
                try
                {
                    var hlxStatusArgs = (HlxSearchStatusEventArgs)e;
                    // Matching uses the PanelId carried in the args, compared with the first
                    // frmHLX form's entity ID; other open HLX panels are not notified.
                    if (frmMain.childForms.ContainsKey("frmHLX") && (frmMain.childForms["frmHLX"][0].baseEntityInfo.ID == hlxStatusArgs.PanelId))
                    {
                        ((frmHLX)frmMain.childForms["frmHLX"][0]).SearchResultStatus(hlxStatusArgs.Status, hlxStatusArgs.Baudrate);
                    }
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex, true);
                }
            }
        }
    }
}
