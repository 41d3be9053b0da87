/*
 * Serves the remote clients as one long-lived object. Calls for stored data go on to the data
 * layer singletons (BaseDB, RunDB, BackupDB, EmployeesDB). Calls that need a running panel engine
 * throw NotSupportedException with one shared message. The constructor hooks every BaseDB
 * instance, whether it exists already or is created later, so that its entity, disconnect and
 * message events reach Raise, which hands them to each callback registered through Subscribe.
 * Logins are kept in memory by consumer name: LoggedOn adds one after a password passes,
 * DisConnectOperator removes it, and isLogin looks it up.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Server.Licensing;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.RILShared;
using ServiceConsumptionObject;

namespace Brarenix.Musketeer.Server
{
    /// <summary>
    /// The one object the server publishes. Each contract goes to the data layer class of 002
    /// that implements it (ServerDB.Contracts.cs); what no data layer class holds is here: the
    /// server's own state, its version, time and licence, the consumers' logins and the callbacks
    /// that carry the data layer's notifications to the subscribed clients.
    /// </summary>
    public partial class ServerDB : MarshalByRefObject,
        IGeneralCComm, IACComm, IHasAlarm, IProtocol, IBackup, IHlxProtocol, ITAEvents, ITADetails,
        IServerStatusOperations
    {
        /// <summary>
        /// Message of every NotSupportedException thrown below by the calls that would need an
        /// engine talking to panels, cameras, networks or backups.
        /// </summary>
        private const string NO_ENGINE = "No panel engine runs in this server";

        /// <summary>
        /// Taken as given at construction and returned unchanged by GetServerIP; nothing here
        /// checks or resolves it.
        /// </summary>
        private readonly string serverAddress;
        /// <summary>
        /// The data layer instances whose events are already hooked. An instance can be reported
        /// both by BaseDB.Instances and by InstanceCreated, and this set makes Watch hook it once,
        /// so its events are not raised to the clients twice.
        /// </summary>
        private readonly HashSet<BaseDB> watched = new HashSet<BaseDB>();
        /// <summary>
        /// Consumer name to its callback. A second Subscribe under the same name replaces the first
        /// callback, and Raise's work items remove the entries whose call fails, so the map is
        /// written from several threads.
        /// </summary>
        private readonly ConcurrentDictionary<string, IACCSCallback> subscribers = new ConcurrentDictionary<string, IACCSCallback>();
        // Consumer name to the operator who logged on there.
        private readonly ConcurrentDictionary<string, int> logins = new ConcurrentDictionary<string, int>();

        public ServerDB(string serverAddress)
        {
            // Stored as given; GetServerIP returns it unchanged.
            this.serverAddress = serverAddress;
            SimpleEncryptor = new SimpleEncryptor();
            // Every data layer instance, made now or later, hands its changes to the clients.
            BaseDB.InstanceCreated += (s, e) => Watch((BaseDB)s);
            // The handler is attached before the existing instances are read, so an instance
            // created in between is caught by the event, the loop or both, and Watch drops the
            // duplicate; ToArray takes a copy under the lock so Watch runs over a fixed array.
            lock (BaseDB.Instances)
            {
                foreach (BaseDB db in BaseDB.Instances.ToArray())
                    Watch(db);
            }
        }

        #region State
        /// <summary>
        /// True while the database may not be used; nothing in this server blocks it.
        /// </summary>
        public bool IsDbBlocked { get; set; }

        /// <summary>
        /// Follows the data layer's static flag; this object keeps no start state of its own.
        /// </summary>
        public bool Started
        {
            get { return BaseDB.Started; }
        }

        public ushort WiznetInactivityTimer { get; set; }

        /// <summary>
        /// Made once in the constructor; with a private setter, every caller gets this same
        /// instance.
        /// </summary>
        public ISimpleEncryptor SimpleEncryptor { get; private set; }

        /// <summary>
        /// Returning null gives the remoting object an infinite lease, so the published instance is
        /// not collected while idle and the subscriptions and logins it holds last as long as the
        /// process.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        #endregion

        #region Notifications
        private void Watch(BaseDB db)
        {
            lock (watched)
            {
                // Add returns false for an instance already in the set, so the handlers below are
                // attached at most once per instance; the lock guards the HashSet, which is not
                // safe for concurrent calls.
                if (!watched.Add(db))
                    return;
            }
            // Each handler forwards under a client event name; entity changes and inserted
            // messages pass their own event args on unchanged.
            db.EntityChanged += (s, e) => Raise("EntitiesChanged", e);
            // A lost database closes the clients.
            db.DatabaseDisconnected += (s, e) => Raise("DBEventReceived", new DBEventArgs { DataBaseAction = eDataBaseAction.LostConnection });
            // Only MessagesDB instances get this third handler; other data layers get just the two
            // above.
            MessagesDB messages = db as MessagesDB;
            if (messages != null)
                messages.MessageInserted += (s, e) => Raise("SystemEventReceived", e);
        }

        /// <summary>
        /// Raises the event on every subscribed client, each on its own pool thread so a slow
        /// client holds no database call; a client that cannot be reached loses its subscription.
        /// </summary>
        public void Raise(string eventName, EventArgs e)
        {
            // Enumerating a ConcurrentDictionary takes no lock and tolerates entries removed by
            // failing work items during the loop; a client subscribing midway may or may not get
            // this event.
            foreach (var pair in subscribers)
            {
                // Each work item captures its own key and callback pair.
                var subscriber = pair;
                // Nothing waits for these work items: Raise returns at once, and two events raised
                // one after the other may reach a client in either order.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    try
                    {
                        subscriber.Value.Raise(eventName, e);
                    }
                    catch (Exception ex)
                    {
                        RILCommonDebug.DBG("Client " + subscriber.Key + " not reached: " + ex.Message);
                        // By reference: comparing a gone client's proxy would call it again.
                        IACCSCallback current;
                        // Removes the entry only if it still holds the callback that failed, so a
                        // client that subscribed again with a new callback in the meantime keeps
                        // the new one.
                        if (subscribers.TryGetValue(subscriber.Key, out current) && ReferenceEquals(current, subscriber.Value))
                            subscribers.TryRemove(subscriber.Key, out current);
                    }
                });
            }
        }
        #endregion

        #region IServerStatusOperations, logon
        /// <summary>
        /// A consumer is logged in from its operator's logon until it disconnects: a server that
        /// restarted knows none, and the client asks its operator to log on again.
        /// </summary>
        public bool isLogin(string consumerName)
        {
            // A null name is answered false before the lookup, because ConcurrentDictionary throws
            // ArgumentNullException for a null key.
            return consumerName != null && logins.ContainsKey(consumerName);
        }

        public void DisConnectOperator(string consumerName)
        {
            int oper;
            // Removing a consumer that is not logged in does nothing; a null name throws
            // ArgumentNullException from TryRemove, unlike isLogin.
            logins.TryRemove(consumerName, out oper);
        }

        /// <summary>
        /// Does nothing; the call returns normally whenever the remoting call itself gets through.
        /// </summary>
        public void ShowThatAlive()
        {
        }

        public void Subscribe(string consumerName, SubsciberListEnum type, IACCSCallback callback)
        {
            // The indexer adds or replaces, so Raise calls only the latest callback a consumer
            // registered.
            subscribers[consumerName] = callback;
        }

        public void Unsubscribe(string consumerName)
        {
            IACCSCallback callback;
            // Unsubscribing a name that is not subscribed does nothing.
            subscribers.TryRemove(consumerName, out callback);
        }

        /// <summary>
        /// The operator's logon (IOperator.CheckPassword): a password that passes logs the calling
        /// consumer in; its name comes in the call context.
        /// </summary>
        private OperatorInfo LoggedOn(OperatorInfo oper)
        {
            // A call whose logical call context carries no string under
            // AbsServiceHandling.ConsumerKey logs no one in, but the caller still gets the
            // operator back.
            string consumerName = CallContext.LogicalGetData(AbsServiceHandling.ConsumerKey) as string;
            if (oper != null && consumerName != null)
                logins[consumerName] = oper.ID;
            return oper;
        }
        #endregion

        #region IGeneralCComm, IHasAlarm: to the data layer of the kind asked about
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return FreeID(lastInterface);
        }

        public bool HasAlarms(long id, LastInterfaces lastInterfaceENum)
        {
            return Alarms(id, lastInterfaceENum);
        }
        #endregion

        #region IProtocol
        public Version GetServerVersion()
        {
            // The version of the server assembly; GetDataBaseVersion gives the database's own
            // version.
            return typeof(ServerDB).Assembly.GetName().Version;
        }

        public DateTime GetServerTime()
        {
            // Local server time; GetHourSpanFromUtc gives the offset needed to relate it to UTC.
            return DateTime.Now;
        }

        public string GetServerIP()
        {
            return serverAddress;
        }

        public int GetHourSpanFromUtc()
        {
            // Whole hours only: the cast truncates toward zero, so an offset of +5:30 gives 5 and
            // -3:30 gives -3. The offset is taken for the current moment, so it includes daylight
            // saving time when that is in effect.
            return (int)TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours;
        }

        /// <summary>
        /// No licence is read: nothing is licensed.
        /// </summary>
        public IntellilockInfo GetLicenseInfo()
        {
            return new IntellilockInfo();
        }

        public string Get_Hardware_ID()
        {
            return String.Empty;
        }

        public bool Is_License_File_Exist()
        {
            return false;
        }

        /// <summary>
        /// A licence file cannot be read here: it is refused.
        /// </summary>
        public bool SendLisenceFile(byte[] liceseData, string fileName)
        {
            return false;
        }

        public int CanAddReaders(eACType acType, bool bBoardOnly)
        {
            // Among the licence calls here, this is the only one that asks Intellilock, for the
            // reader count of the given panel type; the others give fixed answers.
            return Intellilock.ReadersCanBeAdded(acType, bBoardOnly);
        }

        public int CanAddHikVisionCameras()
        {
            // Zero means no camera or video server of this maker may be added; the three methods
            // below answer the same way.
            return 0;
        }

        public int CanAddHikVisionServers()
        {
            return 0;
        }

        public int CanAddDahuaCameras()
        {
            return 0;
        }

        public int CanAddDahuaServers()
        {
            return 0;
        }

        /// <summary>
        /// The users with the dates their cards are valid between, as the cards grid reads them.
        /// </summary>
        public Employee[] GetClientEmployees() { return ClientEmployees(BaseDB<EmployeesDB>.Instance.GetEmployees()); }
        public Employee[] GetClientEmployeeByDep(int dep) { return ClientEmployees(BaseDB<EmployeesDB>.Instance.GetEmployeesByDep(dep)); }

        private static Employee[] ClientEmployees(EmployeeInfo[] employees)
        {
            // A null array from the data layer gives an empty result, not null. Only the ID,
            // description and validity fields are copied, so nothing else from each EmployeeInfo
            // reaches the client.
            return (employees ?? new EmployeeInfo[0]).Select(e => new Employee
            {
                ID = e.ID, tDesc = e.tDesc, bValidDate = e.bValidDate, dtStartDate = e.dtStartDate, dtStopDate = e.dtStopDate
            }).ToArray();
        }
        /// <summary>
        /// This method and the panel, camera and network calls after it throw at once, without
        /// using their arguments.
        /// </summary>
        public BaseEntityInfo[][] GetArrays(int key, bool vis) { throw new NotSupportedException(NO_ENGINE); }
        public void SendRequestTimeDate(BasePanelInfo[] pnls) { throw new NotSupportedException(NO_ENGINE); }
        public void SendUpdateTimeDate(BasePanelInfo[] pnls) { throw new NotSupportedException(NO_ENGINE); }
        public void SendUpdateTimeDateWithTime(BasePanelInfo[] pnls, DateTime dt) { throw new NotSupportedException(NO_ENGINE); }
        public void SendRequestUserStatus(BasePanelInfo[] pnls, int usr) { throw new NotSupportedException(NO_ENGINE); }
        public void SendMassManualOperation(ManualOperaionInfo[] infos) { throw new NotSupportedException(NO_ENGINE); }
        public void SendRecordStatus(CameraVallaFenInfo cam, bool stat, string compname) { throw new NotSupportedException(NO_ENGINE); }
        public bool GetIsHikVisionRecording(HikVisionCameraInfo info) { throw new NotSupportedException(NO_ENGINE); }
        public void DoHikVisionCommand(HikVisionCameraInfo info, eHikVisionCommand cmd, TimeSpan recordDuration) { throw new NotSupportedException(NO_ENGINE); }
        public EventPanelInfo InsertEventHikVisionRecording(EventPanelInfo ev) { throw new NotSupportedException(NO_ENGINE); }
        public void SaveSnapshot(byte[] arr, BaseEntityInfo cam, DateTime servtime, string computerName) { throw new NotSupportedException(NO_ENGINE); }
        public void DoResetCounter(BaseEntityInfo info) { throw new NotSupportedException(NO_ENGINE); }
        public BaseEntityInfo GetCameraByTypeAndID(eCameraType eCameraType, int cameraId) { throw new NotSupportedException(NO_ENGINE); }
        public bool IsPortFree(int id, int port) { throw new NotSupportedException(NO_ENGINE); }
        public string[] GetFirmwareFiles(string fwFile) { throw new NotSupportedException(NO_ENGINE); }
        public BaseNonDBNetworkInfo[] SearchNetworks(eAcNetType type) { throw new NotSupportedException(NO_ENGINE); }
        public bool SetWiznetNetwork(BaseNonDBNetworkInfo nInfo) { throw new NotSupportedException(NO_ENGINE); }
        #endregion

        #region IBackup
        public bool GetConnectionCreated()
        {
            // Read from the data layer's static state, like Started.
            return BaseDB.ConnectionCreated;
        }

        public int GetDataBaseVersion()
        {
            return RunDB.Instance.GetDataBaseVersion();
        }

        public string GetServerDirectory()
        {
            return BackupDB.Instance.GetServerDirectory();
        }

        public string GetServerPCName()
        {
            // The name of the machine this process runs on, not a name read from the database
            // connection.
            return Environment.MachineName;
        }

        /// <summary>
        /// Backup, clear, import and backup listing throw like the panel calls, while the copy,
        /// size and shrink calls at the end of this region go on to BackupDB.
        /// </summary>
        public void BackupNow(string path, string filepref) { throw new NotSupportedException(NO_ENGINE); }
        public void ClearNow() { throw new NotSupportedException(NO_ENGINE); }
        public void ClearEventsNow(DateTime until, string path) { throw new NotSupportedException(NO_ENGINE); }
        public BackupInfo[] GetBackups() { throw new NotSupportedException(NO_ENGINE); }
        public SqlRightsInfo GetSqlRights() { throw new NotSupportedException(NO_ENGINE); }
        public void ImportNow(string path, bool configonly, bool nomessage) { throw new NotSupportedException(NO_ENGINE); }
        public void ImportEarlierDBAS525(string path, string photofolder) { throw new NotSupportedException(NO_ENGINE); }
        public void ImportEarlierDBAxTraxNG(string path, string photofolder) { throw new NotSupportedException(NO_ENGINE); }
        public void UpdateBackup(BackupInfo info) { throw new NotSupportedException(NO_ENGINE); }
        public void CopyDBNow(string newName) { BackupDB.Instance.CopyDBNow(newName); }
        public string GetDBSize() { return BackupDB.Instance.GetDBSize(); }
        public void ShrinkNow() { BackupDB.Instance.ShrinkNow(); }
        #endregion

        #region IHlxProtocol
        /// <summary>
        /// The Hlx panel calls throw in the same way; none of them reaches a panel.
        /// </summary>
        public void SendRequest(int hlxid, eHlxActions[] actions) { throw new NotSupportedException(NO_ENGINE); }
        public void SendUpdate(AbstractHlxPanelInfo hlx, eHlxActions[] actions) { throw new NotSupportedException(NO_ENGINE); }
        public void StartSearchBaudrate(int hlxid) { throw new NotSupportedException(NO_ENGINE); }
        public void StartReceiveEvents(int hlxid) { throw new NotSupportedException(NO_ENGINE); }
        public void StartFirmwareUpgrade(int hlxid, string firmwareFile, byte framelen) { throw new NotSupportedException(NO_ENGINE); }
        public void SendSystemStatus(int hlxid, TimeSpan ts) { throw new NotSupportedException(NO_ENGINE); }
        public void RequestSystemStatus(int hlxid) { throw new NotSupportedException(NO_ENGINE); }
        public void SendRemotePCActivation(int hlxid, eRemoteActivationType type, int zone, int partnumber) { throw new NotSupportedException(NO_ENGINE); }
        #endregion

        #region IPanelLogSeverity
        public eEmbeddedLogSeverity GetLogSeverity(int networkId) { throw new NotSupportedException(NO_ENGINE); }
        public void SetLogSeverity(int networkId, eEmbeddedLogSeverity level) { throw new NotSupportedException(NO_ENGINE); }
        #endregion
    }
}
