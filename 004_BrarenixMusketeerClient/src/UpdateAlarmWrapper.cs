/*
 * Forwards alarm updates to the status map. The single instance subscribes to AlarmsEventUpdated
 * on first access through Instance and unsubscribes in Dispose. Handler passes each event on only
 * while the wrapper is Active, and logs any failure instead of rethrowing it.
 */
using System;
using Brarenix.Musketeer.Client.PopUpForms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class UpdateAlarmWrapper : EventWrapper
    {
        private static UpdateAlarmWrapper inst;
        public static UpdateAlarmWrapper Instance { get { return inst ?? (inst = new UpdateAlarmWrapper()); } }

        private UpdateAlarmWrapper()
        {
            MessageHandler.Instance.AlarmsEventUpdated += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.AlarmsEventUpdated -= Handler;
        }

        #region Methods
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (!Active)
                return;

            try
            {
                AlarmHandler(e);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private static void AlarmHandler(EventArgs e)
        {
            // The first entity is cast to AlarmInfo before the form check, so a wrong entity type
            // throws and is logged even when no status map is open.
            AlarmInfo inf = (AlarmInfo)((DeviceEventArgs)e).EntityArr[0];
            if (frmMain.childForms.ContainsKey("frmStatusMap"))
            {
                // Only the first registered frmStatusMap receives the update; with none open, the
                // alarm goes nowhere.
                var frmMap = (frmStatusMap)frmMain.childForms["frmStatusMap"][0];
                frmMap.ReceiveAlarmUpdate(inf);
            }
        
        }


        #endregion

    }
}
