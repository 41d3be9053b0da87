/*
 * Shows system messages in the event list and reflects connection changes in the main window's
 * status label. The single instance subscribes to SystemEventReceived on first access and
 * unsubscribes in Dispose. Handler updates the status for the two manual status codes and fills in
 * a missing operator name. It then passes the message to the overridden AddRow, which moves onto
 * the grid's UI thread and applies the menu filters.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public class SystemWrapper : AddRowWrapper
    {
        private static SystemWrapper inst;
        public static SystemWrapper Instance { get { return inst ?? (inst = new SystemWrapper()); } }

        private SystemWrapper()
        {
            MessageHandler.Instance.SystemEventReceived += Handler;
        }

        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.SystemEventReceived -= Handler;
        }

        #region Methods
        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);
            if (!Active)
                return;

            try
            {
                // A wStatusManual of 255 means connected and 254 means disconnected; other values
                // change no status but still produce a row.
                if (((SystemEventArgs)e).Message.wStatusManual == 255 || ((SystemEventArgs)e).Message.wStatusManual == 254)
                {
                    ChangeStatus(((SystemEventArgs)e).Message.wStatusManual == 255);
                    // A null or empty operator on a status message is replaced by the software
                    // name followed by the client label.
                    if (((SystemEventArgs)e).Message.tOperator == null ||
                        ((SystemEventArgs)e).Message.tOperator == string.Empty)
                    {
                        ((SystemEventArgs)e).Message.tOperator = Program.CompanySolution.tSoftwareName + " " + Strings.strClient;
                    }
                }

                AddRow(((SystemEventArgs)e).Message);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        protected override void AddRow(object entity)
        {
            //thtead safety
            if (Program.frmMainObj.fEvents.grdStatus.InvokeRequired)
            {
                // When called from another thread, the method calls itself again on the grid's
                // thread through Invoke and waits for that call to finish.
                Program.frmMainObj.fEvents.grdStatus.Invoke(new ObjectDelegate(AddRow), entity);
            }
            else
            {
                // Rows are added only when the System or the Online All menu item is checked.
                if (Program.frmMainObj.fEvents.mnuSystem.Checked || Program.frmMainObj.fEvents.mnuOnlineAll.Checked)
                {
                    base.AddRow(entity);
                }
            }
        }


        private static void ChangeStatus(bool con)
        {
            try
            {
                if (Program.frmMainObj.InvokeRequired)//thtead safety
                {
                    Program.frmMainObj.Invoke(new BoolDelegate(ChangeStatus), con);
                }
                else
                {
                    // The label image comes from fixed positions in imglstMain: index 99 when
                    // connected and 98 when not.
                    Program.frmMainObj.lblStatus.Image = con ? Program.frmMainObj.imglstMain.Images[99] : Program.frmMainObj.imglstMain.Images[98];
                    Program.frmMainObj.lblStatus.Text = con ? Strings.strConnected : Strings.strDisconnected;
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        #endregion

    }
}
