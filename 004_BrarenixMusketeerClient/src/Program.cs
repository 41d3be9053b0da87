/*
 * Starts the desktop client and manages its lifetime. It shows a splash form, registers with the
 * server and reads its time, checks that the server version matches the client assembly, confirms
 * the server's database connection, applies the server's language and cultures, and runs the logon
 * dialog. After a successful logon it listens to the polling service's connection status so a
 * reconnect can prompt for logon again. It then runs the unused-card automations, starts the
 * camera net client and runs the main form in a loop that can reopen it. Static fields hold
 * session state that other forms read, such as the operator, license, cultures and main form, and
 * teardown goes through RemoveRemoting and CloseApplication.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.IO;
using eOperatorAuthorized = Brarenix.Musketeer.Shared.ACEntities.eOperatorAuthorized;
using eAutomationOption = Brarenix.Musketeer.Shared.ACEntities.eAutomationOption;
using eLanguage = Brarenix.Musketeer.Shared.ACEntities.eLanguage;
using Brarenix.Musketeer.Shared.ACCSInterface;
using ServiceConsumptionObject;
using Brarenix.Reporting;
using System.Diagnostics;
using Brarenix.Musketeer.Shared.DahuaCamera;
using WPF = System.Windows;
using WPFThreading = System.Windows.Threading;

namespace Brarenix.Musketeer.Client
{
    public static class Program
    {
        private static readonly TimeSpan CONNECT_TIMEOUT = new TimeSpan(0, 0, 10);
        /// <summary>
        /// Holds the server time read by InitRemoting; it stays at MinValue when that read fails,
        /// and that is what makes InitRemoting report failure.
        /// </summary>
        public static DateTime dtClientStart = DateTime.MinValue;
        public static string _computerName = SystemInformation.ComputerName;
        public static readonly object objNetworksLock = new object();
        public static readonly object objPanelsLock = new object();
        private static readonly object objCloseLock = new object();
        public static readonly object objHikVisionServersLock = new object();
        public static CompanySolutionInfo CompanySolution = new CompanySolutionInfo();
        /// <summary>
        /// Owner window for the startup dialogs (server problem, database warning, logon);
        /// CloseApplication closes and disposes it if it is still set.
        /// </summary>
        private static Form frmSplashObj;
        public static frmMain frmMainObj;
        /// <summary>
        /// Cleared before every run of the main form in MainLoop, so the form reopens only when
        /// something sets this to true during that run.
        /// </summary>
        public static bool IsOpen = false;
        /// <summary>
        /// While true, CheckServerLogin shows no logon dialog after a reconnect.
        /// </summary>
        public static bool isLoginActivated = false;
        public static string[] serverIps;
        public static eLanguage _eLanguage = eLanguage.English;
        public static OperatorInfo curOperator;
        public static IntellilockInfo _LicenseInfo;
        public static String _ServerPCName = "";

        /// <summary>
        /// Set from the server's run settings in UpdateCulture; when true, CardDeletion skips all
        /// card automations.
        /// </summary>
        public static bool TimeKeeper { get; set; }
        public static Helpers.AutoLogoutManager AutoLogoutManager { get; set; }


        /// <summary>
        /// Gets the client culture.
        /// </summary>
        /// <value>
        /// The client culture.
        /// </value>
        public static CultureInfo CurrentUiCulture { get; private set; }

        /// <summary>
        ///  Gets the server culture.
        /// </summary>
        /// <value>
        /// The server culture.
        /// </value>
        public static CultureInfo CurrentCulture { get; private set; }

        [STAThread]
        public static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                string moduleName = typeof(Program).Assembly.GetName().Name + ".exe";
                RILCommonDebug.DBG("Start init remoting");
                CompanySolution = new CompanySolutionInfo();
                // The splash is shown before any server call so that the remoting failure and
                // logon dialogs have an owner window.
                frmSplashObj = Program.ShowSplash();
                // If registration or the server time read fails, the user is offered the
                // configuration tool and the client exits without calling InitProgram.
                if (!InitRemoting())
                {
                    frmSplashObj.SafeInvoke(() =>
                    {
                        DialogResult result = MessageBox.Show(frmSplashObj, Resources.Strings.strWrongServerAddressPressOKToCloseClient + "\n" + Resources.Strings.strAndToOpenConfigurationTool, Resources.Strings.strServerConnectionProblem, MessageBoxButtons.OK);
                        if (result == DialogResult.OK)
                        {
                            // Strips the client folder name from the working directory and keeps
                            // everything up to the last backslash before appending the tool
                            // folder; for example, "D:\Suite\<client folder>\bin" becomes
                            // "D:\Suite\" plus the tool folder name.
                            string fileName = Directory.GetCurrentDirectory().Replace("AxTraxNG Client", "");
                            int lastSlash = fileName.LastIndexOf("\\");
                            fileName = fileName.Substring(0, lastSlash + 1) + "AxTraxNG Configuration Tool";
                            if (Directory.Exists(fileName))
                            {
                                ConfigurationToolRun(fileName);
                            }
                            else
                            {
                                // Fallback that applies the same replacement to the executable's
                                // startup path and appends the tool folder directly, for example
                                // "D:\Suite\<client folder>" becomes "D:\Suite\" plus the tool
                                // folder name.
                                fileName = Application.StartupPath.Replace("AxTraxNG Client", "") + "AxTraxNG Configuration Tool";
                                if (Directory.Exists(fileName))
                                {
                                    ConfigurationToolRun(fileName);
                                }
                            }
                            frmSplashObj.Close();
                        }
                    });
                    CloseApplication("");
                    return;
                }
                // InitProgram returns true only after the version check and the database check
                // pass and the logon dialog closes with OK.
                if (InitProgram())
                {
                    // Subscribing only after logon means that a later reconnect calls
                    // CheckServerLogin, which prompts again if the server has dropped this
                    // session.
                    PoolingServiceHandling.Instance.ConnectionStatus += Program_ConnectionStatus;
                    CardDeletion();
                    InitDahuaClient();
                    MainLoop();
                }
                else
                {
                    // The failed-startup path releases the service connections and wrappers here,
                    // because reaching the main loop is the only way CloseApplication would run
                    // next.
                    RemoveRemoting();
                    EventManager.Instance.RemoveAllWrappers();
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Failures while starting the camera client are only logged, so the main form still opens.
        /// </summary>
        private static void InitDahuaClient()
        {
            try
            {
                DahuaNetClient.Instance.InitNetClient();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Appends the tool's executable name to the given folder and starts it; a start failure is
        /// logged and the client goes on closing.
        /// </summary>
        private static void ConfigurationToolRun(string fileName)
        {
            try
            {
                fileName += "\\AxTraxConfigTool.exe";
                ProcessStartInfo processStartInfo = new ProcessStartInfo(fileName);
                Process process = new Process();
                process.StartInfo = processStartInfo;
                process.Start();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        private static Form ShowSplash()
        {
            AutoResetEvent resetEvent = new AutoResetEvent(false);
            frmSplash splash = new frmSplash(() => resetEvent.Set());
            splash.Show();
            // Pumps pending window messages each time the splash signals within 100 ms; the first
            // 100 ms wait without a signal ends the loop and returns the shown splash.
            while (resetEvent.WaitOne(100))
            {
                Application.DoEvents();
            }
            return splash;
        }


        private static void Program_ConnectionStatus(bool connected)
        {
            if (connected)
            {
                CheckServerLogin();
            }
        }

        public static System.Reflection.Assembly ClientAssembly { get { return typeof(Program).Assembly; } }
        public static Version ClientVersion { get { return ClientAssembly.GetName().Version; } }

        public static bool InitProgram()
        {
            // check server version
            DialogResult result;
            Version objServerVersion = frmServerRequest.mProtocol_GetServerVersion();
            Version client = ClientVersion;
            if (objServerVersion == null || objServerVersion.Major != client.Major || objServerVersion.Minor != client.Minor || objServerVersion.MajorRevision != client.MajorRevision ||
                    objServerVersion.Revision != client.Revision)
            {
                CloseApplication(Resources.Strings.strWrongServerVersion);
                return false;
            }

            // The license and server IP are stored in static state for use by other code during
            // the session.
            _LicenseInfo = frmServerRequest.Get_License_Info();
            PacketHelper.ServerIP = frmServerRequest.mProtocol_GetServerIP();
            // If the server reports that its database connection was not created, the message is
            // shown on the splash and the client removes its connections and exits.
            if (!frmServerRequest.Backup_GetConnectionCreated())
            {
                frmSplashObj.SafeInvoke(() =>
                {
                    MessageBox.Show(frmSplashObj, ErrorMessagesStrings.strDatabaseDisconnected, Resources.Strings.strServerConnectionProblem, MessageBoxButtons.OK);
                    frmSplashObj.Close();
                });
                try
                {
                    RemoveRemoting();
                }
                catch { }
                CloseApplication("");
                return false;
            }
            // Applied before the logon dialog is shown; this also sets TimeKeeper, which
            // CardDeletion reads after logon.
            UpdateCulture();
            // Cancel is the default, so if the logon dialog never assigns a result, InitProgram
            // reports failure.
            result = DialogResult.Cancel;
            frmSplashObj.SafeInvoke(() =>
            {
                using (frmLogon objLogon = new frmLogon())
                {
                    result = objLogon.ShowDialog(frmSplashObj);
                }
                frmSplashObj.Close();
            });

            return result == DialogResult.OK;
        }

        public static void CheckServerLogin()
        {
            // The prompt appears only when the server says this consumer is not logged in and no
            // logon is already active.
            if (PoolingServiceHandling.Instance._service.isLogin((PoolingServiceHandling.Instance.ConsumerName)) == false)
                if (isLoginActivated == false)
                    frmMainObj.SafeInvoke(() =>
                    {
                        // Dims the main form to 20% opacity behind the modal logon and restores it
                        // once the dialog closes.
                        frmMainObj.Opacity = .2;
                        using (frmLogon objLogon = new frmLogon())
                        {
                            DialogResult result = objLogon.ShowDialog(frmMainObj);
                            frmMainObj.Opacity = 1;
                            // OK keeps the session. Any other result drops the service
                            // connections, wrappers and tray icon, then exits the message loop.
                            if (result == DialogResult.OK)
                            { }
                            else
                            {
                                RemoveRemoting();
                                EventManager.Instance.RemoveAllWrappers();
                                frmMainObj.notifyIcon.Dispose();

                                Application.Exit();
                            }
                        }
                    });
        }

        /// <summary>
        /// Runs the server's card automations once after logon, acting on each automation's card
        /// list according to its option.
        /// </summary>
        private static void CardDeletion()
        {
            try
            {
                // Only Master operators run the automations, and only when the server is not in
                // TimeKeeper mode.
                if (curOperator.Users == eOperatorAuthorized.Master && !TimeKeeper)
                {
                    CardAutomationInfo[] infos = frmServerRequest.CardAutomations_GetCardAutomationsWithCards(true);
                    // Automations with a null card list are skipped; an empty list reaches the
                    // switch but produces no action in any case.
                    foreach (CardAutomationInfo cardInfo in infos.Where(cardAut => cardAut.Cards != null))
                    {
                        // Each automation has its own try block, so one failing server call or
                        // mail does not stop the rest.
                        try
                        {
                            switch (cardInfo.eAutomationOption)
                            {
                                // Deletes every card and logs one message per card; this case does
                                // not mark the cards as shown.
                                case eAutomationOption.Delete:
                                    foreach (var card in cardInfo.Cards)
                                    {
                                        frmServerRequest.Cards_DeleteCard(card.ID);
                                        MessageInfo mInfo = new MessageInfo(Resources.Strings.strDelete_card_automatically, Resources.Strings.GetEngByName("strDelete_card_automatically"), Resources.Strings.strCard, Resources.Strings.GetEngByName("strCard"), card.tDesc, card.tDesc, 0, CompanySolution.tSoftwareName, 0, _computerName);
                                        frmServerRequest.Message_InsertMessage(mInfo);
                                    }
                                    break;
                                // Builds one line per card followed by the software name, computer
                                // name and signature; two cards A and B give "A <unused since>
                                // <date>\nB <unused since> <date>\n<software>
                                // <computer>\n<signature>".
                                case eAutomationOption.SendMail:
                                    if (cardInfo.Cards.Length > 0)
                                    {
                                        var Message = cardInfo.Cards.Aggregate("", (cur, card) => cur + card.tDesc + " " + Resources.Strings.strCard_unused_since + " " + card.dtLastUsed.ToShortDateString() + "\n") + CompanySolution.tSoftwareName + " "
                                                + _computerName + "\n" + cardInfo.tSignature;
                                        // The cards are marked as shown only when the mail is
                                        // sent, so a failed send leaves them to be reported again.
                                        if (MailHelper.SendMail(Message,
                                            Resources.Strings.strUnused_card, new string[] { cardInfo.tEmailTo }))
                                        {
                                            frmServerRequest.Cards_MarkCardsAsShown(cardInfo.Cards.Select(card => card.ID).ToArray(), cardInfo.ID);
                                        }
                                    }
                                    break;
                                // Opens a modal dialog listing this automation's cards.
                                case eAutomationOption.ShowReturnConfirmation:
                                    if (cardInfo.Cards.Length > 0)
                                    {
                                        frmCardDeletion frm = new frmCardDeletion(cardInfo);
                                        frm.ShowDialog();
                                    }
                                    break;
                                // Writes one message-log entry per unused card, then marks the
                                // whole list as shown in a single call.
                                case eAutomationOption.SaveToMessageLog:
                                    foreach (var card in cardInfo.Cards)
                                    {
                                        MessageInfo mInfo = new MessageInfo(Resources.Strings.strCard_unused_since + " " + card.dtLastUsed.ToShortDateString(), Resources.Strings.GetEngByName("strUnused_card"), Resources.Strings.strCard, Resources.Strings.GetEngByName("strCard"), card.tDesc, card.tDesc, 0, CompanySolution.tSoftwareName, 0, _computerName);
                                        frmServerRequest.Message_InsertMessage(mInfo);
                                    }
                                    frmServerRequest.Cards_MarkCardsAsShown(cardInfo.Cards.Select(card => card.ID).ToArray(), cardInfo.ID);
                                    break;

                            }
                        }
                        catch (Exception ex)
                        {
                            RILCommonDebug.ErrorLog(ex);
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Loads the server's run settings into this thread and into static state: language,
        /// formatting and UI cultures, server PC name, TimeKeeper mode and hex card presentation.
        /// </summary>
        public static void UpdateCulture()
        {
            XmlEnumerator.ResetSwap();
            RunInfo run = frmServerRequest.Run_GetRun();
            _eLanguage = run.iLanguage;
            CustomDatePicker.IsFarsi = (int)_eLanguage == 41;
            // The server supplies two culture names: Culture sets formatting on this thread and
            // NeitralCulture sets the UI culture. Both are also exposed through the properties.
            CurrentCulture = new CultureInfo(run.Culture);
            Thread.CurrentThread.CurrentCulture = CurrentCulture;
            CurrentUiCulture = new CultureInfo(run.NeitralCulture);
            Thread.CurrentThread.CurrentUICulture = CurrentUiCulture;
            _ServerPCName = MainHelper.ServerPCName();
            TimeKeeper = run.bTimeKeeper;
            // Switches card number presentation to hexadecimal according to the server setting.
            CardInfo.HexValue = run.bHEXACardsPresentation;
        }

        private static void MainLoop()
        {
            try
            {
                RILCommonDebug.DBG("MainLoop");
                // A WPF application object with explicit shutdown is not ended by closing a WPF
                // window. It must exist before RegisterUnhandledExceptions, which reads
                // WPF.Application.Current.
                WPF.Application objApp = new WPF.Application();
                objApp.ShutdownMode = WPF.ShutdownMode.OnExplicitShutdown;
                RegisterUnhandledExceptions();
                do
                {
                    IsOpen = false;
                    frmMainObj = new frmMain();
                    // Each run blocks until the main form closes, and remoting is removed after
                    // every run, including runs that the loop repeats.
                    Application.Run(frmMainObj);
                    RemoveRemoting();
                } while (IsOpen);
                EventManager.Instance.RemoveAllWrappers();
                frmMainObj.notifyIcon.Dispose();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            // Reached after the loop or after a logged exception, so the client always closes
            // here.
            CloseApplication("");
        }

        private static void RegisterUnhandledExceptions()
        {
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                Exception ex = e.ExceptionObject as Exception;
                // An AggregateException is flattened so that nested task failures are logged as
                // one list.
                if (ex is AggregateException)
                    ex = (ex as AggregateException).Flatten();
                RILCommonDebug.DBG(string.Format("UnhandledException - IsTerminating:{0}", e.IsTerminating));
                RILCommonDebug.ErrorLog(ex);
            };
            TaskScheduler.UnobservedTaskException += (s, e) =>
            {
                RILCommonDebug.ErrorLog(e.Exception.Flatten());
                // Marking the exception observed keeps an unobserved task failure from escalating
                // to the process.
                e.SetObserved();
            };
            WPF.Application.Current.DispatcherUnhandledException += (s, e) =>
            {
                RILCommonDebug.ErrorLog(e.Exception);
                // Marking the exception handled keeps the WPF dispatcher running; the message is
                // shown only once the main form exists.
                e.Handled = true;
                if (frmMainObj != null)
                {
                    MessageBox.Show(frmMainObj, e.Exception.Message, Resources.Strings.strReports);
                }
            };
        }

        /// <summary>
        /// Each stage has its own try block, so a failure removing wrappers still lets the service
        /// connections be released.
        /// </summary>
        public static void RemoveRemoting()
        {
            try
            {
                EventManager.Instance.RemoveAllWrappers();
            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
            try
            {
                CallBackServiceHandling.Instance.Dispose();
                // The operator is disconnected through the polling service before that service is
                // disposed, because the disconnect call uses its _service.
                PoolingServiceHandling.Instance._service.DisConnectOperator(PoolingServiceHandling.Instance.ConsumerName);
                PoolingServiceHandling.Instance.Dispose();

            }
            catch (Exception ex) { RILCommonDebug.ErrorLog(ex); }
        }

        /// <summary>
        /// Registers the client as a visual subscriber and reads the server time.
        /// </summary>
        /// <returns></returns>
        public static bool InitRemoting()
        {
            try
            {


                CallBackServiceHandling.Instance.SetSubsciberType(SubsciberListEnum.Visual);
                dtClientStart = frmServerRequest.mProtocol_GetServerTime();
                // Success means a real server time was read; MinValue counts as failure, and so
                // does any exception.
                return dtClientStart != DateTime.MinValue;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return false;
        }

        public static bool CheckServer()
        {
            try
            {
                // Any exception from the alive call counts as the server being unreachable.
                PoolingServiceHandling.Instance._service.ShowThatAlive();
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// Shows the message if one is given, closes the splash, removes event wrappers, cleans up
        /// the camera client and exits the WinForms message loop.
        /// </summary>
        public static void CloseApplication(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                try
                {
                    // The title is the main form's text when the main form exists and the software
                    // name otherwise; display errors are ignored.
                    MessageBox.Show(msg, frmMainObj == null ? CompanySolution.tSoftwareName : frmMainObj.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch { }
            }
            if (frmSplashObj != null)
            {
                try
                {
                    // The splash is closed and disposed through SafeInvoke, and any failure is
                    // ignored so shutdown continues.
                    frmSplashObj.SafeInvoke(() =>
                        {
                            frmSplashObj.Close();
                            frmSplashObj.Dispose();
                        });
                }
                catch { }
            }
            EventManager.Instance.RemoveAllWrappers();

            DahuaClientCleanUp();
            Application.Exit();
        }

        private static void DahuaClientCleanUp()
        {
            try
            {
                // Cleanup errors are swallowed so that Application.Exit still runs.
                DahuaNetClient.Instance.CleanupNetClient();
            }
            catch { }
        }
    }
}
