/*
 * Adds incoming HLX events as rows in the main form's events grid while the wrapper is Active.
 * Handler filters the batch and calls AddRow for each kept event, and AddRow moves onto the grid's
 * UI thread before the row is added. Errors in either step are logged, not rethrown.
 */
using System;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public class HlxEventsReceivedWrapper : EventWrapper
    {
        #region Singleton implementation
        private static HlxEventsReceivedWrapper inst;
        public static HlxEventsReceivedWrapper Instance { get { return inst ?? (inst = new HlxEventsReceivedWrapper()); } }
        #endregion

        private HlxEventsReceivedWrapper()
        {
            MessageHandler.Instance.HlxEventsReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.HlxEventsReceived -= Handler;
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (Active)
            {
                try
                {
                    // An event is kept when the operator is not Limited or
                    // MainGuiHelper.CheckEvent accepts it, and only if it is dated at or after the
                    // client start time.
                    foreach (var item in from evnt in ((HlxEventsReceivedEventArgs)e).Events
                                         where (!Program.curOperator.Limited || MainGuiHelper.CheckEvent(evnt)) && ((evnt.EventDate - Program.dtClientStart).Ticks >= 0)
                                         select evnt)
                        AddRow(item);
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex, true);
                }
            }
        }

        private static void AddRow(object entity)
        {
            try
            {
                // When called off the grid's thread, AddRow re-invokes itself through Invoke on
                // that thread, and the second call takes the else branch.
                if (Program.frmMainObj.fEvents.grdStatus.InvokeRequired)
                    Program.frmMainObj.fEvents.grdStatus.Invoke(new ObjectDelegate(AddRow), new[] { entity }); //invoke the add row
                else
                    Program.frmMainObj.fEvents.AddSingleRow(entity, true);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
        }
    }
}
