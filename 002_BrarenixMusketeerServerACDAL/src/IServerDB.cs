/*
 * Defines one contract for the server-side data layer. It inherits a long list of per-area
 * interfaces from the shared ACCS interface namespace, so a single implementing object carries all
 * of their members. It also adds get-only properties that hand out further per-area database
 * objects and services. Callers hold one IServerDB and reach each area either through the
 * inherited members or through these properties. Two boolean flags report the implementer's state.
 */
using System.Data.OleDb;
using System.Data.Odbc;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// C# merges the members of inherited interfaces. Any member name declared by more than one of
    /// these bases is therefore ambiguous when called through IServerDB, and must be reached by
    /// casting to the specific base interface.
    /// </summary>
    public interface IServerDB : IAccessGrp, IGeneralCComm, IACComm, ICards,IDepartment,IDoors,
                                                            IHasAlarm,IEmployees,IEvent,IHoliday,
                                                            IMessage, INetworks, IPanels, IReaders,
                                                            ITimeZone, IOperator, IAccReaderTZ,
                                                            IProtocol, IAreaReader, IAccessArea,
                                                            IStatusMap, ISiteCode, IInput, IOutput, IInputGroup, IOutputGroup,
                                                            IInputPanel, IOutputPanel, ILinksPanel, ILinkAlarmPC, IAntipReader,
                                                            IGlobalAp, ISlot, IDownload, IEmployeeUserField, IBackup,
                                                            IRun, IColor, IUserField,IUserFieldList, ICompanyDetails, IPanelFilter, IAlarm, IVallaFenServer, ICameraVallaFen,
                                                            ICameraOptions, IReaderAccess, IDoorWarning, INetworksDaylight, IEventFilter,
                                                            ICameraSnapshots, IHlxPanel, IHlxAutomationSettings, IHlxMessage, IHlxZone,
                                                            IHlxEnrollment, IHlxDelays, IHlxAutoArming, IHlxSirens, IHlxGeneralSecurity,
                                                            IHlxExtendedOption, IHlxCommunication, IHlxGprs, IHlxPrivateReporting, IHlxCentralStation,
                                                            IHlxMiscellaneous, IHlxProtocol, IHlxSecurity, IHlxEvent, IHLXACLink, IHLXACLinkVideoPopup,
                                                            IHLXDoorRemoteActivation, IHLXReaderRemoteActivation, 
                                                            IUserGroupCarParking, IExtraAction,
                                                            ITASchedule, ITAPayment, ITABreak, ITATimegroup, ITAReaders, 
                                                            ITAReport, ITAPreview, ITAEvents, ITADetails,
                                                            IReaderRuleData, IReaderFormat, IReaderFormatRules, IUserCardAndCardGroup, ICardAutomations, ICardClubDesign,
                                                            IUserStatus, IHikVisionServer, IHikVisionCamera, IInterlink, ICardDesignField, ITimeKeeper, ISite,
                                                            ILprServer, IVehicle, IVehicleManufactor, IVehicleType, IVehicleAccessGroup, IVehicleAccessGrpCameraTZ, ILPROutput
    {
        // Both flags are get-only on this contract, so only the implementing class can change
        // them. The interface fixes no relation between IsDbBlocked and Started.
        bool IsDbBlocked { get; }
        bool Started { get; }
        // Held as ushort, so the value is limited to 0 through 65535. This contract does not fix
        // its unit.
        ushort WiznetInactivityTimer { get; }

        // Most properties from here down return concrete DB classes rather than interfaces, which
        // ties consumers to those implementations. Several near the end return interfaces instead.
        CommonDB Common { get;}
        DaCameraDB DahuaCamera { get; }
        DaServerDB DahuaServer { get; }
        InputLprDB InputLPR { get; }
        LprCameraDB LPRCamera { get; }
        ReportingDB Reporting { get; }
        ReaderGroupDB ReaderGroup { get; }
        ReaderPanelDB ReaderPanel { get; }
        // The DT-prefixed areas are reached through properties rather than inheritance, so their
        // members stay apart from the inherited surface. The DTGlobalsDB instance is exposed under
        // the name IDTGlobals.
        DTHistoryOperatorActionsDB DTHistoryOperatorActions { get; }
        DTEventHistoryDB DTEventHistory { get; }
        DTHolidayDB DTHoliday { get; }
        DTGlobalsDB IDTGlobals { get; }
        DTUserDB DTUser { get; }
        DTReportDB DTReport { get; }
        DTOperatorDB DTOperator { get; }
        DTPatrolDataDB DTPatrolData { get; }
        DTPatrollingPlanDB DTPatrollingPlan { get; }
        DTPatrolDB DTPatrol { get; }
        DTReaderDB DTReader { get; }
        DTRouteDB DTRoute { get; }
        DTTagDB DTTag { get; }
        DTWalletDB DTWallet { get; }
        DTEventCombinationsDB DTEventCombinations { get; }
        DTTrackDB DTTrack { get; }
        DTTrackTagDB DTTrackTag { get; }
        DTNetworksDB DTNetworks { get; }
        InterlockGroupDB InterlockGroup { get; }
        InterlockGroupDoorDB InterlockGroupDoor { get; }

        AlarmRemarkDB AlarmRemark { get; }
		// The property name is spelled EventsNotifcations, and implementers and callers must use
		// it exactly as written.
		IEventsNotification EventsNotifcations { get; }
        IDownloadsStatus DownloadsStatus { get; }
        INetworkConnectionStatus NetworkConnectionStatus { get; }
        IFeedbackInformation FeedbackInformation { get; }
        CredentialTypeDB CredentialType { get; }
        // Written with its full namespace because none of the using directives above bring
        // Brarenix.Bio.Service into scope.
        Brarenix.Bio.Service.IBioDBService BioServiceDB { get; }
        LPCredentialDBService LPCredentialDBService { get; }        
        IPanelLogSeverity PanelLogSeverity { get; }
        IUserSettingsService UserSettingsDBService { get; }
        // Lets consumers reach the encryptor through the same object that supplies the data
        // services.
        ISimpleEncryptor SimpleEncryptor { get; }
    }
}
