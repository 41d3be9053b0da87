/*
 * Reacts to database events by updating the main form's status labels. It closes the application
 * when the connection is lost or a database action has not finished. Handler first has
 * ChangeStatus set the status label's image and text on the UI thread, then sets the database
 * label. Both steps read Program.frmMainObj.
 */
namespace Brarenix.Musketeer.Client
{
    using Crownwood.Magic.Docking;

    using System;
    using System.Windows.Forms;

    using Brarenix.Musketeer.Shared.ACEntities;
    using Brarenix.Musketeer.Shared.RILShared;
    using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
    using Brarenix.Musketeer.Shared.Utilities;
    using Brarenix.Musketeer.Shared.SharedResources.Resources;

    /// <summary>
    /// Summary description for DataBaseActionsWrapper.
    /// </summary>
    public class DataBaseActionsWrapper : EventWrapper
    {
        /// <summary>
        /// Null until Instance is first read. That read subscribes Handler to database events.
        /// </summary>
        private static DataBaseActionsWrapper inst;
        public static DataBaseActionsWrapper Instance
        {
            //all call to Instance create once(static and not thread safe) 
            //Use lazy initialization
            get
            {
                return inst ?? (inst = new DataBaseActionsWrapper());
            }
        }

        private DataBaseActionsWrapper()
        {
            // Handler gets every database event from here until Dispose removes the same delegate.
            MessageHandler.Instance.DBEventReceived += Handler; //So as not to create another instance of the singleton class
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            MessageHandler.Instance.DBEventReceived -= Handler; //So as not to create another instance of the singleton class
        }

        public override void Handler(object sndr, EventArgs e)
        {
            base.Handler(sndr, e);

            if (!Active)
                return;
            try
            {
                // An argument that is not DBEventArgs throws here and is logged, and neither label
                // changes.
                var eArgs = (DBEventArgs)e;
                ChangeStatus(e);

                // The label shows only while the action is unfinished. Its text is cleared before
                // either branch below sets it.
                Program.frmMainObj.lblDataBase.Visible = !eArgs.Finished;
                Program.frmMainObj.lblDataBase.Text = "";
                // LostConnection is checked first, so a lost connection always closes the
                // application with the disconnect message, whatever Finished says. Otherwise an
                // unfinished action also closes it, with a restart message.
                if (eArgs.DataBaseAction == eDataBaseAction.LostConnection)
                {
                    Program.frmMainObj.lblDataBase.Text = ErrorMessagesStrings.strDatabaseDisconnected;
                    Program.CloseApplication(ErrorMessagesStrings.strApplicationMustClose);
                }
                else if (!eArgs.Finished)
                {
                    Program.frmMainObj.lblDataBase.Text = Strings.strDataBaseAction;
                    Program.CloseApplication(Strings.strThe_application_must_close_Please_restart_the_application);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private static void ChangeStatus(EventArgs e)
        {
            try
            {
                // Calls this method again on the main form's UI thread and returns, so the labels
                // change only there.
                if (Program.frmMainObj.InvokeRequired)
                {
                    Program.frmMainObj.Invoke(new EventArgsDelegate(ChangeStatus), new object[] { e });
                    return;
                }
                // When Finished is true, image index 99 and the connected text are used. Otherwise
                // index 98 and the disconnected text are used.
                Program.frmMainObj.lblStatus.Image = (((DBEventArgs)e).Finished) ? Program.frmMainObj.imglstMain.Images[99] : Program.frmMainObj.imglstMain.Images[98];
                Program.frmMainObj.lblStatus.Text = (((DBEventArgs)e).Finished) ? Strings.strConnected : Strings.strDisconnected;
            }
            catch (Exception ex)
            {
                // Errors are logged here rather than passed on, so Handler still goes on to set
                // the database label.
                RILCommonDebug.ErrorLog(ex);
            }
        }
    }
}
