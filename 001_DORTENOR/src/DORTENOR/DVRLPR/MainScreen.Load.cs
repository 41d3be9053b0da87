/*
 * Load handler for the main window, run once in a fixed order. The kit and its event handlers come
 * before the dock windows; the five dock windows are created before the saved layout is read,
 * because the layout's callback turns saved entries into these windows. The database check,
 * timers, core configuration and optional web server follow, and Initialized is set only at the
 * end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DVRClientKitModule;
using EmbeddedHttpd;
using WeifenLuo.WinFormsUI.Docking;

namespace DORTENOR.DVRLPR
{
	public partial class MainScreen
	{
		_DVRClientKitEvents_EventProvider _dvrKitEvents;

		/// <summary>
		/// Sets the program up: window placement, the DVR client kit and its events, the dock
		/// windows and their saved layout, the database, the timers, the configured servers and
		/// cameras, and the web server when enabled.
		/// </summary>
		private void MainScreen_Load(object sender, EventArgs e)
		{
			Log.Trace(this, "Begin");
			var settings = Properties.Settings.Default;
			// The dock panel fills what the tool strips leave. The strips get their rows (menu,
			// standard, layout) and their panel is as high as all of them: not every ToolStripPanel
			// places them from their saved locations or sums the rows itself.
			dockPanel1.BringToFront();
			if (settings.tsMainScreenSaved)
				ToolStripManager.LoadSettings(this);
			var stripPanel = tscDumy.TopToolStripPanel;
			stripPanel.SuspendLayout();
			stripPanel.Controls.Clear();
			stripPanel.Join(mainMenuStrip, 0);
			stripPanel.Join(tsMainStandard, 1);
			stripPanel.Join(tsLayout, 2);
			stripPanel.ResumeLayout(true);
			stripPanel.AutoSize = false;
			// Rows are summed by hand with AutoSize off, e.g. rows of 24, 25 and 25 pixels make
			// the panel and its container 74 high.
			stripPanel.Height = stripPanel.Rows.Sum(row => row.Bounds.Height);
			tscDumy.Height = stripPanel.Height;
			// Empty saved bounds are ignored, and a saved minimized state is not restored so the
			// program never opens minimized.
			if (settings.MainScreenBounds.Width > 0 && settings.MainScreenBounds.Height > 0)
				Bounds = settings.MainScreenBounds;
			if (settings.MainScreenWindowState != FormWindowState.Minimized)
				WindowState = settings.MainScreenWindowState;

			DVRKit = new CDVRClientKit();
			_clientKitVersion = DVRKit.GetType().Assembly.GetName().Version;
			// The provider object holds the kit's event subscriptions; the field keeps it for the
			// window's lifetime.
			_dvrKitEvents = new _DVRClientKitEvents_EventProvider(DVRKit);
			_dvrKitEvents.add_OnServerConnecting(DVRKit_OnServerConnecting);
			_dvrKitEvents.add_OnServerConnected(DVRKit_OnServerConnected);
			_dvrKitEvents.add_OnServerDisconnecting(DVRKit_OnServerDisconnecting);
			_dvrKitEvents.add_OnServerDisconnected(DVRKit_OnServerDisconnected);
			_dvrKitEvents.add_OnSample(DVRKit_OnSample);
			_dvrKitEvents.add_OnExternalEventsRequested(DVRKit_OnExternalEventsRequested);

			treeForm = new ServersCamerasTreeForm(this);
			eventsForm = new EventsForm();
			camHistForm = new RecentHistoryForm();
			videoForm = new CameraVideoForm();
			_debugInfoForm = new DebugInfoForm();
			// All five windows report visibility changes, including the debug window, which the
			// default layout does not show.
			foreach (var form in new DockContent[] { treeForm, eventsForm, camHistForm, videoForm, _debugInfoForm })
				form.VisibleChanged += subForm_VisibleChanged;

			bool layoutLoaded = false;
			if (!string.IsNullOrEmpty(settings.DockingLayout))
			{
				try
				{
					// Trailing NUL characters are cut before the XML is parsed; any failure to
					// load only logs a warning and falls back to the default layout below.
					using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(settings.DockingLayout.TrimEnd('\0'))))
						dockPanel1.LoadFromXml(stream, GetContentFromPersistString);
					layoutLoaded = true;
				}
				catch (Exception ex)
				{
					Log.Warning(this, "Saved window layout not used: " + ex.Message);
				}
			}
			// Default layout: video as the document, tree left, history right, events bottom.
			if (!layoutLoaded)
			{
				videoForm.Show(dockPanel1, DockState.Document);
				treeForm.Show(dockPanel1, DockState.DockLeft);
				camHistForm.Show(dockPanel1, DockState.DockRight);
				eventsForm.Show(dockPanel1, DockState.DockBottom);
			}

			// Zero means no colour was chosen, so the defaults stay.
			if (AppSettings.Default.BaseBackColor != 0)
				BaseBackColor = Color.FromArgb(AppSettings.Default.BaseBackColor);
			if (AppSettings.Default.BaseForeColor != 0)
				BaseForeColor = Color.FromArgb(AppSettings.Default.BaseForeColor);

			_dba = LocalHelpers.Static<DBAdapter>.Value;
			bool dbOk = _dba.IsDatabaseOk();
			menuItem_Investigation.Enabled = dbOk;
			tsbInvestigation.Enabled = dbOk;
			// Without a working database the investigation menu and button stay disabled, and the
			// user may start the setup wizard.
			if (!dbOk && MessageBox.Show(this, Properties.Resources.CheckDBNeedWizard, AppController.AppName,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				StartDBSetupWizard();

			int refreshPeriod = TriggerConfig.Current.RefreshPeriodSeconds;
			// A period of zero or less gives both due time and period of -1 ms, so the timer never
			// fires; otherwise it fires at once and then every period, e.g. 30 s gives 0, 30, 60
			// s.
			_refreshTriggerNumbersTimer = new System.Threading.Timer(RefreshTriggerNumbersTimerCallback, null,
				refreshPeriod > 0 ? TimeSpan.Zero : TimeSpan.FromMilliseconds(-1),
				refreshPeriod > 0 ? TimeSpan.FromSeconds(refreshPeriod) : TimeSpan.FromMilliseconds(-1));
			// Old-record deletion first runs one minute after load, then hourly.
			_deleteOldRecordsTimer = new System.Threading.Timer(DeleteOldRecordsTimerCallback, null, TimeSpan.FromMinutes(1), TimeSpan.FromHours(1));

			LoadCoreConfig();

			// The embedded web server starts only when enabled, on the configured port, with
			// requests handled by ProcessRequest.
			if (AppSettings.Default.HttpdEnabled)
			{
				_httpd = new CHttpd();
				_httpd.OnRequestImpl += ProcessRequest;
				_httpd.Initialize(AppSettings.Default.HttpdPort);
			}

			SetButtonsState();
			Initialized = true;
			Log.Trace(this, "End");
		}
	}
}
