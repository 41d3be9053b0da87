using System;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// event that is received from register and
    /// add the event to grid, and show popup form
    /// </summary>
    public abstract class AddRowAndPopupFormWrapper : EventWrapper
    {
        /// <summary>
        /// Must be set before PopupForm or ShowDialog runs.
        /// </summary>
        protected frmPopup frmPopupObj;

        /// <summary>
        /// Setting the frmPopupObj.parameter to the paramter and show the form
        /// </summary>
        /// <param name="parameter">Setting the frmPopupObj.parameter to the paramter and show the form</param>
        protected virtual void PopupForm(Object parameter)
        {
            try
            {
                // The parameter is set before marshaling and again on the UI thread by the
                // re-entered call.
                frmPopupObj.parameter = parameter;
                if (Program.frmMainObj.InvokeRequired)
                {
                    // Off the UI thread the method re-enters itself through Invoke, which blocks
                    // the caller until the form is shown, or for a modal form until it closes.
                    Program.frmMainObj.Invoke(new ObjectDelegate(PopupForm), parameter);
                }
                else
                {
                    if (frmPopupObj.Floating)
                    {
                        // Floating popups go to the main docking manager; all others open modal.
                        frmPopupObj.ShowFloating(frmMain.myDockingManager);
                    }
                    else
                    {
                        ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so a failed popup does not stop event handling.
                Shared.RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Show the form dialog
        /// </summary>
        protected void ShowDialog()
        {
            try
            {
                if (Program.frmMainObj.InvokeRequired)
                {
                    Program.frmMainObj.Invoke(new VoidDelegate(ShowDialog));
                }
                else
                {
                    frmPopupObj.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Shared.RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }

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
                        // adding the row.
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
                Shared.RILShared.RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
