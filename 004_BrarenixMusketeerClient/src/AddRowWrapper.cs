using System;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// event that is received from register and
    /// add the event to grid 
    /// </summary>
    public abstract class AddRowWrapper : EventWrapper
    {
        /// <summary>
        /// Adding the event info(panel event\alarm) to the grid
        /// </summary>
        /// <param name="entity">Adding the event info(panel event\alarm) to the grid</param>
        protected virtual void AddRow(Object entity)
        {
            try
            {
                // Operators who are not Limited see every event; limited ones only those
                // CheckEvent or CheckAlarm accept. Panel events from a panel in lstEventFilter are
                // always dropped.
                if ((!Program.curOperator.Limited || MainGuiHelper.CheckEvent(entity) ||
                     MainGuiHelper.CheckAlarm(entity)) && !(entity is Shared.ACEntities.EventPanelInfo &&
                    Program.frmMainObj.lstEventFilter.Contains(((Shared.ACEntities.EventPanelInfo) entity).IdPanel)))
                {
                    if (Program.frmMainObj.fEvents.grdStatus.InvokeRequired)
                    {
                        // The re-entered call on the grid's thread checks the filter again before
                        // adding.
                        Program.frmMainObj.fEvents.grdStatus.Invoke(new ObjectDelegate(AddRow), entity);
                    }
                    else
                    {
                        Program.frmMainObj.fEvents.AddSingleRow(entity, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown.
                Shared.RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
