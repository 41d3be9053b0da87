namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// The one object the server publishes: it joins every contract the client and the watchdog
    /// call, so a consumer reaches all of them through one reference.
    /// </summary>
    public interface IACCSService :
        IAccessGrp, IGeneralCComm, IACComm, ICards, IDepartment, IDoors, IHasAlarm, IEmployees, IEvent,
        IHoliday, IMessage, INetworks, IPanels, IReaders, ITimeZone, IOperator, IAccReaderTZ, IProtocol,
        IAreaReader, IAccessArea, IStatusMap, ISiteCode, IInput, IOutput, IInputGroup, IOutputGroup,
        IInputPanel, IOutputPanel, ILinksPanel, ILinkAlarmPC, IAntipReader, IGlobalAp, ISlot, IDownload,
        IEmployeeUserField, IBackup, IRun, IColor, IUserField, IUserFieldList, ICompanyDetails, IPanelFilter,
        IAlarm, IVallaFenServer, ICameraVallaFen, ICameraOptions, IReaderAccess, IDoorWarning,
        INetworksDaylight, IEventFilter, ICameraSnapshots, IHlxPanel, IHlxAutomationSettings, IHlxMessage,
        IHlxZone, IHlxEnrollment, IHlxDelays, IHlxAutoArming, IHlxSirens, IHlxGeneralSecurity,
        IHlxExtendedOption, IHlxCommunication, IHlxGprs, IHlxPrivateReporting, IHlxCentralStation,
        IHlxMiscellaneous, IHlxProtocol, IHlxSecurity, IHlxEvent, IHLXACLink, IHLXACLinkVideoPopup,
        IHLXDoorRemoteActivation, IHLXReaderRemoteActivation, IUserGroupCarParking, IExtraAction,
        ITASchedule, ITAPayment, ITABreak, ITATimegroup, ITAReaders, ITAReport, ITAPreview, ITAEvents,
        ITADetails, IReaderRuleData, IReaderFormat, IReaderFormatRules, IUserCardAndCardGroup,
        ICardAutomations, ICardClubDesign, IUserStatus, IHikVisionServer, IHikVisionCamera, IInterlink,
        ICardDesignField, ITimeKeeper, ISite, ILprServer, IVehicle, IVehicleManufactor, IVehicleType,
        IVehicleAccessGroup, IVehicleAccessGrpCameraTZ, ILPROutput, IAlarmRemark, ILprCamera,
        IInterlockGroup, IEventsNotification, IDahuaServer, IDahuaCamera, IInputLpr, IUserSettingsService,
        INetworkConnectionStatus, IDownloadsStatus, ILPCredentials, ICommonEntities, IFeedbackInformation,
        IPanelLogSeverity,
        IServerStatusOperations
    {
    }
}
