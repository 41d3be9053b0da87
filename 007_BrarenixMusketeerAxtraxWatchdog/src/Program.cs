using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.AxtraxWatchdog
{
    static class Program
    {
        public static CompanySolutionInfo CompanySolution { get; set; }

        public static CultureInfo CurrentUiCulture { get; private set; }
        public static CultureInfo CurrentCulture { get; private set; }
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createdNew;
            // createdNew is true only for the process that created the named mutex. A second instance
            // skips to exit without showing a window.
            var mutex = new Mutex(true, "Server Monitor", out createdNew);
            try
            {
                if (createdNew)
                {
                    RegisterUnhandledExceptions();
                    CompanySolution = new CompanySolutionInfo();

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // The culture must be set before MainForm is constructed, because its
                    // localized resources load with the thread's UI culture at that point.
                    GetTranslation();
                    Application.Run(new MainForm());
                }
            }
            finally
            {
                // Keeps the mutex reachable until Run returns, so it cannot be collected and
                // released early while the window is open.
                GC.KeepAlive(mutex);
            }
        }

        private static void RegisterUnhandledExceptions()
        {
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                var ex = e.ExceptionObject as Exception;
                if (ex is AggregateException)
                {
                    ex = (ex as AggregateException).Flatten();
                }
                RILCommonDebug.DBG(String.Format("UnhandledException - IsTerminating:{0}", e.IsTerminating));
                RILCommonDebug.ErrorLog(ex, true);
            };

            TaskScheduler.UnobservedTaskException += (s, e) =>
            {
                RILCommonDebug.ErrorLog(e.Exception.Flatten(), true);
                e.SetObserved();
            };
        }
        
        public static void GetTranslation()
        {
            try
            {
                RunInfo runInfo = new RunInfo();
                try
                {
                    // If the server cannot be reached, the default RunInfo is kept with its
                    // language set to English (USA). Any later failure is swallowed, so startup
                    // goes on with the thread's existing culture.
                    runInfo = ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetRun();
                }
                catch
                {
                    runInfo.iLanguage = eLanguage.EnglishUSA;
                }

                TranslateWatcdog(runInfo.Culture, runInfo.NeitralCulture);
            }
            catch
            {
            }
        }
        
        public static void TranslateWatcdog(string culture, string neutralCulture)
        {
            CurrentCulture = new CultureInfo(culture);
            // Only the calling thread is changed.
            Thread.CurrentThread.CurrentCulture = CurrentCulture;
            CurrentUiCulture = new CultureInfo(neutralCulture);
            Thread.CurrentThread.CurrentUICulture = CurrentUiCulture;
        }
    }
}
