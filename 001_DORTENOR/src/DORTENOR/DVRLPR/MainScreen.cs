/*
 * Runs the main window that connects to video servers through a client kit, binds each server's
 * cameras to recognition engines, and hosts docked tool windows plus an embedded web page for
 * editing trigger plates. Server wrappers live in the shared static ServerWrappers list. Each
 * wrapper and camera engine keeps its tree node in Tag, and the node's Tag points back, so kit
 * callbacks find a wrapper with IsSameServer and update the node icons. Configuration is read from
 * AppSettings.CoreConfig into wrappers and engines, and the menu actions that change it write it
 * back through SaveCoreConfig, with each password stored encrypted in Uuid. Kit callbacks expect
 * the UI thread and only log an error otherwise, while the two static timers call the database
 * adapter from the thread pool.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using DVRClientKitModule;
using EmbeddedHttpd;
using WeifenLuo.WinFormsUI.Docking;



namespace DORTENOR.DVRLPR
{
    public partial class MainScreen : Form
    {
        /// <summary>
        /// Set in the constructor before InitializeComponent, so static members such as
        /// ShowInvestigationForm can reach the toolbar through it.
        /// </summary>
        public static MainScreen Instance { get; private set; }

        /// <summary>
        /// Shared list of every known server wrapper. Tree nodes, external event lookups and the
        /// saved configuration all follow its contents. LoadCoreConfig replaces it with a new empty
        /// list when loading fails.
        /// </summary>
        public static List<DVRServerWrapper> ServerWrappers = new List<DVRServerWrapper>();
        
        /// <summary>
        /// Client kit object used to turn error numbers into text in LogServerWarning and to read
        /// servers from client files in ImportFromLxdFile.
        /// </summary>
        public static CDVRClientKit DVRKit;
        /// <summary>
        /// Database adapter shared by the timer callbacks, the investigation toggle and the
        /// database wizard. It is disposed at the end of FormClosing.
        /// </summary>
        private static DBAdapter _dba;

        /// <summary>
        /// The trigger refresh timer's schedule is reset by the trigger wizard. Both timers are
        /// disposed in FormClosing only when Initialized is true.
        /// </summary>
        private static System.Threading.Timer _refreshTriggerNumbersTimer;
        private static System.Threading.Timer _deleteOldRecordsTimer;

        /// <summary>
        /// Target of the server and camera menu commands. InitTreeViewCurrentObjects sets it from
        /// the tree selection, and the add and import flows set it too. CurrentCamera is null
        /// whenever a server node, or nothing, is selected.
        /// </summary>
        public DVRServerWrapper CurrentServer;
        public DVRCameraEngine CurrentCamera;

        /// <summary>
        /// When true, closing an initialized window skips the OK/Cancel prompt but still saves the
        /// layout and settings.
        /// </summary>
        public static bool SkipCloseConfirmation;

        private CHttpd _httpd;
        /// <summary>
        /// Session ids handed out after a successful "auth" request. A request is treated as logged
        /// in when one of its LSID cookies parses to a Guid held here, and "logout" removes it.
        /// </summary>
        private List<Guid> _httpd_sessions = new List<Guid>();

        /// <summary>
        /// Pending login invites keyed by invite Guid. Each value is an object array of {creation
        /// DateTime, nonce hex string}. An invite is removed on the first "auth" request that names
        /// it, so each invite allows exactly one attempt.
        /// </summary>
        Dictionary<Guid, object[]> _httpd_invites = new Dictionary<Guid, object[]>();

        private ServersCamerasTreeForm treeForm;
        private EventsForm eventsForm;
        private RecentHistoryForm camHistForm;
        private CameraVideoForm videoForm;
        private DebugInfoForm _debugInfoForm;
        private static InvestigationForm _investigationForm;

        private static Version _clientKitVersion;

        /// <summary>
        /// Per-row states used by the web commit protocol: "list" sends every row as Initial (0),
        /// and the switch in ProcessRequest sorts the rows a client sends back by these values.
        /// </summary>
        private static class State
        {
            public const int Initial = 0;
            public const int Modified = 1;
            public const int Added = 2;
            public const int Deleted = 3;
        }

        /// <summary>
        /// Last Environment.TickCount seen by DVRKit_OnSample, kept so a sign flip of the counter
        /// can be logged. The counter wraps past int.MaxValue after about 24.9 days of uptime.
        /// </summary>
        private int _lastTickCount = Environment.TickCount;

        /// <summary>
        /// When false, FormClosing skips the close prompt and all settings saving and only tears
        /// down servers and the database adapter.
        /// </summary>
        public bool Initialized { get; private set; }

        #region Construction

        public MainScreen()
        {
            Instance = this;
            InitializeComponent();

            Icon = Properties.Resources.LPRFull;
            // Until an EventsForm instance exists, logged errors are shown as message boxes
            // through ShowErrorMessageBoxIfNecessary, so failures during startup are not lost.
            Log.AddListener(ShowErrorMessageBoxIfNecessary);
        }

        #endregion

        /// <summary>
        /// Write-only theme color applied to both the video form and the dock panel background.
        /// videoForm must already exist when it is set.
        /// </summary>
        public Color BaseBackColor
        {
            set
            {
                videoForm.BackColor = value;
                dockPanel1.DockBackColor = value;
            }
        }

        public Color BaseForeColor
        {
            set
            {
                videoForm.ForeColor = value;
            }
        }

        #region DVRKit Callbacks

        /// <summary>
        /// Passed to the dock panel when a saved layout is loaded: each persist string (a form's
        /// type name) maps to the single existing instance of that form. Returning null makes the
        /// panel skip content it does not recognize.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            if (persistString == typeof(ServersCamerasTreeForm).ToString())
                return treeForm;
            else if (persistString == typeof(EventsForm).ToString())
                return eventsForm;
            else if (persistString == typeof(RecentHistoryForm).ToString())
                return camHistForm;
            else if (persistString == typeof(DebugInfoForm).ToString())
                return _debugInfoForm;
            else if (persistString == typeof(CameraVideoForm).ToString())
                return videoForm;
            else
                return null;
        }

        /// <summary>
        /// Image index 2 marks a server node as connecting or disconnecting. Callbacks for servers
        /// not in ServerWrappers change nothing.
        /// </summary>
        private void DVRKit_OnServerConnecting(ICkServer pServer)
        {
            if (InvokeRequired)
            {
                Log.Error(this, "Invalid thread");
                return;
            }

            var dvrServerWrapper = ServerWrappers.FirstOrDefault(t => t.IsSameServer(pServer));
            if (dvrServerWrapper != null)
            {
                TreeNode node = (TreeNode)dvrServerWrapper.Tag;
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
            }
        }

        /// <summary>
        /// On status 0, walks the server's media devices and binds every enabled device whose title
        /// matches a configured engine. It sets the server icon to 3 and the camera icons to 1,
        /// records title-to-identifier pairs, refreshes the live view when any camera was bound,
        /// and then hooks up external events. Any other status is only logged as a warning.
        /// </summary>
        private void DVRKit_OnServerConnected(ICkServer ckServer, int status)
        {
            if (InvokeRequired)
            {
                Log.Error(this, "Invalid thread");
                return;
            }

            if (status == 0/*ccOK*/)
            {
                Log.Debug(this, "Server connected: " + ckServer.Host);
                var dvrServerWrapper = ServerWrappers.FirstOrDefault(t => t.IsSameServer(ckServer));
                if (dvrServerWrapper != null)
                {
                	TreeNode node = (TreeNode)dvrServerWrapper.Tag;
                    node.ImageIndex = 3;
                    node.SelectedImageIndex = 3;
                    int count = 0;
                    // The kit returns the devices as an object array that holds ICkMediaDevice
                    // items.
                    object[] cameras = (object[])ckServer.GetMediaDevices();
                    for (int i = 0; i < cameras.Length; ++i)
                    {
                        ICkMediaDevice camera = (ICkMediaDevice)cameras[i];
                        if (!camera.Enabled)
                            continue;
                        string camTitle = camera.Title;
                        // Devices are matched to engines by exact, case-sensitive title. A device
                        // with no configured engine, or a disabled one, is ignored and left out of
                        // the count.
                        DVRCameraEngine engine = dvrServerWrapper.CameraEngines.FirstOrDefault(t => t.Config.CameraTitle == camTitle);
                        if (engine == null)
                            continue;
						// A repeated connect only logs a warning. The engine is rebound to the new
						// device anyway.
						if (engine.Camera != null)
							Log.Warning(this, "Camera already defined");
						engine.OnConnected(camera);
                        // DVRKit_OnExternalEventsRequested reads this map to fill each event's
                        // Target. A camera title therefore gets a target only after its device has
                        // connected.
                        dvrServerWrapper._connectedCameraTitleIdentifierMap[camera.Title] = camera.GetIdentifier();
					    ++count;
                        TreeNode camTreeNode = (TreeNode)engine.Tag;
						camTreeNode.ImageIndex = 1;
						camTreeNode.SelectedImageIndex = 1;
                    }

                    if (count > 0)
                        videoForm.AssignLiveViewControls();
                    Log.Debug(this, "Cameras connected: " + count);

                    // ConnectExternalEventSource sets cfgChanged through ref when it changes the
                    // wrapper config. Only then is the configuration saved again.
                    bool cfgChanged = false;
                    if (dvrServerWrapper.EnableExternalEventNotifications)
                        dvrServerWrapper.ConnectExternalEventSource(ref cfgChanged);
                    if (cfgChanged)
                        SaveCoreConfig();
                }
            }
            else
            {
                LogServerWarning(Properties.Resources.MsgCaptionServerConError, status);
            }
        }

        /// <summary>
        /// The server's external event source is dropped by title before the icon goes back to the
        /// connecting image (2).
        /// </summary>
        private void DVRKit_OnServerDisconnecting(ICkServer ckServer, int connectionResult)
        {
            if (InvokeRequired)
            {
                Log.Error(this, "Invalid thread");
                return;
            }
            Log.Trace(this, string.Format("Server \"{0}\" disconnecting with code {1}", ckServer.Host, connectionResult.ToString("X8")));
            var dvrServerWrapper = ServerWrappers.FirstOrDefault(t => t.IsSameServer(ckServer));
            if (dvrServerWrapper != null)
            {
                LocalHelpers.Static<DVRExternalEventSources>.Value.RemoveServer(dvrServerWrapper.Title);
                TreeNode node = (TreeNode)dvrServerWrapper.Tag;
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
            }
        }

        /// <summary>
        /// A nonzero result is logged either as the license rejection below or as a warning with
        /// the kit's description. Afterwards every camera node whose engine still holds a device
        /// gets icon 4 and is disconnected, and the live view is reassigned only if any were.
        /// </summary>
        private void DVRKit_OnServerDisconnected(ICkServer ckServer, int connectionResult)
        {
            if (InvokeRequired)
            {
                Log.Error(this, "Invalid thread");
                return;
            }

            var dvrServerWrapper = ServerWrappers.FirstOrDefault(t => t.IsSameServer(ckServer));
            
            if (connectionResult != 0)
            {
				// unchecked is needed because 0x8106002A is above int.MaxValue: the constant
				// becomes a negative int that matches the signed connectionResult.
				if (connectionResult == unchecked((int)0x8106002A))
				{
					Log.Error(this, "Connection rejected by server's license. VMS Pro version is required");
				}
				else
				{
					// The caption falls back to an empty title when the server is not among the
					// known wrappers.
					string title = string.Format(Properties.Resources.MsgCaptionServerDiscError, dvrServerWrapper != null ? dvrServerWrapper.Title : "");
					LogServerWarning(title, connectionResult);
				}
            }
			else
			{
				Log.Debug(this, string.Format("Server \"{0}\" disconnected with code {1}", ckServer.Host, connectionResult.ToString("X8")));
			}

            if (dvrServerWrapper != null)
            {
                TreeNode node = (TreeNode)dvrServerWrapper.Tag;
                int count = 0;
                // Iterates the server node's child tree nodes, not CameraEngines, so it relies on
                // each child node's Tag holding a DVRCameraEngine.
                foreach (TreeNode camNode in node.Nodes)
                {
                    DVRCameraEngine engine = (DVRCameraEngine)camNode.Tag;
                    if (engine.Camera != null)
                    {
                        camNode.ImageIndex = 4;
                        camNode.SelectedImageIndex = 4;
                        engine.OnDisconnected();
                        ++count;
                    }
                }

                if (count > 0)
                    videoForm.AssignLiveViewControls();
                Log.Debug(this, "Cameras disconnected: " + count);
            }
        }

        /// <summary>
        /// Resolves a device to its engine in two steps: the wrapper for the device's server, then
        /// the engine with the same camera title. It returns null if either step finds nothing.
        /// </summary>
        private static DVRCameraEngine FindCameraEngine(ICkMediaDevice camera)
        {
            var server = camera.GetServer();
            var dvrServerWrapper = ServerWrappers.FirstOrDefault(t => t.IsSameServer(server));
            return dvrServerWrapper == null ? null : dvrServerWrapper.CameraEngines.FirstOrDefault(t => t.Config.CameraTitle == camera.Title);
        }

        /// <summary>
        /// Only non-empty video samples reach a camera engine's queue. Empty samples, non-video
        /// samples and samples from cameras without an engine are dropped, and the first two return
        /// before the tick check.
        /// </summary>
        private void DVRKit_OnSample(ICkMediaDevice mediaDevice, ICkSample sample)
        {
            if (InvokeRequired)
            {
                Log.Error(this, "Invalid thread");
                return;
            }

            if (sample.Size == 0)
                return;

            if (!(sample is ICkVideoSample))
                return; // drop non-video samples

            DVRCameraEngine cameraEngine = FindCameraEngine(mediaDevice);
            if (cameraEngine != null)
                cameraEngine.EnqueueSample(sample);

            int currentTickCount = Environment.TickCount;
            // Logs when the counter crosses zero. For example 0x7FFFFFFF followed by 0x80000000
            // gives signs 1 and -1 and one warning. A reading of exactly 0 (sign 0) also counts as
            // a change.
            if (Math.Sign(currentTickCount) != Math.Sign(_lastTickCount))
                Log.Warning(this, string.Format("TickCount sign changed: 0x{0:X} -> 0x{1:X}", _lastTickCount, currentTickCount));
            _lastTickCount = currentTickCount;
        }

        /// <summary>
        /// Answers a server's search for external events: it reads the plate filter and camera
        /// filter, queries recognition history in the requested time range, adds one
        /// CCkExternalEvent per history entry, and then signals completion. Any exception is
        /// logged, and RequestCompleted is not reached in that case.
        /// </summary>
        private void DVRKit_OnExternalEventsRequested(string sGuid, DateTime fFromTime, DateTime fTillTime, CCkExternalEventRequestFilters pFilter, CCkExternalEventRequest pRequest)
        {
            try
            {
                string[] availableFilter = (string[])pFilter.Names;

                // An absent plate filter stays an empty string, which is passed to the database
                // as-is. A null camera filter means all cameras.
                string filterPlate = "";
                string cameraFilter = null;
                foreach (string filter in availableFilter)
                {
                    if (filter == "Plate")
                    {
                        filterPlate = pFilter.GetFilterValue(filter);
                    }
                    else if (filter == "Camera")
                    {
                        cameraFilter = pFilter.GetFilterValue(filter);
                    }
                }

                DBAdapter dba = LocalHelpers.Static<DBAdapter>.Value;
                // The database is queried in local time. Each entry's FromTime is converted back
                // with ToUniversalTime before it is returned.
                fFromTime = fFromTime.ToLocalTime();
                fTillTime = fTillTime.ToLocalTime();

                Log.Debug(this, string.Format("External event request: from {0} to {1}, plate filter - {2}, camera filter - {3}",
                    fFromTime.ToString(), fTillTime.ToString(), filterPlate.Length, cameraFilter));

                // Resolves the camera filter to a database camera id. The row must belong to a
                // wrapper whose ExternalEventSourceGuid equals sGuid and must carry that camera
                // name. The first match wins.
                int? cameraFilterID = null;
                if (cameraFilter != null)
                {
                    List<ServerCameraDBRow> cameras = dba.ReadServerCameras();
                    foreach (DVRServerWrapper server in ServerWrappers)
                    {
                        if (server.ExternalEventSourceGuid == sGuid)
                        {
                            ServerCameraDBRow camera = cameras.Find(delegate(ServerCameraDBRow camera_) { return camera_.ServerName == server.Title && camera_.CameraName == cameraFilter; });
                            if (camera != null)
                            {
                                cameraFilterID = camera.ID;
                                break;
                            }
                        }
                    }
                }

                // When a camera filter was given but matched no camera, no events are added, yet
                // the request is still completed as empty.
                if (cameraFilter == null || cameraFilterID != null)
                {
                    // The count is read first and used as the row limit, so one ReadHistory call
                    // returns every match, newest first.
                    int count = dba.ReadHistoryCount(cameraFilterID, filterPlate, "", fFromTime, fTillTime, null, null);
                    Log.Debug(this, string.Format("Found {0} external events", count));
                    var history = dba.ReadHistory(cameraFilterID, filterPlate, "", fFromTime, fTillTime, null, null, 0, count, "from_time desc");
                    foreach (RecognitionEntry entry in history)
                    {
                        // Example text for plate ABC123 on camera Gate:
                        // "Plate:ABC123\nCamera:Gate".
                        string eventText = string.Concat("Plate:", entry.PlateNumber, "\nCamera:", entry.CameraName);
                        
                        CCkExternalEvent evt = new CCkExternalEvent();
                        evt.Event = eventText;
                        
                        DVRServerWrapper item = ServerWrappers.Find(delegate(DVRServerWrapper serverWrapper) { return serverWrapper.Title == entry.ServerName; });
                        // The server is matched by title. Target is set only when that server has
                        // recorded the camera as connected.
                        if (item != null && item._connectedCameraTitleIdentifierMap.ContainsKey(entry.CameraName))
                        {
                            evt.Target = item._connectedCameraTitleIdentifierMap[entry.CameraName];
                        }
                        // A triggered entry gets the row format registered for its trigger id in
                        // the server's config. The indexer is direct, so a missing id throws into
                        // the catch below.
                        if (entry.TriggerId != null && item != null)
                        {
                            evt.RowFormatIdentifier = (int)item.Config.TriggerRowFormatMap[(int)entry.TriggerId];
                        }

                        evt.Time = entry.FromTime.ToUniversalTime();

                        pRequest.AddExternalEvent(evt);
                    }
                }

                pRequest.RequestCompleted();
            }
            catch (Exception e)
            {
                Log.Error(this, "Failed to handle external event search request: " + e.Message);
            }
        }

        #endregion

        /// <summary>
        /// Looks up the kit's text for the error number and logs it as a warning under the given
        /// caption.
        /// </summary>
        private static void LogServerWarning(string title, int errorNumber)
        {
            string sWarningText = DVRKit.GetExceptionDescription(errorNumber);
            Log.Warning(typeof(DORTENOR.DVRLPR.MainScreen), title + ": " + sWarningText);
        }


        #region Event handlers

        /// <summary>
        /// For an initialized window, asks for confirmation unless SkipCloseConfirmation is set.
        /// Cancel aborts the close before anything is torn down. Otherwise it stops both timers and
        /// saves the tool strips, window placement and dock layout. Clearing the tree, closing the
        /// investigation form and disposing the database adapter happen on every close that is not
        /// cancelled.
        /// </summary>
        private void MainScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            Log.Trace(this, "Begin");
            if (Initialized)
            {
                if (!SkipCloseConfirmation)
                {
                    if (MessageBox.Show(Properties.Resources.ConfirmCloseProgram, AppController.AppName,
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                    {
                        Log.Trace(this, "Form closing canceled");
                        e.Cancel = true;
                        return;
                    }
                }
                // The timers are disposed before anything is released, so no callback starts
                // against a disposed database adapter.
                _refreshTriggerNumbersTimer.Dispose();
                _deleteOldRecordsTimer.Dispose();

                //Save Tool Strip Location
                ToolStripManager.SaveSettings(this);
                Properties.Settings.Default.tsMainScreenSaved = true;

                //Save form placement settings
                Properties.Settings.Default.MainScreenBounds = (WindowState == FormWindowState.Normal) ? Bounds : RestoreBounds;
				Properties.Settings.Default.MainScreenWindowState = WindowState;
                
                //Save dock panel layout
                System.IO.MemoryStream memStream = new System.IO.MemoryStream();
                // The layout is written as UTF-8 XML into memory and stored as a string setting.
                // GetContentFromPersistString maps it back to the forms when the layout is loaded.
                dockPanel1.SaveAsXml(memStream, System.Text.Encoding.UTF8);
                Properties.Settings.Default.DockingLayout = System.Text.Encoding.UTF8.GetString(memStream.ToArray());
                
                Properties.Settings.Default.Save();

                _debugInfoForm.LogProcessMemory();
            }

            ClearTree();
            if (_investigationForm != null)
                _investigationForm.Close();

            if (_dba != null)
                _dba.Dispose();
            Log.Trace(this, "End");
        }


        private void addServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewServer();
        }

        /// <summary>
        /// A cancelled wizard releases any server object it already created. On OK the wrapper is
        /// added to the list and tree, becomes CurrentServer, connects if AutoConnect is set and is
        /// saved. The flow then moves straight to the camera wizard, which works on CurrentServer.
        /// </summary>
        private void AddNewServer()
        {
            WzrdServer wizard = new WzrdServer();
            wizard.KnownDVRServersList = ServerWrappers;
            if (wizard.ShowDialog(this) != DialogResult.OK)
            {
            	if (wizard.NewServer != null)
	                wizard.NewServer.ReleaseServer();
				return;
            }
            ServerWrappers.Add(wizard.NewServer);
            treeForm.AddServer(wizard.NewServer);

            CurrentServer = wizard.NewServer;
            if (wizard.NewServer.Config.AutoConnect)
                wizard.NewServer.Connect();
            
            SaveCoreConfig();
        	this.Refresh();

            AddNewCamera();
        }

        private void addCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewCamera();
        }

        /// <summary>
        /// Does nothing without a CurrentServer. A selected camera preselects the wizard. After OK,
        /// an engine is added only if no engine on the server already has the chosen device's
        /// title. The configuration is saved even when nothing was added.
        /// </summary>
        private void AddNewCamera()
        {
            if (CurrentServer == null)
                return;

            var wizard = new WzrdCamera {SelectedServWrap = CurrentServer};

            if (CurrentCamera != null)
            {
                wizard.SelectedCamEngine = CurrentCamera;
                wizard.SelectedCam = CurrentCamera.Camera;
            }

            if (wizard.ShowDialog(this) != DialogResult.OK)
                return;

            if (!wizard.SelectedServWrap.CameraEngines.Any(t => t.Config.CameraTitle == wizard.SelectedCam.Title))
            {
                // The engine is bound to the device before it is added, so the tree node and the
                // live view see a connected camera.
                wizard.SelectedCamEngine.OnConnected(wizard.SelectedCam);
                
                CurrentServer.AddCamera(wizard.SelectedCamEngine);
                treeForm.AddCamera(wizard.SelectedCamEngine);
                CurrentCamera = wizard.SelectedCamEngine;

                // New plate detections from this engine feed the recent history window.
                wizard.SelectedCamEngine.PlateDetected += camHistForm.Camera_PlateDetected;
                
                wizard.SelectedCamEngine.EnsureRecognition();
                videoForm.AssignNewCameraIfPossible(wizard.SelectedCamEngine);
            }
            SaveCoreConfig();
        }

        /// <summary>
        /// Asks before removing CurrentServer, then saves the reduced configuration.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentServer == null)
                return;

            if (MessageBox.Show(this, string.Format(Properties.Resources.ServerRemoveConfirm, CurrentServer.Title),
                Properties.Resources.MsgCaptionConfirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                RemoveServer(CurrentServer);
                SaveCoreConfig();
            }
        }

        private void removeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, string.Format(Properties.Resources.ServerAllRemoveConfirm, ServerWrappers.Count),
                Properties.Resources.MsgCaptionConfirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                RemoveAllServers();
                SaveCoreConfig();
            }
        }

        /// <summary>
        /// Removes from the end of the list. RemoveServer takes each wrapper out of ServerWrappers,
        /// so the loop ends once the list is empty.
        /// </summary>
        private void RemoveAllServers()
        {
            while (ServerWrappers.Count > 0)
                RemoveServer(ServerWrappers[ServerWrappers.Count - 1]);
        }

        /// <summary>
        /// Order: drop the external event source and unregister it, release the kit server, then
        /// remove the wrapper from the list and its node from the tree.
        /// </summary>
        private void RemoveServer(DVRServerWrapper servWrap)
        {
			LocalHelpers.Static<DVRExternalEventSources>.Value.RemoveServer(servWrap.Title);
			servWrap.UnregisterExternalEventSource();
            servWrap.ReleaseServer();
            ServerWrappers.Remove(servWrap);
            ((TreeNode)servWrap.Tag).Remove();
        }

        /// <summary>
        /// Disposes the engine before detaching it from its server and removing its tree node. The
        /// node is located through treeForm by engine.
        /// </summary>
        private void RemoveCamera(DVRServerWrapper server, DVRCameraEngine camera)
        {
            camera.Dispose();
            server.RemoveCamera(camera);
            treeForm.FindCameraNode(camera).Remove(); 
        }

        /// <summary>
        /// Toggles only between the connected and disconnected states. The connecting and paused
        /// states are ignored here.
        /// </summary>
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentServer != null)
            {
                if (CurrentServer.State == DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTED)
                    CurrentServer.Disconnect();
                else if (CurrentServer.State == DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_DISCONNECTED)
                    CurrentServer.Connect();
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new AboutForm().ShowDialog(this);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Refreshes the selection first. Every item is enabled only when a server is selected, and
        /// then the connect item's text and enabled state follow the server's state. While
        /// connecting it shows the connecting text and is disabled.
        /// </summary>
        private void ctMenuServer_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            InitTreeViewCurrentObjects();

            foreach (ToolStripItem item in ctMenuServer.Items) 
            {
                item.Enabled = (CurrentServer != null);
            }

            if (CurrentServer != null)
            {
                if (CurrentServer.State == DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTED)
                {
                    connectToolStripMenuItem.Text = Properties.Resources.MenuDisconnect;
                    connectToolStripMenuItem.Enabled = true;
                }
                else if (CurrentServer.State == DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_DISCONNECTED)
                {
                    connectToolStripMenuItem.Text = Properties.Resources.MenuConnect;
                    connectToolStripMenuItem.Enabled = true;
                }
                else if (CurrentServer.State == DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTING)
                {
                    connectToolStripMenuItem.Text = Properties.Resources.MenuConnecting;
                    connectToolStripMenuItem.Enabled = false;
                }
                else if (CurrentServer.State == DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_DISCONNECTEDPAUSE)
                {
                    connectToolStripMenuItem.Text = Properties.Resources.MenuConnect;
                    connectToolStripMenuItem.Enabled = true;
                }
            }
        }


        /// <summary>
        /// Flips the camera's recognition flag, applies it through EnsureRecognition, mirrors it on
        /// the menu check and saves the configuration.
        /// </summary>
        private void enabeRecognitionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentCamera == null)
                return;
            CurrentCamera.Config.RecognitionEnabled = !CurrentCamera.Config.RecognitionEnabled;
            CurrentCamera.EnsureRecognition();
            enabeRecognitionToolStripMenuItem.Checked = CurrentCamera.Config.RecognitionEnabled;
            SaveCoreConfig();
        }

        /// <summary>
        /// Removes index 0 repeatedly. RemoveCamera takes it out of CameraEngines, so the count
        /// drops each time until the list is empty.
        /// </summary>
        private void removeAllCamerasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentServer == null)
                return;

            if (CurrentServer.CameraEngines.Count == 0)
                return;

            if (MessageBox.Show(this, string.Format(Properties.Resources.CameraAllRemoveConfirm, CurrentServer.CameraEngines.Count),
                Properties.Resources.MsgCaptionConfirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                while (CurrentServer.CameraEngines.Count > 0)
                    RemoveCamera(CurrentServer, CurrentServer.CameraEngines[0]);

                SaveCoreConfig();
            }
        }

        private void removeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (CurrentCamera == null)
                return;

            if (MessageBox.Show(this, string.Format(Properties.Resources.CameraRemoveConfirm, CurrentCamera.Config.CameraTitle),
                Properties.Resources.MsgCaptionConfirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                RemoveCamera(CurrentServer, CurrentCamera);

                SaveCoreConfig();
            }
        }

        /// <summary>
        /// Exports by copying the settings file as-is. The passwords inside stay in their encrypted
        /// Uuid form. Copy errors are only logged.
        /// </summary>
        private void saveConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = Path.GetFileName(AppSettings.Default.FilePath);
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            dlg.Filter = "Config files (*.config)|*.config|All files (*.*)|*.*";
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                File.Copy(AppSettings.Default.FilePath, dlg.FileName, true);
            }
            catch (Exception ex)
            {
                Log.Error(this, ex.Message);
            }
        }

        /// <summary>
        /// Imports a settings file by discarding all current servers (after a prompt if any exist),
        /// overwriting the settings file, reloading it and rebuilding everything from it. Copy
        /// errors are not caught here.
        /// </summary>
        private void openConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog
                          {
                              Filter = "Config files (*.config)|*.config|All files (*.*)|*.*",
                              RestoreDirectory = true
                          };
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;

            if (ServerWrappers.Count > 0)
            {
                if (MessageBox.Show("All current settings will be lost.\n\nDo you really want to change the settings?",
                                    "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;
            }

            RemoveAllServers();

            File.Copy(dlg.FileName, AppSettings.Default.FilePath, true);
            AppSettings.Default.Reload();
            LoadCoreConfig();
        }

        #endregion

        #region ServerWrappers Config Handling

        /// <summary>
        /// Rebuilds servers and cameras from the XML in CoreConfig. A config with an empty Uuid
        /// takes UserPassword as plain text and encrypts it into Uuid. Otherwise Uuid is decrypted
        /// into Password. Any other failure empties the list and the tree, and the visual state is
        /// refreshed in every case.
        /// </summary>
        private void LoadCoreConfig()
        {
            try
            {
                ClearTree();
                if (AppSettings.Default.CoreConfig != null)
                {
                    var servers = MiscFuncs.DeserializeXml<List<DVRServerConfig>>(AppSettings.Default.CoreConfig);
                    foreach (DVRServerConfig servConfig in servers)
                    {
                        var servWrap = new DVRServerWrapper(servConfig);
                        if (string.IsNullOrEmpty(servConfig.Uuid))
                        {
                            // SaveCoreConfig writes Uuid back from Password and clears
                            // UserPassword, so the plain-text path applies only to configs that
                            // have never been saved this way.
                            servConfig.Uuid = MiscFuncs.Encrypt(servConfig.UserPassword, "cfpw");
                            servConfig.Password = servConfig.UserPassword;
                        }
                        else
                        {
                            try
                            {
                                servConfig.Password = MiscFuncs.Decrypt(servConfig.Uuid, "cfpw");
                            }
                            catch
                            {
                                string errMessage = LocalHelpers._g.W("There was an error decrypting password for server '{0}'", new object[] { servConfig.Title });
                                Log.Error(this, errMessage);

                                // After a failed decrypt the password is blanked and the
                                // properties dialog opens modally in its reduced mode, before the
                                // wrapper joins the list or the tree.
                                servConfig.Password = string.Empty;
                                MessageBox.Show(errMessage + "\r\nPlease update server configuration", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ServerPropertiesDlg dlg = new ServerPropertiesDlg(servWrap);
                                dlg.SetMinMode(true);
                                dlg.ShowDialog();
                            }
                        }
                        ServerWrappers.Add(servWrap);
                        treeForm.AddServer(servWrap);

                        // Engines are created, subscribed to plate history and given their
                        // recognition state before they join the wrapper and the tree.
                        foreach (DVRCameraConfig camConfig in servConfig.CameraConfigList)
                        {
                        	var camEngine = new DVRCameraEngine(servWrap, camConfig);
                            camEngine.PlateDetected += camHistForm.Camera_PlateDetected;
                            camEngine.EnsureRecognition();
                            servWrap.CameraEngines.Add(camEngine);
                            treeForm.AddCamera(camEngine);
                        }
                        // Connects only after all of the server's engines exist, so
                        // OnServerConnected can bind devices to them by title.
                        if (servWrap.Config.AutoConnect) servWrap.Connect();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(this, Properties.Resources.MsgCaptionConfLoadError, ex);
                ServerWrappers = new List<DVRServerWrapper>();
                treeForm.treeView1.Nodes.Clear();
            }
            UpdateVisualElements();
        }

        /// <summary>
        /// Before serializing, each config's Uuid is recomputed from its current Password and
        /// UserPassword is cleared, so only the encrypted form is stored. An empty server list
        /// stores null. A save failure is logged and returns before the video layout is saved or
        /// the controls are refreshed.
        /// </summary>
        private void SaveCoreConfig()
        {
            try
            {
                if (ServerWrappers.Count > 0)
                {
                    var servConfigList = new List<DVRServerConfig>();
                    foreach (var serverWrapper in ServerWrappers)
                    {
                        serverWrapper.Config.Uuid = MiscFuncs.Encrypt(serverWrapper.Config.Password, "cfpw");
                        serverWrapper.Config.UserPassword = string.Empty;
                        servConfigList.Add(serverWrapper.Config);
                    }
                    AppSettings.Default.CoreConfig = MiscFuncs.SerializeXml(servConfigList);
                }
                else
                    AppSettings.Default.CoreConfig = null;

                AppSettings.Default.Save();
            }
            catch (Exception ex)
            {
                Log.Error(this, Properties.Resources.MsgCaptionConfSaveError, ex);
                return;
            }

            videoForm.SaveCurrentLayoutConfig();
            UpdateVisualElements();
        }

        /// <summary>
        /// The remove-all item needs at least one server. The layout buttons depend on the total
        /// camera count: 2x2 is visible when count*2 &gt; 1 (one camera or more), and 3x3 when
        /// count*2 &gt; 4 (three or more). For example, 2 cameras give 4 &gt; 4, which is false, so
        /// 3x3 stays hidden.
        /// </summary>
        private void UpdateVisualElements()
        {
            menuItem_RemoveAllServers.Enabled = (ServerWrappers.Count > 0);

            int totalCameraCount = ServerWrappers.Sum(serverWrapper => serverWrapper.CameraEngines.Count);
            tsbScreen2x2.Visible = totalCameraCount * 2 > 1;
            tsbScreen3x3.Visible = totalCameraCount * 2 > 4;

            videoForm.AssignLiveViewControls();
        }

        #endregion

        #region Tree View

        /// <summary>
        /// Walks ServerWrappers from index 0, disposing and removing each camera node's engine,
        /// then the server node and the wrapper itself. The wrappers are not released here. An
        /// exception stops the walk and leaves the remaining entries in place.
        /// </summary>
        private void ClearTree()
        {
            try
            {
                while (ServerWrappers.Count > 0)
                {
                    TreeNode serverNode = (TreeNode)ServerWrappers[0].Tag;
                    while (serverNode.Nodes.Count > 0)
                    {
                        DVRCameraEngine camEngine = (DVRCameraEngine)serverNode.Nodes[0].Tag;
                        camEngine.Dispose();
                        serverNode.Nodes[0].Remove();
                    }
                    serverNode.Remove();
                    ServerWrappers.RemoveAt(0);
                }
            }
            catch (Exception ex)
            {
                Log.Error(this, Properties.Resources.MsgCaptionCOMrealError, ex);
            }
        }

        /// <summary>
        /// A camera node sets both the camera and its parent's server. Any other node sets the
        /// server and clears the camera. No selection clears both. The as casts give null if a Tag
        /// has another type.
        /// </summary>
        private void InitTreeViewCurrentObjects()
        {
            var treeNode = treeForm.GetCurrentNode();
            if (treeNode != null)
            {
                if (treeNode.Tag is DVRCameraEngine)
                {
                    CurrentServer = treeNode.Parent.Tag as DVRServerWrapper;
                    CurrentCamera = treeNode.Tag as DVRCameraEngine;
                }
                else
                {
                    CurrentServer = treeNode.Tag as DVRServerWrapper;
                    CurrentCamera = null;
                }
            }
            else
            {
                CurrentServer = null;
                CurrentCamera = null;
            }
        }

        #endregion

        /// <summary>
        /// The camera menu is fully enabled only for a camera selection, and the recognition check
        /// mirrors that camera's config.
        /// </summary>
        private void ctMenuCamera_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            InitTreeViewCurrentObjects();
            if (CurrentCamera != null)
            {
                enabeRecognitionToolStripMenuItem.Enabled = true;
                removeToolStripMenuItem1.Enabled = true;
                menuItem_LiveVideo.Enabled = true;
                menuItem_RecentHistory.Enabled = true;
                enabeRecognitionToolStripMenuItem.Checked = CurrentCamera.Config.RecognitionEnabled;

            }
            else
            {
                enabeRecognitionToolStripMenuItem.Enabled = false;
                removeToolStripMenuItem1.Enabled = false;
                menuItem_LiveVideo.Enabled = false;
                menuItem_RecentHistory.Enabled = false;
            }
        }

        /// <summary>
        /// Checks each view item when its window is not Hidden. A window in the Unknown state,
        /// never shown, also counts as checked here.
        /// </summary>
        private void viewToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            menuItem_Structure.Checked = treeForm.DockState != DockState.Hidden;
            menuItem_RecentHistory.Checked = camHistForm.DockState != DockState.Hidden;
            menuItem_Events.Checked = eventsForm.DockState != DockState.Hidden;
            menuItem_LiveVideo.Checked = videoForm.DockState != DockState.Hidden;
        }

        /// <summary>
        /// Runs on a thread-pool thread. Errors are only logged so the timer keeps firing.
        /// </summary>
        private static void RefreshTriggerNumbersTimerCallback(object state)
        {
            try
            {
                _dba.RefreshTriggerNumbers();
            }
            catch (Exception e)
            {
                Log.Error(null, e.Message);
            }
        }

        private void subForm_VisibleChanged(object sender, EventArgs e)
        {
            SetButtonsState();
        }

        /// <summary>
        /// Re-entry guard: a nested call made while Show or Activate is still running returns at
        /// once instead of creating a second form.
        /// </summary>
        private static bool _showInvestigationFormInProgress;
        /// <summary>
        /// Creates the single investigation form, or reuses the open one. A new form clears the
        /// static reference and unchecks the toolbar button when closed. An existing form is
        /// restored, brought forward and refiltered only when an entry is passed.
        /// </summary>
        public static void ShowInvestigationForm(RecognitionEntry entry, bool plateFilter)
        {
            if (_showInvestigationFormInProgress)
                return;
            _showInvestigationFormInProgress = true;
            try
            {
                if (_investigationForm == null)
                {
                    _investigationForm = new InvestigationForm(entry, plateFilter);
                    _investigationForm.Closed += (a, b) =>
                    {
                        _investigationForm = null;
                        Instance.tsbInvestigation.Checked = false;
                    };
                    if (_investigationForm.WindowState == FormWindowState.Minimized)
                        _investigationForm.Restore();
                    _investigationForm.Show();
                    Instance.tsbInvestigation.Checked = true;
                }
                else
                {
                    if (_investigationForm.WindowState == FormWindowState.Minimized)
                        _investigationForm.Restore();
                    _investigationForm.Activate();
                    if (entry != null)
                        _investigationForm.SetFilterByEntry(entry, plateFilter);
                }
            }
            finally
            {
                _showInvestigationFormInProgress = false;
            }
        }

        private void investigationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes the form if it is open and opens it with no filter otherwise, but does
            // nothing while the database adapter reports main-thread re-entry.
            if (_dba.IsMainGuiThreadReentry)
                Log.Trace(this, "Skip main thread reentry");
            else if (_investigationForm == null)
                ShowInvestigationForm(null, false);
            else
                _investigationForm.Close();
        }

        private void databaseSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartDBSetupWizard();
        }

        /// <summary>
        /// Returns true when the wizard was confirmed. The new connection settings are applied at
        /// once, and the investigation commands are enabled only if the database then checks out.
        /// </summary>
        private bool StartDBSetupWizard()
        {
            WzrdDBSetup wizard = new WzrdDBSetup();
            if (wizard.ShowDialog(this) == DialogResult.OK)
            {
                _dba.SetConnectionParameters(wizard.DBProvider, wizard.DbConnectionString, wizard.DBDaysQuota, wizard.DBMbytesQuota);
                bool dbOk = _dba.IsDatabaseOk();
                menuItem_Investigation.Enabled = dbOk;
                tsbInvestigation.Enabled = dbOk;
                return true;
            }
            return false;
        }

        private void structureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToggleVisibility(treeForm);
        }

        private void eventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToggleVisibility(eventsForm);
        }

        private void historyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToggleVisibility(camHistForm);
        }

        /// <summary>
        /// Unknown marks content that was never placed in the dock panel, so it counts as invisible
        /// like Hidden.
        /// </summary>
        public bool IsVisible(DockContent dockForm)
        {
            return dockForm.DockState != DockState.Hidden && dockForm.DockState != DockState.Unknown;
        }

        /// <summary>
        /// Hidden content is reshown where it was. Unknown content needs the panel to be placed in
        /// for the first time. Any visible state is left unchanged.
        /// </summary>
        public void MakeVisible(DockContent dockForm)
        {
            switch (dockForm.DockState)
            {
                case DockState.Hidden: dockForm.Show(); break;
                case DockState.Unknown: dockForm.Show(dockPanel1); break;
            }
        }

        /// <summary>
        /// Same placement rules as MakeVisible, but any visible state is hidden. The toolbar and
        /// menu checks are resynced afterwards.
        /// </summary>
        public void ToggleVisibility(DockContent dockForm)
        {
            switch (dockForm.DockState)
            {
                case DockState.Hidden: dockForm.Show(); break;
                case DockState.Unknown: dockForm.Show(dockPanel1); break;
                default: dockForm.Hide(); break;
            }

            SetButtonsState();
        }

        private void tsbStructure_Click(object sender, EventArgs e)
        {
            ToggleVisibility(treeForm);
        }

        private void tsbEvents_Click(object sender, EventArgs e)
        {
            ToggleVisibility(eventsForm);
        }

        private void tsbHistory_Click(object sender, EventArgs e)
        {
            ToggleVisibility(camHistForm);
        }

        private void tsbInvestigation_Click(object sender, EventArgs e)
        {
            investigationToolStripMenuItem_Click(menuItem_Investigation, e);
        }

        /// <summary>
        /// Toggles the standard toolbar and keeps the menu check in step with it.
        /// </summary>
        private void standardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            menuItem_Standard.Checked = !menuItem_Standard.Checked;
            tsMainStandard.Visible = menuItem_Standard.Checked;
        }

        /// <summary>
        /// Toggles the layout toolbar and keeps the menu check in step with it.
        /// </summary>
        private void screenArrangementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            menuItem_LiveVideoArrangement.Checked = !menuItem_LiveVideoArrangement.Checked;
            tsLayout.Visible = menuItem_LiveVideoArrangement.Checked;
        }

        /// <summary>
        /// Showing the live video sets the 2x2 layout, and hiding it sets 1x1.
        /// </summary>
        private void liveVideoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToggleVisibility(videoForm);
            videoForm.CurrentLayout = videoForm.Visible ? ViewScreenLayout.View2x2 : ViewScreenLayout.View1x1;
            SetButtonsState();
        }

        /// <summary>
        /// Forces the video window visible before changing the layout. It clears any saved toggle
        /// layout so a later ToggleLayout cannot restore an older one.
        /// </summary>
        private void SwitchToLayout(ViewScreenLayout layout)
        {
            MakeVisible(videoForm);
            videoForm.CurrentLayout = layout;
            SetButtonsState();
            _savedToggleLayout = ViewScreenLayout.None;
        }

        /// <summary>
        /// Layout to go back to after ToggleLayout has maximized one camera. None means there is
        /// nothing to restore.
        /// </summary>
        private ViewScreenLayout _savedToggleLayout = ViewScreenLayout.None;

        /// <summary>
        /// Alternates between a multi-camera layout and one maximized camera. For example, from 3x3
        /// it saves View3x3 and maximizes the engine, and the next call restores 3x3. The saved
        /// value is kept, so further calls keep alternating. In 1x1 with nothing saved, a call
        /// changes nothing.
        /// </summary>
        public void ToggleLayout(DVRCameraEngine cameraEngine)
        {
            if (cameraEngine == null)
                throw new ArgumentNullException();
            if (videoForm.CurrentLayout != ViewScreenLayout.View1x1)
            {
                _savedToggleLayout = videoForm.CurrentLayout;
                videoForm.ShowMaximized(cameraEngine);
                SetButtonsState();
            }
            else if (_savedToggleLayout != ViewScreenLayout.None)
            {
                videoForm.CurrentLayout = _savedToggleLayout;
                SetButtonsState();
            }
        }

        private void tsbScreen1x1_Click(object sender, EventArgs e)
        {
            SwitchToLayout(ViewScreenLayout.View1x1);
        }

        private void tsbScreen2x2_Click(object sender, EventArgs e)
        {
            SwitchToLayout(ViewScreenLayout.View2x2);
        }

        private void tsbScreen3x3_Click(object sender, EventArgs e)
        {
            SwitchToLayout(ViewScreenLayout.View3x3);
        }

        #region Helpers

        /// <summary>
        /// Log listener: message boxes appear only for errors and only until the events window
        /// exists to display them.
        /// </summary>
        private static void ShowErrorMessageBoxIfNecessary(Log.MsgType msgType, DateTime time, string msg)
        {
            if (msgType == Log.MsgType.Error && !EventsForm.InstanceCreated)
                MessageBox.Show(msg, Properties.Resources.MsgCaptionApplicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        /// <summary>
        /// The configuration is saved only when the properties dialog returns OK.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentServer != null)
            {
                var dlg = new ServerPropertiesDlg(CurrentServer);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    SaveCoreConfig();
            }
        }

        /// <summary>
        /// Compares the trigger rules before and after the wizard by Id and color. A newly colored
        /// rule gets a row format on every server. A rule whose color changed has its format
        /// removed and re-added. A previously colored rule whose Id is gone has its format removed.
        /// The new rules are then saved and the refresh timer is rescheduled.
        /// </summary>
        private void triggerSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var wizard = new WzrdTrigger();
            if (wizard.ShowDialog(this) != DialogResult.OK)
                return;

            var oldIdToArgbColorMap = new Dictionary<int, int>();
            var updatedAndAddedTriggerIdsList = new List<int>();

            foreach (TriggerActionRule rule in TriggerConfig.Current.TriggerActionRules)
            {
                // Only colored rules are recorded, so row format bookkeeping follows colored rules
                // alone.
                if (rule.ArgbColor != null)
                    oldIdToArgbColorMap[rule.Id] = rule.ArgbColor.Value;
            }

            foreach (TriggerActionRule rule in wizard.Conf.TriggerActionRules)
            {
                updatedAndAddedTriggerIdsList.Add(rule.Id);
                if (rule.ArgbColor != null)
                {
                    if (!oldIdToArgbColorMap.ContainsKey(rule.Id))
                    {
                        foreach (DVRServerWrapper server in ServerWrappers)
                        {
                            server.AddRowFormatForTrigger(rule);
                        }
                    }
                    else if (oldIdToArgbColorMap.ContainsKey(rule.Id) && oldIdToArgbColorMap[rule.Id] != rule.ArgbColor)
                    {
                        foreach (DVRServerWrapper server in ServerWrappers)
                        {
                            server.RemoveRowFormatForTrigger(rule.Id);
                            server.AddRowFormatForTrigger(rule);
                        }
                    }
                }
            }

            // Old colored ids missing from the new rule list are removed from every server.
            foreach (int deletedOrModifiedRuleId in oldIdToArgbColorMap.Keys)
            {
                if (!updatedAndAddedTriggerIdsList.Contains(deletedOrModifiedRuleId))
                {
                    foreach (DVRServerWrapper server in ServerWrappers)
                    {
                        server.RemoveRowFormatForTrigger(deletedOrModifiedRuleId);
                    }
                }
            }

            TriggerConfig.SetCurrentAndSave(wizard.Conf);
            SaveCoreConfig();
            // With a positive period the timer fires at once and then every period. For example,
            // 30 gives an immediate refresh followed by one every 30 seconds. Otherwise -1 ms
            // (infinite) stops it.
            _refreshTriggerNumbersTimer.Change(wizard.Conf.RefreshPeriodSeconds > 0 ? TimeSpan.Zero : TimeSpan.FromMilliseconds(-1), wizard.Conf.RefreshPeriodSeconds > 0 ? TimeSpan.FromSeconds(wizard.Conf.RefreshPeriodSeconds) : TimeSpan.FromMilliseconds(-1));
        }

        /// <summary>
        /// Resyncs the menu and toolbar checks with the windows' dock state and the video layout.
        /// The live video check uses Visible instead of DockState.
        /// </summary>
        private void SetButtonsState()
        {
            menuItem_Structure.Checked = treeForm.DockState != DockState.Hidden;
            menuItem_RecentHistory.Checked = camHistForm.DockState != DockState.Hidden;
            menuItem_Events.Checked = eventsForm.DockState != DockState.Hidden;
            menuItem_LiveVideo.Checked = videoForm.Visible;

            tsbStructure.Checked = treeForm.DockState != DockState.Hidden;
            tsbHistory.Checked = camHistForm.DockState != DockState.Hidden;
            tsbEvents.Checked = eventsForm.DockState != DockState.Hidden;

            tsbScreen1x1.Checked = videoForm.CurrentLayout == ViewScreenLayout.View1x1;
            tsbScreen2x2.Checked = videoForm.CurrentLayout == ViewScreenLayout.View2x2;
            tsbScreen3x3.Checked = videoForm.CurrentLayout == ViewScreenLayout.View3x3;
        }

        #region CHttpd utility methods

        #region processing

        /// <summary>
        /// Handles embedded HTTP requests. The "auth" command trades an invite and hash for a
        /// session cookie. Without a valid session, any other command gets a fresh invite. With a
        /// session, under /trigger_plates, "list" returns the trigger table as JSON, "commit"
        /// writes edits back, and "logout" ends the session. Everything else returns the HTML page.
        /// </summary>
        private byte[] ProcessRequest(Request req)
        {
            // Default reply, returned when an exception escapes any later step.
            byte[] retval = CHttpd.MakeReply(HttpCodes.InternalError, "Bad request");

            try
            {
                if (req.Method != "GET" && req.Method != "POST")
                {
                    //Allow only GET and POST methods
                    return CHttpd.MakeReply(HttpCodes.InternalError, "Only GET/POST are supported");
                }

                string command = string.Empty;
                try
                {
                    // A missing or unreadable "c" parameter leaves the command empty. An empty
                    // command goes to the HTML page branch.
                    command = req.Parameters["c"].ToLowerInvariant();
                }
                catch
                {
                }

                // The JSON body carries a (invite Guid), b (client value) and c (client response).
                if (command == "auth")
                {
                    // authentication request
                    var credentials = LocalHelpers.Static<JsonSvc>.Value.Deserialize<Credentials>(req.Body);
                    var guidValue = credentials.a;
                    var hash = credentials.b;

                    // A malformed Guid throws here and yields the default error reply. An unknown
                    // invite returns null without consuming anything.
                    var invite = new Guid(guidValue);

                    if (!_httpd_invites.ContainsKey(invite))
                        return null;

                    var nonce = _httpd_invites[invite];
                    // The invite is removed before the response is checked, so a wrong response
                    // also uses it up.
                    _httpd_invites.Remove(invite);

                    //authentication check
                    var workPassword = MiscFuncs.Decrypt(AppSettings.Default.HttpdPassword, "ENCRYPTION_KEY_PLACEHOLDER");
                    
                    // build application token hash
                    var passwordBytes = Encoding.UTF8.GetBytes(workPassword);
                    var sha = new SHA256Managed();
                    var passwordHash = sha.ComputeHash(passwordBytes);
                    var nonceHash = sha.ComputeHash(Encoding.UTF8.GetBytes((string)nonce[1]));
                    // Expected response is lower-case hex of SHA-256(hex(SHA-256(password)) +
                    // hex(SHA-256(nonce)) + b). Each hex string is two digits per byte, 64
                    // characters in total.
                    var shaResult = sha.ComputeHash(Encoding.UTF8.GetBytes(LocalHelpers._g.J(passwordHash.Select(b => LocalHelpers._g.W("{0:x2}", b)).ToArray(), string.Empty) + LocalHelpers._g.J(nonceHash.Select(b => LocalHelpers._g.W("{0:x2}", b)).ToArray(), string.Empty) + hash));
                    var checkHash = LocalHelpers._g.J(shaResult.Select(b => LocalHelpers._g.W("{0:x2}", b)).ToArray(), string.Empty);

                    // A mismatch does not return here. It falls through to the session check,
                    // which normally issues a new invite.
                    if (credentials.c == checkHash)
                    {
                        var session = Guid.NewGuid();
                        _httpd_sessions.Add(session);

                        // The new session id goes back as the LSID cookie, and the body "login;;"
                        // tells the client it succeeded.
                        return CHttpd.MakeReply(HttpCodes.Ok, new KeyValuePair<string, string>("Set-Cookie", LocalHelpers._g.W("LSID={0}", session)), "login;;");
                    }
                }

                // check session
                var hasValidSession = false;
                string cookie = null;
                try
                {
                	// An absent header leaves the cookie null, which counts as no session.
                	cookie = req.Headers["cookie"];
                }
                catch
                {
                }
                
                Guid sessionGuid = Guid.Empty;
                if (!string.IsNullOrEmpty(cookie))
                {
	                // Splits the header on ';', trims each item and takes the text after the first
	                // '=' of any item starting with LSID. Items that are not valid Guids are
	                // skipped, and the first Guid held in _httpd_sessions wins.
	                string[] cookieItems = LocalHelpers._g.S(cookie, new char[]{';'}, true);
	                string[] values = cookieItems.Select(c => c.Trim()).ToArray();
                    foreach (string value in values)
                    {
                        if (value.StartsWith("LSID"))
                        {
                            string strGuid = value.Substring(value.IndexOf("=") + 1);
                            Guid vGuid;
                            try
                            {
                                vGuid = new Guid(strGuid);
                            }
                            catch
                            {
                                continue;
                            }

                            if (_httpd_sessions.Contains(vGuid))
                            {
                                sessionGuid = vGuid;
                                hasValidSession = true;
                                break;
                            }
                        }
                    }
                }

                // Only requests with a command are challenged. An empty command passes through
                // without a session and reaches the page branch.
                if (!hasValidSession && command != string.Empty)
                {
                    // no valid session - request to authenticate
                    var rgen = new RNGCryptoServiceProvider();
                    var bytes = new byte[32];
                    // 32 non-zero random bytes become a 64-character hex nonce. It is stored with
                    // the current time under a new invite Guid and sent as
                    // "noauth;;{guid}:{nonce}".
                    rgen.GetNonZeroBytes(bytes);

                    var nonce = LocalHelpers._g.J(bytes.Select(b => LocalHelpers._g.W("{0:x2}", b)).ToArray(), string.Empty);
                    var guid = Guid.NewGuid();

                    _httpd_invites.Add(guid, new object[]{DateTime.Now, nonce});

                    return CHttpd.MakeReply(HttpCodes.Ok, LocalHelpers._g.W("noauth;;{0}:{1}", guid, nonce));
                }

                // The path prefix is compared case-insensitively, so "/TRIGGER_PLATES" also
                // matches.
                if (!req.Path.StartsWith("/trigger_plates", StringComparison.InvariantCultureIgnoreCase))
                {
                    return CHttpd.MakeReply(HttpCodes.InternalError, "Path not found");
                }

                // handle request
                if (command == "list")
                {
                    // Each table row is converted to a WebTriggerEntry and paired with state 0
                    // (Initial). The client sends those states back, changed, on commit.
                    var tbl = LocalHelpers.Static<DBAdapter>.Value.ReadTriggerTable();
                    // serialize datatable rows as web entries with state - default(no changes)
                    var entries = new List<KVPair<WebTriggerEntry, int>>();
                    var count = tbl.Rows.Count;

                    for (var i = 0; i < count; i++)
                        entries.Add(new KVPair<WebTriggerEntry, int>((WebTriggerEntry)tbl.Rows[i], 0));

                    string jsonData = LocalHelpers.Static<JsonSvc>.Value.Serialize(entries);
                    return CHttpd.MakeReply(HttpCodes.Ok, LocalHelpers._g.W("list;;{0}", jsonData));
                }

                if (command == "commit")
                {
                    // Sorts the entries by state. Initial, Modified and Deleted entries rebuild
                    // the stored rows, Modified and Deleted ones are also queued for editing, and
                    // Added ones are only queued. For example, (A,0),(B,1),(C,3),(D,2) stores A, B
                    // and C, edits B, deletes C and appends D.
                    var entries = LocalHelpers.Static<JsonSvc>.Value.Deserialize<List<KVPair<WebTriggerEntry, int>>>(req.Body);
                    var count = entries.Count;
                    var storedEntries = new List<WebTriggerEntry>();
                    var mods = new List<WebTriggerEntry>();
                    var dels = new List<WebTriggerEntry>();
                    var adds = new List<WebTriggerEntry>();

                    for (var i = 0; i < count; i++)
                    {
                        var entry = entries[i];
                        switch (entry.Value)
                        {
                            case State.Initial:
                                storedEntries.Add(entry.Key);
                                break;
                            case State.Modified:
                                storedEntries.Add(entry.Key);
                                mods.Add(entry.Key);
                                break;
                            case State.Deleted:
                                storedEntries.Add(entry.Key);
                                dels.Add(entry.Key);
                                break;
                            case State.Added:
                                adds.Add(entry.Key);
                                break;
                            default:
                                // An unknown state calls the assertion delegate and skips that
                                // entry.
                                LocalHelpers._g.Assert(false).Invoke();
                                break;
                        }
                    }

                    var tbl = LocalHelpers._g.ToDataTable<WebTriggerEntry>(storedEntries);
                    for (var i = 0; i < mods.Count; i++)
                    {
                        foreach (DataRow row in tbl.Rows)
                        {
                            // Rows are matched on their original id version. Only the first
                            // matching row is edited, and only the rev, plate, normalized plate
                            // and tag columns change.
                            if ((int)row["id", DataRowVersion.Original] == mods[i].id)
                            {
                                row["rev"] = mods[i].rev;
                                row["plate_num"] = mods[i].plate_num;
                                row["norm_plate_num"] = mods[i].norm_plate_num;
                                row["plate_tag"] = mods[i].plate_tag;
                                break;
                            }
                        }
                    }

                    for (var i = 0; i < dels.Count; i++)
                    {
                        foreach (DataRow row in tbl.Rows)
                        {
                            if ((int)row["id", DataRowVersion.Original] == dels[i].id)
                            {
                                // Marks the matched row deleted instead of removing it from the
                                // table.
                                row.Delete();
                                break;
                            }
                        }
                    }

                    // add
                    for (var i = 0; i < adds.Count; i++)
                        LocalHelpers._g.AddRow(tbl, adds[i]);

                    // The updated table goes to the database adapter as a whole.
                    LocalHelpers.Static<DBAdapter>.Value.UpdateTriggerTable(tbl);
                    retval = CHttpd.MakeReply(HttpCodes.Ok, "commit;;");

                } 
                else if (command == "logout"){
					// Drops the session and overwrites the cookie with LSID=0. That value fails
					// the Guid parse, so it is skipped on later requests.
					_httpd_sessions.Remove(sessionGuid);
					retval = CHttpd.MakeReply(HttpCodes.Ok, new KeyValuePair<string, string>("Set-Cookie", "LSID=0"), "logout;;");

				}
                else
                {
                    // return html page
                    var data = File.Exists("index.html") ? File.ReadAllText("index.html") : Properties.Resources.TriggerPlatesHtml;
                    retval = CHttpd.MakeReply(HttpCodes.Ok, data);
                }
            }
            catch (Exception e)
            {
                // Failures are logged only at trace level. The client then gets whatever retval
                // holds, which is the default error reply unless a branch had already replaced it.
                Log.Trace(this, e.ToString());
            }

            return retval;
        }

        #endregion

        #endregion

        private void activationWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new WizardActivation().ShowDialog(this);
			
			// After the wizard the license expiry is reread. Once the license is no longer a
			// trial, the wizard menu item is disabled.
			DateTime fDate = RecognitionEngineHelpers.GetLicenseExpireDate();
			if (!RecognitionEngineHelpers.IsTrialLicense(fDate))
				menuItem_ActivationWizard.Enabled = false;
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new OptionsForm().ShowDialog(this);
        }

        private void triggerTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new TriggerPlatesForm().ShowDialog(this);
        }

        private void frameArchiveSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FrameArchiveSetupForm().ShowDialog(this);
        }

        /// <summary>
        /// Timer callback on a thread-pool thread. Errors are logged so the timer keeps running.
        /// </summary>
        private void DeleteOldRecordsTimerCallback(object state)
        {
            try
            {
                _dba.DeleteOldRecords();
            }
            catch (Exception e)
            {
                Log.Error(this, e);
            }
        }

        /// <summary>
        /// Imports from the client configuration file recorded in the registry. A warning is shown
        /// when no existing file is recorded.
        /// </summary>
        private void menuItem_ImportFromDvrClient_Click(object sender, EventArgs e)
        {
            string filePath = GetCurrentDvrClientConfigFilePath();
            if (!String.IsNullOrEmpty(filePath))
            {
                ImportFromLxdFile(filePath);
            }
            else
            {
                MessageBox.Show(this, Properties.Resources.DVRClientConfigurationNotFound,
                    AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void menuItem_ImportFromDvrClientFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "DVR Client Files|*.lxd";
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog(this) != DialogResult.OK)
			{
                return;
			}

            ImportFromLxdFile(dlg.FileName);
        }

        /// <summary>
        /// Opens the HKCU key chain with CreateSubKey, so any missing key is created, and reads
        /// "Document Filename". A missing value, an empty value or a path to a missing file all
        /// return null.
        /// </summary>
        private static string GetCurrentDvrClientConfigFilePath()
        {
            string filePath = null;
            RegistryKey root = Registry.CurrentUser;
            RegistryKey software = root.CreateSubKey("Software");
            RegistryKey A_H_ = software.CreateSubKey("A&H");
            RegistryKey LuxRiot = A_H_.CreateSubKey("LuxRiot");
            RegistryKey Client = LuxRiot.CreateSubKey("Client");
            if (Client != null)
            {
                filePath = (string)Client.GetValue("Document Filename");
            }
            if (filePath == "")
            {
                filePath = null;
            }
            if (filePath != null)
            {
                if (!File.Exists(filePath))
                {
	                filePath = null;
                }
            }
            return filePath;
        }

        /// <summary>
        /// Notes which servers are connected or connecting, asks the kit to read servers from the
        /// file, and reconnects any noted server that has left those states. The user then picks
        /// servers to import. Each chosen one is added with a blank password and connected anew. A
        /// single import leads straight into the camera wizard.
        /// </summary>
        private void ImportFromLxdFile(string lxdFilePath)
        {
            List<DVRServerWrapper> connectedOrConnectingDVRServerWrapperList = new List<DVRServerWrapper>();
            foreach (var server in ServerWrappers)
            {
                if (server.State == DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTED || server.State == DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTING)
                    connectedOrConnectingDVRServerWrapperList.Add(server);
            }

            // Suffix appended to the file path for the kit call.
            string seedKey = "\n{19926DEB-6607-4788-A959-687B68E4F26C}";

            if ((new Version("2.3.0.0") < _clientKitVersion && _clientKitVersion < new Version("2.3.0.7629")) || _clientKitVersion < new Version("2.2.2.152"))
                seedKey = "";

            object[] servers = (object[])DVRKit.CreateServersFromFile(lxdFilePath + seedKey);

            foreach (var server in connectedOrConnectingDVRServerWrapperList)
            {
                if (server.State != DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTED && server.State != DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTING)
                    server.Connect();
            }

            if (servers.Length == 0)
            {
                MessageBox.Show(this, Properties.Resources.NoServersToImport, Properties.Resources.ImportFrom + lxdFilePath,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                ImportConfigForm dlg = new ImportConfigForm(servers, lxdFilePath);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                foreach (var server in dlg.Result)
                {
                    // Imported servers start with an empty password, which SaveCoreConfig then
                    // stores encrypted.
                    server.Config.Password = string.Empty;
                    ServerWrappers.Add(server);
                    treeForm.AddServer(server);

                    CurrentServer = server;
                    // A wrapper that is already connected is disconnected first, so the Connect
                    // below always begins a fresh session.
                    if (CurrentServer.State == DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTED)
                        CurrentServer.Disconnect();
                    CurrentServer.Connect();
                }

                SaveCoreConfig();
                Refresh();

                if (dlg.Result.Count == 1)
                    AddNewCamera();
            }
        }

        /// <summary>
        /// Asks first. A failed deactivation is converted through ConvertIfEngineException, then
        /// logged and shown to the user.
        /// </summary>
        private void deactivateLicenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, Properties.Resources.ConfirmDeactivate, AppController.AppName,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
			{
				return;
            }

            try
            {
                RecognitionEngineHelpers.DeactivateCurrentLicense();
            }
            catch (Exception ex)
            {
                Exception newEx = RecognitionEngineHelpers.ConvertIfEngineException(ex);
                Log.Error(this, newEx);
                MessageBox.Show(newEx.Message, AppController.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
