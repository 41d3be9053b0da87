using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using ServiceConsumptionObject;

namespace Brarenix.Musketeer.AxtraxWatchdog
{
    /// <summary>
    /// The monitor's window: the server's connection and status, restart and clear database, and
    /// the option panels over the server's settings file. The server is asked for its run
    /// settings at start; then the connection's own polling tells when it goes or comes back.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Key in the settings file that asks the server to start from a clear database.
        /// </summary>
        public const string RESTORE_CLEAR_DB_KEY = "RestoreClearDB";

        /// <summary>
        /// The server process this monitor started, null when it started none.
        /// </summary>
        private Process serverProcess;
        private ServerConnection connection = ServerConnection.Offline;

        public MainForm()
        {
            InitializeComponent();
            if (Program.CompanySolution != null && !String.IsNullOrEmpty(Program.CompanySolution.tSoftwareName))
                Text = Program.CompanySolution.tSoftwareName + " - " + Strings.strWatchdog;

            // Path.Combine keeps a configured absolute path as it is.
            SettingsFile = Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["ServerSettingsFile"] ?? "Server.ini");
            optionsPanel.FileName = SettingsFile;
            userOptionsPanel.FileName = SettingsFile;
        }

        /// <summary>
        /// The server's settings file that the option panels edit.
        /// </summary>
        public string SettingsFile { get; private set; }

        private void MainForm_Load(object sender, EventArgs e)
        {
            optionsPanel.LoadSettings();
            userOptionsPanel.LoadSettings();
            // The time keeper needs a licence, and none is granted.
            userOptionsPanel.SetTimeKeeperStatus(eTKStatus.DBNotExist, false);
            ShowConnection(ServerConnection.Offline);
            PoolingServiceHandling.Instance.ConnectionStatus += ConnectionStatus;
            CheckServer();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            PoolingServiceHandling.Instance.ConnectionStatus -= ConnectionStatus;
        }

        private void ConnectionStatus(bool connected)
        {
            CheckServer();
        }

        #region Server status
        /// <summary>
        /// Asks the server on a pool thread, so a slow answer does not hold the window.
        /// </summary>
        private void CheckServer()
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                var args = new WatchdogMessageEventArgs(eServerStatus.Unknown, eDataBaseAction.NoDbWork);
                try
                {
                    if (PoolingServiceHandling.Instance._service.GetRun() != null)
                        args = new WatchdogMessageEventArgs(eServerStatus.Running, eDataBaseAction.NoDbWork);
                }
                catch (Exception ex)
                {
                    RILCommonDebug.DBG("Server not reached: " + ex.Message);
                }
                try
                {
                    if (IsHandleCreated && !IsDisposed)
                        BeginInvoke(new WatchdogMessageDelegate(ShowServer), args);
                }
                catch (InvalidOperationException)
                {
                    // The window closed while the server was asked.
                }
            });
        }

        /// <summary>
        /// Shows what the server answered; Unknown means no answer.
        /// </summary>
        public void ShowServer(WatchdogMessageEventArgs args)
        {
            ServerConnection now = ServerConnection.Offline;
            if (args.Status != eServerStatus.Unknown)
                now = IsOwnServerRunning() ? ServerConnection.OnlineConsole : ServerConnection.OnlineService;

            if (now != connection)
            {
                ShowConnection(now);
                ShowMessage(new MessageEventArgs(now == ServerConnection.Offline ? Strings.strServerNotConnected : Strings.strServerConnected));
                if (now != ServerConnection.Offline)
                {
                    userOptionsPanel.TimeKeeper = PoolingServiceHandling.Instance._service;
                    userOptionsPanel.InitSMTPHelper();
                }
            }
            if (now != ServerConnection.Offline)
                commonInfoPanel.ShowServerStatus(args.Status, args.DataBaseAction);
        }

        /// <summary>
        /// An offline server whose program is not there to start shows as Missing on the restart
        /// panel, which then offers nothing.
        /// </summary>
        private void ShowConnection(ServerConnection now)
        {
            connection = now;
            commonInfoPanel.ServerConnection = now;
            restartServerPanel.ServerConnection = now == ServerConnection.Offline && ServerPath == null ? ServerConnection.Missing : now;
        }

        public void ShowMessage(MessageEventArgs msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MessageDelegate(ShowMessage), msg);
                return;
            }
            lblMessage.Text = DateTime.Now.ToString("T") + "  " + msg.Message;
        }
        #endregion

        #region Restart
        /// <summary>
        /// Asks for the administrator's password and has the server check it. A server that is
        /// not running is started for the check, and stopped again when the password is wrong.
        /// </summary>
        public bool CheckLogin()
        {
            string password = AskPassword();
            if (password == null)
                return false;
            bool started = connection == ServerConnection.Offline && ServerPath != null && StartServer();
            try
            {
                var oper = PoolingServiceHandling.Instance._service as IOperator;
                if (oper != null && oper.CheckPassword(password, OperatorInfo.ADMINISTRATOR_ID) != null)
                    return true;
                MessageBox.Show(this, Strings.strInvalidPasswordTryAgain, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                MessageBox.Show(this, Strings.strServerNotConnected, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (started)
                StopServer(ServerPath);
            return false;
        }

        private string AskPassword()
        {
            using (var frm = new Form())
            {
                frm.Text = Strings.strLogin;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ClientSize = new Size(300, 84);
                var lbl = new Label { Text = Strings.strPassword, Location = new Point(12, 15), AutoSize = true };
                var txt = new TextBox { PasswordChar = '*', Location = new Point(100, 12), Width = 188 };
                var ok = new Button { Text = Strings.strOK, DialogResult = DialogResult.OK, Location = new Point(132, 48) };
                var cancel = new Button { Text = Strings.strCancel, DialogResult = DialogResult.Cancel, Location = new Point(213, 48) };
                frm.Controls.AddRange(new Control[] { lbl, txt, ok, cancel });
                frm.AcceptButton = ok;
                frm.CancelButton = cancel;
                return frm.ShowDialog(this) == DialogResult.OK ? txt.Text : null;
            }
        }

        /// <summary>
        /// Stops the server program named by the ServerPath setting and starts it again.
        /// </summary>
        public void RestartServer()
        {
            string path = ServerPath;
            if (path == null)
            {
                ShowMessage(new MessageEventArgs(Strings.strServerNotConnected));
                return;
            }

            StopServer(path);
            StartServer();
            CheckServer();
        }

        /// <summary>
        /// Starts the server program and waits until it answers; false when it does not.
        /// </summary>
        private bool StartServer()
        {
            string path = ServerPath;
            var info = Type.GetType("Mono.Runtime") != null
                ? new ProcessStartInfo("mono", "\"" + path + "\"")
                : new ProcessStartInfo(path);
            info.UseShellExecute = false;
            info.WorkingDirectory = Path.GetDirectoryName(path);
            serverProcess = Process.Start(info);
            ShowMessage(new MessageEventArgs(Strings.strServerStarted));
            Cursor = Cursors.WaitCursor;
            try
            {
                var watch = Stopwatch.StartNew();
                while (IsOwnServerRunning() && watch.Elapsed < TimeSpan.FromSeconds(60))
                {
                    try
                    {
                        PoolingServiceHandling.Instance._service.ShowThatAlive();
                        return true;
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(500);
                    }
                }
                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Has the server start from a clear database: the settings file tells it so, and the
        /// server is restarted.
        /// </summary>
        public void RestoreClearDB()
        {
            if (MessageBox.Show(this, Strings.strAreYouSureYouWantToEraseConfigurationsAndEvents, Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            optionsPanel.SaveValue(RESTORE_CLEAR_DB_KEY, "1");
            RestartServer();
        }

        private void StopServer(string path)
        {
            var running = Process.GetProcesses().Where(p => RunsProgram(p, path)).ToArray();
            foreach (var process in running)
            {
                try
                {
                    process.Kill();
                    process.WaitForExit(10000);
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            }
            if (running.Length > 0)
                ShowMessage(new MessageEventArgs(Strings.strServerStopped));
        }

        /// <summary>
        /// Whether the process runs the program: under Mono the process is mono itself (named so,
        /// however it was started), and the program is a file it maps, listed with its full path
        /// in /proc/id/maps; elsewhere the program is the process's own module.
        /// </summary>
        private static bool RunsProgram(Process process, string path)
        {
            try
            {
                string maps = "/proc/" + process.Id + "/maps";
                if (File.Exists(maps))
                    return File.ReadAllLines(maps).Any(line => line.EndsWith(" " + path, StringComparison.Ordinal));
                return String.Equals(process.MainModule.FileName, path, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Gone, or not ours to read.
                return false;
            }
        }

        /// <summary>
        /// The full path of the server program named by the ServerPath setting, null when unset or
        /// not there.
        /// </summary>
        private static string ServerPath
        {
            get
            {
                string path = ConfigurationManager.AppSettings["ServerPath"];
                if (String.IsNullOrEmpty(path))
                    return null;
                path = Path.GetFullPath(Path.Combine(Application.StartupPath, path));
                return File.Exists(path) ? path : null;
            }
        }

        private bool IsOwnServerRunning()
        {
            try
            {
                return serverProcess != null && !serverProcess.HasExited;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
        #endregion
    }
}
