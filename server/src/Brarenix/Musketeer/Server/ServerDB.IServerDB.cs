/*
 * Each accessor reads its class's static Instance at the moment of the call, and the server object
 * keeps no reference of its own, so a caller of IServerDB gets whatever that Instance returns. The
 * four properties that return this hand out the server object under one contract's type. That is
 * how callers reach methods the other ServerDB files implement explicitly, such as
 * GetDownloadsStatus, GetNetworkConnectionStatus and SendFeedback.
 */
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server
{
    /// <summary>
    /// IServerDB's typed accessors: each data layer class's one instance. The contracts that no
    /// data layer class holds (downloads, network connections, feedback, panel log severity): the
    /// server object stands for them.
    /// </summary>
    public partial class ServerDB : IServerDB, IACCSService,
        IDownloadsStatus, INetworkConnectionStatus, IFeedbackInformation, IPanelLogSeverity
    {
        public CommonDB Common => CommonDB.Instance;
        public DaCameraDB DahuaCamera => DaCameraDB.Instance;
        public DaServerDB DahuaServer => DaServerDB.Instance;
        public InputLprDB InputLPR => InputLprDB.Instance;
        public LprCameraDB LPRCamera => LprCameraDB.Instance;
        public ReportingDB Reporting => ReportingDB.Instance;
        public ReaderGroupDB ReaderGroup => ReaderGroupDB.Instance;
        public ReaderPanelDB ReaderPanel => ReaderPanelDB.Instance;
        public DTHistoryOperatorActionsDB DTHistoryOperatorActions => DTHistoryOperatorActionsDB.Instance;
        public DTEventHistoryDB DTEventHistory => DTEventHistoryDB.Instance;
        public DTHolidayDB DTHoliday => DTHolidayDB.Instance;
        public DTGlobalsDB IDTGlobals => DTGlobalsDB.Instance;
        public DTUserDB DTUser => DTUserDB.Instance;
        public DTReportDB DTReport => DTReportDB.Instance;
        public DTOperatorDB DTOperator => DTOperatorDB.Instance;
        public DTPatrolDataDB DTPatrolData => DTPatrolDataDB.Instance;
        public DTPatrollingPlanDB DTPatrollingPlan => DTPatrollingPlanDB.Instance;
        public DTPatrolDB DTPatrol => DTPatrolDB.Instance;
        public DTReaderDB DTReader => DTReaderDB.Instance;
        public DTRouteDB DTRoute => DTRouteDB.Instance;
        public DTTagDB DTTag => DTTagDB.Instance;
        public DTWalletDB DTWallet => DTWalletDB.Instance;
        public DTEventCombinationsDB DTEventCombinations => DTEventCombinationsDB.Instance;
        public DTTrackDB DTTrack => DTTrackDB.Instance;
        public DTTrackTagDB DTTrackTag => DTTrackTagDB.Instance;
        public DTNetworksDB DTNetworks => DTNetworksDB.Instance;
        public InterlockGroupDB InterlockGroup => InterlockGroupDB.Instance;
        public InterlockGroupDoorDB InterlockGroupDoor => InterlockGroupDoorDB.Instance;
        public AlarmRemarkDB AlarmRemark => AlarmRemarkDB.Instance;
        /// <summary>
        /// Typed as the IEventsNotification contract rather than as the EventsNotifcationsDB class,
        /// so callers see only that contract's members.
        /// </summary>
        public IEventsNotification EventsNotifcations => EventsNotifcationsDB.Instance;
        /// <summary>
        /// GetDownloadsStatus and GetNetworkConnectionStatus are explicit implementations in the
        /// network status part, so they cannot be called on ServerDB directly; this property and
        /// the next give callers the interface view.
        /// </summary>
        public IDownloadsStatus DownloadsStatus => this;
        public INetworkConnectionStatus NetworkConnectionStatus => this;
        public IFeedbackInformation FeedbackInformation => this;
        public CredentialTypeDB CredentialType => CredentialTypeDB.Instance;
        /// <summary>
        /// Reads the same BioDBService.Instance that Program.RegisterBioServices registers in
        /// BioServiceLocator for the terminal controllers.
        /// </summary>
        public Brarenix.Bio.Service.IBioDBService BioServiceDB => BioDBService.Instance;
        /// <summary>
        /// ServerDB's ILPCredentials methods forward to this same LPCredentialDBService.Instance.
        /// </summary>
        public LPCredentialDBService LPCredentialDBService => LPCredentialDBService.Instance;
        public IPanelLogSeverity PanelLogSeverity => this;
        public IUserSettingsService UserSettingsDBService => UserSettingsDB.Instance;
    }
}
