/*
 * Wraps one client-kit server: it pushes host, credentials and auto-reconnect from DVRServerConfig
 * to the server object, keeps the camera engines attached to it and manages an external event
 * source on that server. Connected cameras are tracked in a title-to-identifier map, which
 * supplies the registered targets and each event's target. ConnectExternalEventSource registers
 * the source when needed, connects it, adds colored row formats for trigger rules and publishes
 * the wrapper to DVRExternalEventSources, so events routed by server title reach OnExternalEvent.
 * ReleaseServer clears the server reference, leaving the wrapper unusable afterwards.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Security.Cryptography;


namespace DORTENOR.DVRLPR
{
    [Serializable]
    public class DVRServerWrapper
    {
        #region fields
        /// <summary>
        /// Client-kit server handle, set by either constructor and nulled by ReleaseServer; members
        /// that use it fail after that.
        /// </summary>
        private DVRClientKitModule.ICkServer _ckServer;
        /// <summary>
        /// Connected external event source, null until ConnectExternalEventSource or
        /// SetExternalEventSourceGuid succeeds and reset by UnregisterExternalEventSource. While it
        /// is null, the server-side part of target, row-format and event calls is skipped.
        /// </summary>
        private DVRClientKitModule.ICkExternalEventSource _ckExternalEventSource;
        public readonly DVRServerConfig Config;
        public object Tag;

        // List of devices in LPR that are connected. Since LPR may not immediately
        // know that a device removal event occurs in the server, this list must be updated
        // manually by the DVRServerWrapper which handles connect and remove events.
        // This is important later when registering an external event source
        // and knowing what targets/cameras we are sending events for.
        // If what was previously registered hangs around, it can cause tracking
        // problems if we don't know about that removal event and include stale cameras.
        public Dictionary<string, string> _connectedCameraTitleIdentifierMap = new Dictionary<string, string>();

        #endregion

        #region properties
        /// <summary>
        /// Engines for this server's cameras; AddCamera and RemoveCamera keep it in step with
        /// Config.CameraConfigList, and ReleaseServer disposes each one.
        /// </summary>
        public readonly List<DVRCameraEngine> CameraEngines = new List<DVRCameraEngine>();

        public DVRClientKitModule.DVRCLIENTKIT_SERVER_STATE State
        {
            // Queried from the server on every read, not cached.
            get { return _ckServer.GetServerState(); }
        }

        public object[] GetMediaDevices()
        {
            // The server's device collection is cast to an object array, so a different returned
            // type makes the cast throw.
            return (object[])_ckServer.GetMediaDevices();
        }

        public string Title
        {
            get { return Config.GetTitle(); }
        }

        public override string ToString()
        {
            return Config.GetTitle();
        }
        #endregion

        #region methods
        /// <summary>
        /// Creates a new server object through MainScreen.DVRKit, naming it with the title followed
        /// by a newline and a fixed GUID string, and applies the config to it at once.
        /// </summary>
        public DVRServerWrapper(DVRServerConfig config)
        {
            if (config == null)
                throw new System.ArgumentNullException();

            Config = config;
            _ckServer = MainScreen.DVRKit.CreateServer(Title + "\n{19926DEB-6607-4788-A959-687B68E4F26C}");
            ApplyConfig();
        }

        /// <summary>
        /// Adopts an existing server object without calling ApplyConfig, so config values first
        /// reach it on Connect.
        /// </summary>
        public DVRServerWrapper(DVRServerConfig config, DVRClientKitModule.ICkServer server)
        {
            if (config == null) throw new System.ArgumentNullException("config");
            if (server == null) throw new System.ArgumentNullException("server");

            Config = config;
            _ckServer = server;
        }

        private void ApplyConfig()
        {
            var _port = Config.Port;
            // Host and port are joined only when the port is non-empty: host "alpha" with port
            // "8080" gives "alpha:8080", and with an empty port just "alpha".
            string _host = Config.Host + (string.IsNullOrEmpty(_port) ? "" : ":" + _port);

            if (_ckServer.Host == _host &&
                _ckServer.UserName == Config.UserName &&
                _ckServer.UserPassword == Config.Password &&
                (_ckServer.AutoReconnect = Config.AutoReconnect))
                return; // no changes on client - no need to apply config

            // All four settings are written even when only one of them differs.
            _ckServer.Host = _host;
            _ckServer.UserName = Config.UserName;
            _ckServer.UserPassword = Config.Password;
            _ckServer.AutoReconnect = Config.AutoReconnect;
        }

        public void Connect()
        {
            // Config is reapplied before each connect, so edits made to Config since construction
            // take effect here.
            ApplyConfig();
            // An ArgumentException from Connect is swallowed; any other exception reaches the
            // caller.
            try { _ckServer.Connect(); }
            catch (System.ArgumentException) { }
        }

        public void Disconnect()
        {
            _ckServer.Disconnect();
        }

        /// <summary>
        /// Both the persisted camera config list and the engine list grow; the camera becomes an
        /// event target only once its device object exists.
        /// </summary>
        public void AddCamera(DVRCameraEngine cameraEngine)
        {
            Config.CameraConfigList.Add(cameraEngine.Config);
            CameraEngines.Add(cameraEngine);
            if (cameraEngine.Camera != null)
                AddTarget(cameraEngine.Camera);
        }

        public void RemoveCamera(DVRCameraEngine cameraEngine)
        {
            Config.CameraConfigList.Remove(cameraEngine.Config);
            // Without a device object, the target is looked up by the configured camera title in
            // the connected-camera map.
            if (cameraEngine.Camera != null)
                RemoveTarget(cameraEngine.Camera);
            else
                RemoveTargetByTitle(cameraEngine.Config.CameraTitle);
            CameraEngines.Remove(cameraEngine);
        }

        public void ReleaseServer()
        {
            // Disconnect is called only while the server is connected or connecting.
            if (_ckServer.GetServerState() == DVRClientKitModule.DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTED ||
                _ckServer.GetServerState() == DVRClientKitModule.DVRCLIENTKIT_SERVER_STATE.DVRCLIENTKIT_SERVER_STATE_CONNECTING)
                _ckServer.Disconnect();

            foreach (DVRCameraEngine cameraEngine in CameraEngines)
                cameraEngine.Dispose();

            // The server is removed from the kit after its camera engines are disposed.
            MainScreen.DVRKit.RemoveServer(_ckServer);
            _ckServer = null;
        }

        public bool IsSameServer(DVRClientKitModule.ICkServer server)
        {
            // Reference comparison against the wrapped server object.
            return server == _ckServer;
        }

        public bool IsValidUser(string username, string pw_hash)
        {
            // Checks the user name and password hash through the server's permissions interface
            // with the fixed scheme string "MD5-u"; only the boolean result is used, not the
            // expiry date or groups.
            DVRClientKitModule.ICkServerPermissions perms = (DVRClientKitModule.ICkServerPermissions)_ckServer;
            Object expireDate = null;
            Object groups = null;
            bool result = perms.QueryAuthorizationEx(username, "MD5-u", ref expireDate, groups, pw_hash);
            return result;
        }

        #region external event sources
        // see DVRServerConfig for where these variables are stored (some are serialized to the config file)
        
        public bool EnableExternalEventNotifications
        {
            get { return Config.EnableExternalEventNotifications; }
        }
        
        public string ExternalEventSourceGuid
        {
            get { return Config.ExternalEventSourceGuid; }
            set { Config.ExternalEventSourceGuid = value; }
        }

        public string ExternalEventSourceTitle
        {
            get { return Config.ExternalEventSourceTitle; }
            set { Config.ExternalEventSourceTitle = value; }
        }

        public bool UseCustomExternalEventSourceGuid
        {
            get { return Config.UseCustomExternalEventSourceGuid; }
            set { Config.UseCustomExternalEventSourceGuid = value; }
        }

        // Caller is responsible for bool configurationChanged is reset before calling this function.
        public bool ConnectExternalEventSource(ref bool configurationChanged)
        {
            // register and connect external event source
            bool hasExternalEventSourceGuid = false;
            // An empty GUID skips the server check, so in that case a source is always registered.
            if (ExternalEventSourceGuid.Length != 0)
                hasExternalEventSourceGuid = _ckServer.IsExternalEventSourceRegistered(ExternalEventSourceGuid);

            if (!hasExternalEventSourceGuid)
            {
                // this will set ExternalEventSourceGuid on successfull register
                var prev = ExternalEventSourceGuid;
                if (!RegisterExternalEventSource())
                    return false;

                // A change is reported only when registration produced a GUID different from the
                // stored one, so the caller can react to the altered config.
                configurationChanged = !prev.Equals(ExternalEventSourceGuid);
            }

            try
            {
                // Connects by the GUID that was either found registered or just returned by
                // RegisterExternalEventSource.
                _ckExternalEventSource = _ckServer.ConnectExternalEventSource(ExternalEventSourceGuid);
                // The title stored in config is taken from the server, replacing any local value.
                ExternalEventSourceTitle = _ckExternalEventSource.Title;

                // add missing row formats to map
                foreach (var rule in TriggerConfig.Current.TriggerActionRules)
                {
                    // Only rules that have a color and no stored row format get one; a rule
                    // already in TriggerRowFormatMap keeps its format.
                    if ((rule.ArgbColor != null) && !Config.TriggerRowFormatMap.ContainsKey(rule.Id))
                    {
                        configurationChanged = true;
                        AddRowFormatForTrigger(rule);
                    }
                }

                // Let other classes know about this Server so that
                // our event sources can route their events appropriately by Server title.
                LocalHelpers.Static<DVRExternalEventSources>.Value.AddServer(this);

                return true;
            }
            catch(Exception exc)
            {
                // Any failure while connecting or adding formats is logged and returns false. The
                // wrapper is then not added to DVRExternalEventSources, so routed events cannot
                // reach it.
                Log.Error(this, "Failed to connect external event source: " + exc);                
            }
            return false;
        }

        public bool SetExternalEventSourceTitle(string title)
        {
            try
            {
                // Returns true only when a source is connected and the title actually differs; the
                // server title is changed before the config copy.
                if (_ckExternalEventSource != null && _ckExternalEventSource.Title != title)
                {
                    _ckExternalEventSource.Title = title;
                    ExternalEventSourceTitle = title;
                    return true;
                }
            }
            catch (Exception exc)
            {
                Log.Error(this, "Failed to update external event source title: " + exc);
            }
            return false;
        }

        public bool SetExternalEventSourceGuid(string guid)
        {
            try
            {
                // An unchanged GUID is a no-op that returns false.
                if (guid != ExternalEventSourceGuid)
                {
                    // But must do this *before* doing anything with the old EventSource, else LicenseKit older than 0.4827
                    // may "forget" this EventSource.
                    DVRClientKitModule.ICkExternalEventSource newEventSource = _ckServer.ConnectExternalEventSource(guid);

                    // If connecting to the new GUID threw, control never gets here, and the old
                    // source and config stay as they were.
                    _ckServer.UnregisterExternalEventSource(ExternalEventSourceGuid);
                    _ckExternalEventSource = newEventSource;

                    ExternalEventSourceGuid = guid;
                    ExternalEventSourceTitle = _ckExternalEventSource.Title;
                    // Marking the GUID as custom makes UnregisterExternalEventSource skip it
                    // later.
                    UseCustomExternalEventSourceGuid = true;
                    return true;
                }
            }
            catch (Exception exc)
            {
                Log.Error(this, "Failed to update external event source guid: " + exc);
            }
            return false;
        }

        public void AddTarget(DVRClientKitModule.ICkMediaDevice device)
        {
            if (device != null)
            {
                var id = device.GetIdentifier();
                // The map is updated even with no connected source, so a later
                // RegisterExternalEventSource includes this camera. A second device with the same
                // title overwrites the earlier identifier.
                _connectedCameraTitleIdentifierMap[device.Title] = id;

                if (_ckExternalEventSource != null)
                {
                    try { _ckExternalEventSource.AddTarget(id); }
                    catch (Exception exc) { Log.Error(this, "Failed to add external event source target " + id + ": " + exc); }
                }
            }
        }

        public void RemoveTarget(DVRClientKitModule.ICkMediaDevice device)
        {
            if (device != null)
            {
                // Dropped from the map before the server call, so a failed server removal still
                // leaves the camera out of future registrations.
                _connectedCameraTitleIdentifierMap.Remove(device.Title);

                if (_ckExternalEventSource != null)
                {
                    string id = device.GetIdentifier();
                    try { _ckExternalEventSource.RemoveTarget(id); }
                    catch (Exception exc) { Log.Error(this, "Failed to remove external event source target " + id + ": " + exc); }
                }
            }
        }

        public void RemoveTargetByTitle(string title)
        {
            // Titles not in the map are ignored, with no server call.
            if (_connectedCameraTitleIdentifierMap.ContainsKey(title))
            {
                string id = _connectedCameraTitleIdentifierMap[title];
                _connectedCameraTitleIdentifierMap.Remove(title);

                if (_ckExternalEventSource != null)
                {
                    try { _ckExternalEventSource.RemoveTarget(id); }
                    catch (Exception exc) { Log.Error(this, "Failed to remove external event source target " + id + ": " + exc); }
                }
            }
        }

        /// <summary>
        /// Registers the source on the server with a Time column, Plate and Camera columns, Plate
        /// and Camera filters, and the currently mapped camera identifiers as targets. On success
        /// the GUID returned by the server replaces the stored one; on failure the error is logged
        /// and false returned.
        /// </summary>
        public bool RegisterExternalEventSource()
        {
            // Columns and filters
            var eventColumns = new Dictionary<string, string>();
            // the OnExternalEvent function adds the time, so the order here is:
            // Time, Plate, Camera
            eventColumns.Add("Plate", "Plate");
            eventColumns.Add("Camera", "Camera");

            // The time column is set apart by title; each dictionary entry becomes a further
            // column, titled and bound to the event property of the same name.
            var columns = new DVRClientKitModule.CCkExternalEventSourceUiColumns();
            columns.TimeColumnTitle = "Time";
            foreach (var kvp in eventColumns)
            {
                var column = new DVRClientKitModule.CCkExternalEventSourceUiColumn();
                column.Title = kvp.Key;
                column.EventProperty = kvp.Value;
                columns.AddColumn(column);
            }

            var idx = Array.IndexOf(eventColumns.Keys.ToArray(), "Plate");

            var filters = new DVRClientKitModule.CCkExternalEventFilters();
            var filter = new DVRClientKitModule.CCkExternalEventFilter();
            filter.Name = "Plate";
            filters.AddFilter(filter);
            filter = new DVRClientKitModule.CCkExternalEventFilter();
            filter.Name = "Camera";
            filters.AddFilter(filter);

            var registerConfig = new DVRClientKitModule.CCkExternalEventSourceConfiguration();
            // The stored GUID and title are passed as they are; the GUID can be empty here when
            // ConnectExternalEventSource found none.
            registerConfig.Guid = ExternalEventSourceGuid;
            registerConfig.Title = ExternalEventSourceTitle;
            registerConfig.Columns = columns;
            registerConfig.Targets = _connectedCameraTitleIdentifierMap.Values.ToArray();
            registerConfig.Filters = filters;

            try { ExternalEventSourceGuid = _ckServer.RegisterExternalEventSource(registerConfig); }
            catch (Exception exc)
            {
                Log.Error(this, "Failed to register external event source: " + exc);
                return false;
            }

            return true;
        }

        public void UnregisterExternalEventSource()
        {
            // Only an automatically registered source is removed: notifications must be enabled,
            // and the GUID must be neither marked custom nor empty.
            if (EnableExternalEventNotifications && !UseCustomExternalEventSourceGuid && (ExternalEventSourceGuid.Length != 0))
            {
                try
                {
                    // The local reference is dropped first, so it is gone even if the server call
                    // fails.
                    _ckExternalEventSource = null;
                    _ckServer.UnregisterExternalEventSource(ExternalEventSourceGuid);
                }
                catch (Exception exc)
                {
                    Log.Error(this, "Failed to unregister external event source: " + exc);
                }
            }
        }

        /// <summary>
        /// Adds one row format using the rule's ARGB color as background for column indexes 0 to 2,
        /// and stores the identifier returned by the server under the rule Id; it does nothing
        /// without a connected source. A rule without a color makes ArgbColor.Value throw, which is
        /// caught and logged.
        /// </summary>
        public void AddRowFormatForTrigger(TriggerActionRule rule)
        {
            try
            {
                // NOTE: must add like this, since this is the only way you can get a pointer to the object of the server
                // to add a rowformat directly.
                if (_ckExternalEventSource != null)
                {
                    var format = new DVRClientKitModule.CCkExternalEventSourceUiRowFormat();
                    for (var i = 0; i < 3; i++)// NOTE: Hard coded number of columns here to be number of columns in external event source
                    {
                        var columnFormat = new DVRClientKitModule.CCkExternalEventSourceUiColumnFormat();
                        columnFormat.BackgroundColor = rule.ArgbColor.Value;
                        columnFormat.ColumnIndex = i;
                        format.AddColumnFormat(columnFormat);
                    }
                    // Adding a format for the same rule again overwrites its stored identifier.
                    Config.TriggerRowFormatMap[rule.Id] = _ckExternalEventSource.AddRowFormat(format);
                }
            }
            catch (Exception exc)
            {
                Log.Error(this, "Failed to add a new row format for external event source: " + exc);
            }
        }

        public void RemoveRowFormatForTrigger(int ruleId)
        {
            try
            {
                // The stored value is cast to int before removal; rules without a stored format,
                // or a missing source, cause no server call.
                if (_ckExternalEventSource != null && Config.TriggerRowFormatMap.ContainsKey(ruleId))
                    _ckExternalEventSource.RemoveRowFormat((int)Config.TriggerRowFormatMap[ruleId]);
            }
            catch (Exception exc)
            {
                Log.Error(this, "Failed to remove a row format for external event source: " + exc);
            }
        }

        public void OnExternalEvent(string eventString, string cameraTitle,
            int? triggerId, DateTime eventTime)
        {
            // Events are dropped silently while no source is connected.
            if (_ckExternalEventSource != null)
            {
                var eventObject = new DVRClientKitModule.CCkExternalEvent();

                eventObject.Event = eventString;
                // An unknown camera title leaves Target unset rather than failing.
                if (_connectedCameraTitleIdentifierMap.ContainsKey(cameraTitle))
                    eventObject.Target = _connectedCameraTitleIdentifierMap[cameraTitle];

                // A trigger with a stored row format colors the row; a null trigger, or one
                // without a format, gets the default row.
                if (triggerId != null && Config.TriggerRowFormatMap.ContainsKey(triggerId.Value))
                {
                    eventObject.RowFormatIdentifier = (int)Config.TriggerRowFormatMap[triggerId.Value];
                }
                // Event time is sent as UTC; ToUniversalTime treats a DateTime of Unspecified kind
                // as local time.
                eventObject.Time = eventTime.ToUniversalTime();

                try { _ckExternalEventSource.OnExternalEvent(eventObject); }
                catch (Exception exc) { Log.Error(this, "Failed to send external event: " + exc); }
            }
        }
        #endregion

        #endregion
    }
}
