/*
 * Forwards Antipass updates to the status map while the wrapper is Active. The single instance
 * subscribes to AntipassEventUpdated when Instance is first read and unsubscribes in Dispose. Any
 * failure during handling is logged and not rethrown.
 */
using System;
using Brarenix.Musketeer.Client.PopUpForms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client 
{
    public class UpdateAntipassWrapper : EventWrapper
    {
        private static UpdateAntipassWrapper inst;
        public static UpdateAntipassWrapper Instance { get { return inst ?? (inst = new UpdateAntipassWrapper()); } }

        private UpdateAntipassWrapper()
        {
            MessageHandler.Instance.AntipassEventUpdated += Handler;
        }        

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.AntipassEventUpdated -= Handler;
        }

        #region Methods
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (!Active)
                return;

            try
            {
                AntipassHandler(e);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private static void AntipassHandler(EventArgs e)
        {

            // The first entity is cast to EventPanelInfo before the map check, so a wrong type
            // throws and is logged even when no map is open.
            EventPanelInfo inf = (EventPanelInfo)((DeviceEventArgs)e).EntityArr[0];
            if (frmMain.childForms.ContainsKey("frmStatusMap"))
            {
                // Limited operators get only updates that MainGuiHelper.CheckEvent accepts, the
                // same filter the pooled event rows use.
                if(!Program.curOperator.Limited || MainGuiHelper.CheckEvent(inf))
                {
                // The update goes to the first registered frmStatusMap.
                var frmMap = (frmStatusMap)frmMain.childForms["frmStatusMap"][0];
                frmMap.ReceiveAntipassUpdate(inf);
            }
        }
        }
        #endregion

    }
}
