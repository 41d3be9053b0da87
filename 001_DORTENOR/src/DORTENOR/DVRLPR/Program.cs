using System;
using System.IO;
using System.Windows.Forms;

namespace DORTENOR.DVRLPR
{
	static class Program
	{
		/// <summary>Version of the settings file this program writes.</summary>
		const int SettingsVersion = 1;

		/// <summary>
		/// Thrown on purpose to stop a grid's default handling (double click on a column divider);
		/// the thread exception handler drops it.
		/// </summary>
		public class DataGridWorkaroundException : Exception
		{
		}

		/// <summary>
		/// One instance per user: the working folder holds the settings, the log and the default
		/// database; settings go through FileSettingsProvider.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			string wrkDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DVRLPR");
			Directory.CreateDirectory(wrkDir);
			AppController.WrkDir = wrkDir;
			AppController.SingleInstance = true;
			AppController.Initialize("DVRLPR");

			Log.Initialize(Path.Combine(wrkDir, "DVRLPR.log"));

			var provider = (FileSettingsProvider)Properties.Settings.Default.Providers["FileSettingsProvider"];
			provider.ApplicationName = AppController.AppName;
			provider.FilePath = Path.Combine(wrkDir, "DVRLPR.config");
			provider.Version = SettingsVersion;
			AppSettings.Default.FilePath = Path.Combine(wrkDir, "DVRLPR.config");

			Log.FileLevel = AppSettings.Default.LogFileLevel;
			Log.MaxFileSizeKbytes = AppSettings.Default.MaxLogFileSizeKBytes;
			Log.MaxFileCount = AppSettings.Default.MaxLogFileCount;
			MiscFuncs.SetAppCultureForCurrentThread();

			Application.ThreadException += (s, e) =>
			{
				if (!(e.Exception is DataGridWorkaroundException))
					Log.Error(null, e.Exception);
			};
			Application.Run(new MainScreen());
			AppController.ExitMain();
		}
	}
}
