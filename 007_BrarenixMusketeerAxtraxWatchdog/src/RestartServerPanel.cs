/*
 * Holds the restart and restore-clear-database buttons. It enables them from the server connection
 * state and passes clicks on to the hosting MainForm once its login check passes.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.AxtraxWatchdog
{
    public partial class RestartServerPanel : UserControl
    {
        public RestartServerPanel()
        {
            InitializeComponent();
        }

        ServerConnection scnConnection;
        public ServerConnection ServerConnection
        {
            get { return scnConnection; }
            // Setting the connection refreshes the button state at once, and ShowButtons marshals
            // itself, so this can be assigned from a non-UI thread.
            set
            {
                scnConnection = value;
                ShowButtons();
            }
        }

        /// <summary>
        /// Controls visibility only; ShowButtons still sets Enabled on the button while it is
        /// hidden.
        /// </summary>
        public bool CanClearDB
        {
            get { return btnRestoreClearDB.Visible; }
            set { btnRestoreClearDB.Visible = value; }
        }

        void ShowButtons()
        {
            try
            {
                // Invoke runs ShowButtons again on the UI thread and blocks until it finishes
                // there. Any exception, including one from Invoke itself, is only logged.
                if (InvokeRequired) this.Invoke(new VoidDelegate(ShowButtons));
                else
                {
                    // Both buttons are enabled for every state except ServerConnection.Missing.
                    btnRestart.Enabled = scnConnection != ServerConnection.Missing;
                    btnRestoreClearDB.Enabled = scnConnection != ServerConnection.Missing;
                }
            }
            catch (Exception e)
            {
                RILCommonDebug.ErrorLog(e);
            }
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens if the panel is not hosted in a MainForm or if CheckLogin
                // returns false.
                if (ParentForm is MainForm && ((MainForm)ParentForm).CheckLogin())
                {
                    ((MainForm)ParentForm).RestartServer();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private void btnRestoreClearDB_Click(object sender, EventArgs e)
        {
            try
            {
                if (ParentForm is MainForm && ((MainForm)ParentForm).CheckLogin())
                {
                    ((MainForm)ParentForm).RestoreClearDB();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

    }
}
