/*
 * Holds process-wide startup state in static members. The working-directory and single-instance
 * settings must be assigned before Initialize; once it completes, Initialized is true, their
 * setters throw and their getters start working. Initialize stores the application name, can take
 * a mutex named after the application so only one instance runs, switches the current directory
 * and records the calling thread as MainThread. ExitMain undoes the directory change, releases the
 * mutex and ends the process. Any failure inside Initialize, including a second call, is shown in
 * a message box and ends the process with exit code 99.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace DORTENOR.DVRLPR
{
	public class AppController
	{
		#region Public members

		public static string AppName
		{
			get { if (!Initialized) throw new ApplicationException("Not yet initialized");  return _appName; }
		}

		public static string InstallDir
		{
			get { return Application.StartupPath; }
		}

		public static string WrkDir
		{
			get { if (!Initialized) throw new ApplicationException("Not yet initialized");  return _wrkDir; }
			set { if (Initialized) throw new ApplicationException("Already initialized");	if (value == null) throw new ArgumentNullException();	_wrkDir = value; }
		}

        public static bool SingleInstance
        {
            get { if (!Initialized) throw new ApplicationException("Not yet initialized");  return _singleInstance; }
            set { if (Initialized) throw new ApplicationException("Already initialized");   _singleInstance = value; }
        }

        public static bool WaitSingleInstance
        {
            get { if (!Initialized) throw new ApplicationException("Not yet initialized");  return _waitSingleInstance; }
            set { if (Initialized) throw new ApplicationException("Already initialized");   _waitSingleInstance = value; }
        }

        public static bool Initialized
        {
            get;
            private set;
        }

        public static Thread MainThread
        {
            get;
            private set;
        }

		public static void Initialize(string appName)
		{
			try
			{
				if (string.IsNullOrEmpty(appName)) throw new ArgumentException("appName");
				if (_appName != null) throw new ApplicationException("Initialize was already invoked");

				_appName = appName;

				// check single instance
				if (_singleInstance)
				{
					bool createdNew;
					_appMutex = new Mutex(false, appName, out createdNew);

					// With WaitSingleInstance the call blocks until the other instance releases
					// the mutex; otherwise a timeout of 0 fails at once and the process exits with
					// code 98.
					if (!_appMutex.WaitOne(_waitSingleInstance ? -1 : 0))
					{
                        MessageBox.Show("Another application instance is already started", appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						Environment.Exit(98);
					}
				}

				// change directory
				if (_wrkDir != null)
				{
					// Kept so ExitMain can restore the directory that was current before
					// Initialize.
					_savedDirectory = Environment.CurrentDirectory;
					Environment.CurrentDirectory = _wrkDir;
				}

                MainThread = Thread.CurrentThread;
                Initialized = true;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(99);
            }
        }

		public static void ExitMain() 
		{
			if (_savedDirectory != null)
				Environment.CurrentDirectory = _savedDirectory; // restore dir to what it was before

			if (_appMutex != null)
				_appMutex.ReleaseMutex();

			// Exits with whatever Environment.ExitCode holds at this point, which is 0 unless
			// other code set it.
			Environment.Exit(Environment.ExitCode);
		}

		#endregion

		#region Private members

		private static string _savedDirectory;
		private static Mutex _appMutex;

		private static string _wrkDir;
        private static bool _singleInstance;
        private static bool _waitSingleInstance;
		private static string _appName;

        
		#endregion
	}
}
