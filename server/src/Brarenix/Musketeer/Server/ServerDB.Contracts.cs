// Each contract that a data layer class of 002 implements, handed to that class's one instance.
// Written from the contracts (one region a contract); a contract joins the list when its class
// compiles.
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System;

namespace Brarenix.Musketeer.Server
{
    public partial class ServerDB :
        IDepartment, IMessage, ISiteCode, IEmployeeUserField, IRun, IColor,
        IUserField, IUserFieldList, ICompanyDetails, ICameraOptions, IReaderAccess, IDoorWarning,
        INetworksDaylight, IEventFilter, IHlxAutomationSettings, IHlxZone, IHlxEnrollment, IHlxDelays,
        IHlxAutoArming, IHlxSirens, IHlxGeneralSecurity, IHlxExtendedOption, IHlxCommunication, IHlxGprs,
        IHlxPrivateReporting, IHlxCentralStation, IHlxEvent, IHLXACLink, IHLXACLinkVideoPopup, IHLXDoorRemoteActivation,
        IHLXReaderRemoteActivation, IUserGroupCarParking, IExtraAction, ITASchedule, ITAPayment, ITABreak,
        ITATimegroup, ITAReaders, IReaderRuleData, IReaderFormat, IReaderFormatRules, IUserCardAndCardGroup,
        ICardClubDesign, IUserStatus, ICardDesignField, ISite, ILprServer, IVehicleManufactor,
        IVehicleType, IAlarmRemark, ILprCamera, IEventsNotification, IInputLpr, IUserSettingsService
    {
        #region IDepartment: DepartmentDB
        private static IDepartment dbDepartment => DepartmentDB.Instance;
        DepartmentInfo[] IDepartment.GetDepartment(bool bVisitor) => dbDepartment.GetDepartment(bVisitor);
        DepartmentInfo IDepartment.GetDepartmentById(int IdDep) => dbDepartment.GetDepartmentById(IdDep);
        int[] IDepartment.GetDepartmentsWithCards() => dbDepartment.GetDepartmentsWithCards();
        int IDepartment.InsertDepartment(DepartmentInfo dep) => dbDepartment.InsertDepartment(dep);
        void IDepartment.UpdateDepartment(DepartmentInfo dep) => dbDepartment.UpdateDepartment(dep);
        void IDepartment.DeleteDepartment(int depinfoID) => dbDepartment.DeleteDepartment(depinfoID);
        #endregion

        #region IMessage: MessagesDB
        private static IMessage dbMessage => MessagesDB.Instance;
        MessageInfo[] IMessage.GetSystemEventsByDate(DateTime dtFrom, DateTime dtTo) => dbMessage.GetSystemEventsByDate(dtFrom, dtTo);
        void IMessage.InsertMessage(MessageInfo Message) => dbMessage.InsertMessage(Message);
        void IMessage.InsertMessageForm(string tAction, string tActionEng, string tEntity, string tEntityEng, string tDesc, string tDescEng, int IdPanel, string tOperator, int IdOperator, string tLocation, string tDetails, string tDetailsEng) => dbMessage.InsertMessageForm(tAction, tActionEng, tEntity, tEntityEng, tDesc, tDescEng, IdPanel, tOperator, IdOperator, tLocation, tDetails, tDetailsEng);
        void IMessage.DeleteMessage(bool bDeleteDate, DateTime dtTo) => dbMessage.DeleteMessage(bDeleteDate, dtTo);
        #endregion

        #region ISiteCode: SiteCodeDB
        private static ISiteCode dbSiteCode => SiteCodeDB.Instance;
        #endregion

        #region IEmployeeUserField: EmployeeUserFieldDB
        private static IEmployeeUserField dbEmployeeUserField => EmployeeUserFieldDB.Instance;
        EmployeeUserFieldInfo[] IEmployeeUserField.GetEmployeeUserFieldByUserId(int IdUser) => dbEmployeeUserField.GetEmployeeUserFieldByUserId(IdUser);
        EmployeeUserFieldInfo[] IEmployeeUserField.InsertEmployeeUserFields(EmployeeUserFieldInfo[] field) => dbEmployeeUserField.InsertEmployeeUserFields(field);
        #endregion

        #region IRun: RunDB
        private static IRun dbRun => RunDB.Instance;
        RunInfo IRun.GetRun() => dbRun.GetRun();
        RunInfo IRun.GetRunWithPcName(string tPCName) => dbRun.GetRunWithPcName(tPCName);
        void IRun.UpdateRun(RunInfo run, string tPCName) => dbRun.UpdateRun(run, tPCName);
        #endregion

        #region IColor: ColorDB
        private static IColor dbColor => ColorDB.Instance;
        ColorInfo IColor.GetColor() => dbColor.GetColor();
        void IColor.UpdateColor(ColorInfo col) => dbColor.UpdateColor(col);
        #endregion

        #region IUserField: UserFieldDB
        private static IUserField dbUserField => UserFieldDB.Instance;
        UserFieldInfo[] IUserField.GetUserFields() => dbUserField.GetUserFields();
        int IUserField.InsertUserField(UserFieldInfo userField) => dbUserField.InsertUserField(userField);
        void IUserField.UpdateUserField(UserFieldInfo userField) => dbUserField.UpdateUserField(userField);
        void IUserField.MassUpdateUserFields(UserFieldInfo[] toinsert, UserFieldInfo[] toupdate, UserFieldInfo[] todelete) => dbUserField.MassUpdateUserFields(toinsert, toupdate, todelete);
        void IUserField.DeleteUserFieldByID(int FieldId) => dbUserField.DeleteUserFieldByID(FieldId);
        void IUserField.DeleteUserFields() => dbUserField.DeleteUserFields();
        #endregion

        #region IUserFieldList: UserFieldListDB
        private static IUserFieldList dbUserFieldList => UserFieldListDB.Instance;
        UserFieldListInfo[] IUserFieldList.GetUserFieldListByField(int FieldId) => dbUserFieldList.GetUserFieldListByField(FieldId);
        #endregion

        #region ICompanyDetails: CompanyDetailsDB
        private static ICompanyDetails dbCompanyDetails => CompanyDetailsDB.Instance;
        CompanyDetailsInfo ICompanyDetails.GetCompanyDetails() => dbCompanyDetails.GetCompanyDetails();
        void ICompanyDetails.UpdateCompanyDetails(CompanyDetailsInfo col) => dbCompanyDetails.UpdateCompanyDetails(col);
        #endregion

        #region ICameraOptions: CameraOptionsDB
        private static ICameraOptions dbCameraOptions => CameraOptionsDB.Instance;
        CameraOptionsInfo ICameraOptions.GetCameraOptionsByCameraAndPC(int IdCamera, string PCName, eCameraType eCameraType) => dbCameraOptions.GetCameraOptionsByCameraAndPC(IdCamera, PCName, eCameraType);
        int ICameraOptions.InsertCameraOptions(CameraOptionsInfo CameraOptions) => dbCameraOptions.InsertCameraOptions(CameraOptions);
        void ICameraOptions.UpdateCameraOptions(CameraOptionsInfo CameraOptions) => dbCameraOptions.UpdateCameraOptions(CameraOptions);
        void ICameraOptions.DeleteCameraOptions(int IdCameraOptions) => dbCameraOptions.DeleteCameraOptions(IdCameraOptions);
        #endregion

        #region IReaderAccess: ReaderAccessDB
        private static IReaderAccess dbReaderAccess => ReaderAccessDB.Instance;
        ReaderAccessInfo[] IReaderAccess.GetReaderAccessByPcName(string pcname) => dbReaderAccess.GetReaderAccessByPcName(pcname);
        ReaderAccessInfo IReaderAccess.GetReaderAccessByReaderAndPcName(int rdr, string pcname) => dbReaderAccess.GetReaderAccessByReaderAndPcName(rdr, pcname);
        int IReaderAccess.InsertReaderAccess(ReaderAccessInfo ReaderAccess) => dbReaderAccess.InsertReaderAccess(ReaderAccess);
        void IReaderAccess.UpdateReaderAccess(ReaderAccessInfo racc) => dbReaderAccess.UpdateReaderAccess(racc);
        #endregion

        #region IDoorWarning: DoorWarningDB
        private static IDoorWarning dbDoorWarning => DoorWarningDB.Instance;
        DoorWarningInfo IDoorWarning.GetDoorWarningByDoorAndPC(int idDoor, string pcName) => dbDoorWarning.GetDoorWarningByDoorAndPC(idDoor, pcName);
        int IDoorWarning.InsertDoorWarning(DoorWarningInfo doorWarning) => dbDoorWarning.InsertDoorWarning(doorWarning);
        void IDoorWarning.UpdateDoorWarning(DoorWarningInfo doorWarning) => dbDoorWarning.UpdateDoorWarning(doorWarning);
        void IDoorWarning.DeleteDoorWarning(int idDoorWarning) => dbDoorWarning.DeleteDoorWarning(idDoorWarning);
        #endregion

        #region INetworksDaylight: NetworksDaylightDB
        private static INetworksDaylight dbNetworksDaylight => NetworksDaylightDB.Instance;
        NetworksDaylightInfo INetworksDaylight.GetNetworksDaylightById(int id) => dbNetworksDaylight.GetNetworksDaylightById(id);
        NetworksDaylightInfo INetworksDaylight.InsertNetworksDaylight(NetworksDaylightInfo networksDaylight) => dbNetworksDaylight.InsertNetworksDaylight(networksDaylight);
        void INetworksDaylight.UpdateNetworksDaylight(NetworksDaylightInfo networksDaylight) => dbNetworksDaylight.UpdateNetworksDaylight(networksDaylight);
        void INetworksDaylight.DeleteNetworksDaylight(int networksDaylightNum) => dbNetworksDaylight.DeleteNetworksDaylight(networksDaylightNum);
        #endregion

        #region IEventFilter: EventFilterDB
        private static IEventFilter dbEventFilter => EventFilterDB.Instance;
        EventFilterInfo[] IEventFilter.GetEventFilters(string tPCName) => dbEventFilter.GetEventFilters(tPCName);
        void IEventFilter.InsertEventFilter(EventFilterInfo fltr) => dbEventFilter.InsertEventFilter(fltr);
        void IEventFilter.DeleteEventFilter(int IdPanel, string tPcName) => dbEventFilter.DeleteEventFilter(IdPanel, tPcName);
        #endregion

        #region IHlxAutomationSettings: HlxAutomationSettingsDB
        private static IHlxAutomationSettings dbHlxAutomationSettings => HlxAutomationSettingsDB.Instance;
        HlxAutomationSettingsInfo IHlxAutomationSettings.GetHlxAutomationSettingsInfo(int id) => dbHlxAutomationSettings.GetHlxAutomationSettingsInfo(id);
        void IHlxAutomationSettings.UpdateHlxAutomationSettingsInfo(HlxAutomationSettingsInfo info) => dbHlxAutomationSettings.UpdateHlxAutomationSettingsInfo(info);
        #endregion

        #region IHlxZone: HlxZoneDB
        private static IHlxZone dbHlxZone => HlxZoneDB.Instance;
        HlxZoneInfo[] IHlxZone.GetHlxZoneInfosByPanelId(HlxZoneInfo hlxInfo, int id, int size) => dbHlxZone.GetHlxZoneInfosByPanelId(hlxInfo, id, size);
        HlxZoneInfo IHlxZone.GetHlxZoneInfo(int id) => dbHlxZone.GetHlxZoneInfo(id);
        void IHlxZone.UpdateHlxZoneInfo(HlxZoneInfo zone, int num) => dbHlxZone.UpdateHlxZoneInfo(zone, num);
        void IHlxZone.UpdateHlxZoneInfos(HlxZoneInfo[] zone) => dbHlxZone.UpdateHlxZoneInfos(zone);
        #endregion

        #region IHlxEnrollment: HlxEnrollmentDB
        private static IHlxEnrollment dbHlxEnrollment => HlxEnrollmentDB.Instance;
        HlxEnrollmentInfo IHlxEnrollment.GetHlxEnrollmentInfo(int id) => dbHlxEnrollment.GetHlxEnrollmentInfo(id);
        void IHlxEnrollment.UpdateHlxEnrollmentInfo(HlxEnrollmentInfo info) => dbHlxEnrollment.UpdateHlxEnrollmentInfo(info);
        #endregion

        #region IHlxDelays: HlxDelaysDB
        private static IHlxDelays dbHlxDelays => HlxDelaysDB.Instance;
        HlxDelaysInfo IHlxDelays.GetHlxDelaysInfo(int id) => dbHlxDelays.GetHlxDelaysInfo(id);
        void IHlxDelays.UpdateHlxDelaysInfo(HlxDelaysInfo info) => dbHlxDelays.UpdateHlxDelaysInfo(info);
        #endregion

        #region IHlxAutoArming: HlxAutoArmingDB
        private static IHlxAutoArming dbHlxAutoArming => HlxAutoArmingDB.Instance;
        HlxAutoArmingInfo[] IHlxAutoArming.GetHlxAutoArmingInfos(int panelid) => dbHlxAutoArming.GetHlxAutoArmingInfos(panelid);
        void IHlxAutoArming.UpdateHlxAutoArmingInfos(HlxAutoArmingInfo[] infos) => dbHlxAutoArming.UpdateHlxAutoArmingInfos(infos);
        #endregion

        #region IHlxSirens: HlxSirensDB
        private static IHlxSirens dbHlxSirens => HlxSirensDB.Instance;
        HlxSirensInfo IHlxSirens.GetHlxSirensInfo(int id) => dbHlxSirens.GetHlxSirensInfo(id);
        void IHlxSirens.UpdateHlxSirensInfo(HlxSirensInfo info) => dbHlxSirens.UpdateHlxSirensInfo(info);
        #endregion

        #region IHlxGeneralSecurity: HlxGeneralSecurityDB
        private static IHlxGeneralSecurity dbHlxGeneralSecurity => HlxGeneralSecurityDB.Instance;
        HlxGeneralSecurityInfo IHlxGeneralSecurity.GetHlxGeneralSecurityInfo(int id) => dbHlxGeneralSecurity.GetHlxGeneralSecurityInfo(id);
        void IHlxGeneralSecurity.UpdateHlxGeneralSecurityInfo(HlxGeneralSecurityInfo info) => dbHlxGeneralSecurity.UpdateHlxGeneralSecurityInfo(info);
        #endregion

        #region IHlxExtendedOption: HlxExtendedOptionDB
        private static IHlxExtendedOption dbHlxExtendedOption => HlxExtendedOptionDB.Instance;
        HlxExtendedOptionInfo IHlxExtendedOption.GetHlxExtendedOptionInfo(int id) => dbHlxExtendedOption.GetHlxExtendedOptionInfo(id);
        void IHlxExtendedOption.UpdateHlxExtendedOptionInfo(HlxExtendedOptionInfo info) => dbHlxExtendedOption.UpdateHlxExtendedOptionInfo(info);
        #endregion

        #region IHlxCommunication: HlxCommunicationDB
        private static IHlxCommunication dbHlxCommunication => HlxCommunicationDB.Instance;
        AbstractHlxCommunicationInfo IHlxCommunication.GetHlxCommunicationInfo(int id) => dbHlxCommunication.GetHlxCommunicationInfo(id);
        void IHlxCommunication.UpdateHlxCommunicationInfo(AbstractHlxCommunicationInfo info) => dbHlxCommunication.UpdateHlxCommunicationInfo(info);
        #endregion

        #region IHlxGprs: HlxGprsDB
        private static IHlxGprs dbHlxGprs => HlxGprsDB.Instance;
        HlxGprsInfo IHlxGprs.GetHlxGprsInfo(int id) => dbHlxGprs.GetHlxGprsInfo(id);
        void IHlxGprs.UpdateHlxGprsInfo(HlxGprsInfo info) => dbHlxGprs.UpdateHlxGprsInfo(info);
        #endregion

        #region IHlxPrivateReporting: HlxPrivateReportingDB
        private static IHlxPrivateReporting dbHlxPrivateReporting => HlxPrivateReportingDB.Instance;
        HlxPrivateReportingInfo IHlxPrivateReporting.GetHlxPrivateReportingInfo(int id, eHlxReportingType type) => dbHlxPrivateReporting.GetHlxPrivateReportingInfo(id, type);
        void IHlxPrivateReporting.UpdateHlxPrivateReportingInfo(HlxPrivateReportingInfo info, eHlxReportingType type) => dbHlxPrivateReporting.UpdateHlxPrivateReportingInfo(info, type);
        #endregion

        #region IHlxCentralStation: HlxCentralStationDB
        private static IHlxCentralStation dbHlxCentralStation => HlxCentralStationDB.Instance;
        HlxCentralStationInfo IHlxCentralStation.GetHlxCentralStationInfo(int id) => dbHlxCentralStation.GetHlxCentralStationInfo(id);
        void IHlxCentralStation.UpdateHlxCentralStationInfo(HlxCentralStationInfo info) => dbHlxCentralStation.UpdateHlxCentralStationInfo(info);
        #endregion

        #region IHlxEvent: HlxEventDB
        private static IHlxEvent dbHlxEvent => HlxEventDB.Instance;
        HlxEventInfo[] IHlxEvent.GetHlxEvents() => dbHlxEvent.GetHlxEvents();
        HlxEventInfo[] IHlxEvent.GetHlxEventsByDate(DateTime dtFrom, DateTime dtTo) => dbHlxEvent.GetHlxEventsByDate(dtFrom, dtTo);
        HlxEventInfo[] IHlxEvent.GetHlxEventsByPanel(int pnlid) => dbHlxEvent.GetHlxEventsByPanel(pnlid);
        #endregion

        #region IHLXACLink: HLXACLinkDB
        private static IHLXACLink dbHLXACLink => HLXACLinkDB.Instance;
        HLXACLinkInfo[] IHLXACLink.GetHLXACLinkInfoByHlxPanel(int panelid) => dbHLXACLink.GetHLXACLinkInfoByHlxPanel(panelid);
        HLXACLinkInfo IHLXACLink.InsertHLXACLinkInfo(HLXACLinkInfo info) => dbHLXACLink.InsertHLXACLinkInfo(info);
        HLXACLinkInfo IHLXACLink.UpdateHLXACLinkInfo(HLXACLinkInfo info) => dbHLXACLink.UpdateHLXACLinkInfo(info);
        void IHLXACLink.DeleteHLXACLinkInfo(int id) => dbHLXACLink.DeleteHLXACLinkInfo(id);
        #endregion

        #region IHLXACLinkVideoPopup: HLXACLinkVideoPopupDB
        private static IHLXACLinkVideoPopup dbHLXACLinkVideoPopup => HLXACLinkVideoPopupDB.Instance;
        HLXACLinkVideoPopupInfo[] IHLXACLinkVideoPopup.GetHLXACLinkVideoPopupInfoLinkId(int linkid) => dbHLXACLinkVideoPopup.GetHLXACLinkVideoPopupInfoLinkId(linkid);
        HLXACLinkVideoPopupInfo IHLXACLinkVideoPopup.GetHLXACLinkVideoPopupInfoLinkIdPC(int linkid, string pc) => dbHLXACLinkVideoPopup.GetHLXACLinkVideoPopupInfoLinkIdPC(linkid, pc);
        HLXACLinkVideoPopupInfo IHLXACLinkVideoPopup.InsertHLXACLinkVideoPopupInfo(HLXACLinkVideoPopupInfo info) => dbHLXACLinkVideoPopup.InsertHLXACLinkVideoPopupInfo(info);
        void IHLXACLinkVideoPopup.UpdateHLXACLinkVideoPopupInfo(HLXACLinkVideoPopupInfo info) => dbHLXACLinkVideoPopup.UpdateHLXACLinkVideoPopupInfo(info);
        void IHLXACLinkVideoPopup.DeleteHLXACLinkVideoPopupInfoLinkId(int id) => dbHLXACLinkVideoPopup.DeleteHLXACLinkVideoPopupInfoLinkId(id);
        void IHLXACLinkVideoPopup.DeleteHLXACLinkVideoPopupInfoLinkIdPC(int id, string pc) => dbHLXACLinkVideoPopup.DeleteHLXACLinkVideoPopupInfoLinkIdPC(id, pc);
        #endregion

        #region IHLXDoorRemoteActivation: HLXDoorRemoteActivationDB
        private static IHLXDoorRemoteActivation dbHLXDoorRemoteActivation => HLXDoorRemoteActivationDB.Instance;
        HLXDoorRemoteActivationInfo[] IHLXDoorRemoteActivation.GetHLXDoorRemoteActivationInfoByHLX(int id) => dbHLXDoorRemoteActivation.GetHLXDoorRemoteActivationInfoByHLX(id);
        HLXDoorRemoteActivationInfo[] IHLXDoorRemoteActivation.GetHLXDoorRemoteActivationInfoLinkByDoor(int id) => dbHLXDoorRemoteActivation.GetHLXDoorRemoteActivationInfoLinkByDoor(id);
        HLXDoorRemoteActivationInfo IHLXDoorRemoteActivation.InsertHLXDoorRemoteActivationInfo(HLXDoorRemoteActivationInfo info) => dbHLXDoorRemoteActivation.InsertHLXDoorRemoteActivationInfo(info);
        void IHLXDoorRemoteActivation.InsertHLXDoorRemoteActivationInfos(HLXDoorRemoteActivationInfo[] infos) => dbHLXDoorRemoteActivation.InsertHLXDoorRemoteActivationInfos(infos);
        void IHLXDoorRemoteActivation.UpdateHLXDoorRemoteActivationInfo(HLXDoorRemoteActivationInfo info) => dbHLXDoorRemoteActivation.UpdateHLXDoorRemoteActivationInfo(info);
        void IHLXDoorRemoteActivation.DeleteHLXDoorRemoteActivationInfoDoorId(int id) => dbHLXDoorRemoteActivation.DeleteHLXDoorRemoteActivationInfoDoorId(id);
        void IHLXDoorRemoteActivation.DeleteHLXDoorRemoteActivationInfoHLXId(int id) => dbHLXDoorRemoteActivation.DeleteHLXDoorRemoteActivationInfoHLXId(id);
        void IHLXDoorRemoteActivation.DeleteHLXDoorRemoteActivationInfoById(int id) => dbHLXDoorRemoteActivation.DeleteHLXDoorRemoteActivationInfoById(id);
        #endregion

        #region IHLXReaderRemoteActivation: HLXReaderRemoteActivationDB
        private static IHLXReaderRemoteActivation dbHLXReaderRemoteActivation => HLXReaderRemoteActivationDB.Instance;
        HLXReaderRemoteActivationInfo[] IHLXReaderRemoteActivation.GetHLXReaderRemoteActivationInfoByHLX(int id) => dbHLXReaderRemoteActivation.GetHLXReaderRemoteActivationInfoByHLX(id);
        HLXReaderRemoteActivationInfo[] IHLXReaderRemoteActivation.GetHLXReaderRemoteActivationInfoLinkByReader(int id) => dbHLXReaderRemoteActivation.GetHLXReaderRemoteActivationInfoLinkByReader(id);
        HLXReaderRemoteActivationInfo IHLXReaderRemoteActivation.InsertHLXReaderRemoteActivationInfo(HLXReaderRemoteActivationInfo info) => dbHLXReaderRemoteActivation.InsertHLXReaderRemoteActivationInfo(info);
        void IHLXReaderRemoteActivation.InsertHLXReaderRemoteActivationInfos(HLXReaderRemoteActivationInfo[] infos) => dbHLXReaderRemoteActivation.InsertHLXReaderRemoteActivationInfos(infos);
        void IHLXReaderRemoteActivation.UpdateHLXReaderRemoteActivationInfo(HLXReaderRemoteActivationInfo info) => dbHLXReaderRemoteActivation.UpdateHLXReaderRemoteActivationInfo(info);
        void IHLXReaderRemoteActivation.DeleteHLXReaderRemoteActivationInfoReaderId(int id) => dbHLXReaderRemoteActivation.DeleteHLXReaderRemoteActivationInfoReaderId(id);
        void IHLXReaderRemoteActivation.DeleteHLXReaderRemoteActivationInfoById(int id) => dbHLXReaderRemoteActivation.DeleteHLXReaderRemoteActivationInfoById(id);
        void IHLXReaderRemoteActivation.DeleteHLXReaderRemoteActivationInfoHLXId(int id) => dbHLXReaderRemoteActivation.DeleteHLXReaderRemoteActivationInfoHLXId(id);
        #endregion

        #region IUserGroupCarParking: UserGroupCarParkingDB
        private static IUserGroupCarParking dbUserGroupCarParking => UserGroupCarParkingDB.Instance;
        UserGroupCarParkingInfo[] IUserGroupCarParking.GetUserGroupCarParking() => dbUserGroupCarParking.GetUserGroupCarParking();
        UserGroupCarParkingInfo IUserGroupCarParking.GetUserGroupCarParkingById(int IdGrp) => dbUserGroupCarParking.GetUserGroupCarParkingById(IdGrp);
        UserGroupCarParkingInfo[] IUserGroupCarParking.GetUserGroupCarParkingByAccAreaId(int IdGrp) => dbUserGroupCarParking.GetUserGroupCarParkingByAccAreaId(IdGrp);
        int IUserGroupCarParking.GetUserGroupCarParkingNum() => dbUserGroupCarParking.GetUserGroupCarParkingNum();
        int IUserGroupCarParking.InsertUserGroupCarParking(UserGroupCarParkingInfo grp) => dbUserGroupCarParking.InsertUserGroupCarParking(grp);
        void IUserGroupCarParking.UpdateUserGroupCarParking(UserGroupCarParkingInfo grp) => dbUserGroupCarParking.UpdateUserGroupCarParking(grp);
        void IUserGroupCarParking.UpdateUserGroupCarParkingCounter(UserGroupCarParkingInfo grp) => dbUserGroupCarParking.UpdateUserGroupCarParkingCounter(grp);
        void IUserGroupCarParking.UpdateUserGroupCarParkingMaxCounter(UserGroupCarParkingInfo grp) => dbUserGroupCarParking.UpdateUserGroupCarParkingMaxCounter(grp);
        void IUserGroupCarParking.DeleteUserGroupCarParkingById(int grpinfoID) => dbUserGroupCarParking.DeleteUserGroupCarParkingById(grpinfoID);
        void IUserGroupCarParking.DeleteUserGroupCarParkingByAccArea(int accId) => dbUserGroupCarParking.DeleteUserGroupCarParkingByAccArea(accId);
        #endregion

        #region IExtraAction: ExtraActionDB
        private static IExtraAction dbExtraAction => ExtraActionDB.Instance;
        ExtraActionInfo[] IExtraAction.GetExtraActions() => dbExtraAction.GetExtraActions();
        ExtraActionInfo IExtraAction.GetExtraAction(eExtraAction action) => dbExtraAction.GetExtraAction(action);
        void IExtraAction.UpdateExtraAction(ExtraActionInfo ExtraAction) => dbExtraAction.UpdateExtraAction(ExtraAction);
        #endregion

        #region ITASchedule: TAScheduleDB
        private static ITASchedule dbTASchedule => TAScheduleDB.Instance;
        #endregion

        #region ITAPayment: TAPaymentDB
        private static ITAPayment dbTAPayment => TAPaymentDB.Instance;
        #endregion

        #region ITABreak: TABreakDB
        private static ITABreak dbTABreak => TABreakDB.Instance;
        #endregion

        #region ITATimegroup: TATimegroupDB
        private static ITATimegroup dbTATimegroup => TATimegroupDB.Instance;
        #endregion

        #region ITAReaders: TAReadersDB
        private static ITAReaders dbTAReaders => TAReadersDB.Instance;
        #endregion

        #region IReaderRuleData: ReaderRuleDataDB
        private static IReaderRuleData dbReaderRuleData => ReaderRuleDataDB.Instance;
        void IReaderRuleData.InsertReaderRuleData(ReaderRuleDataInfo[] ReaderRules) => dbReaderRuleData.InsertReaderRuleData(ReaderRules);
        #endregion

        #region IReaderFormat: ReaderFormatDB
        private static IReaderFormat dbReaderFormat => ReaderFormatDB.Instance;
        ReaderFormatInfo[] IReaderFormat.GetReaderFormats() => dbReaderFormat.GetReaderFormats();
        ReaderFormatInfo IReaderFormat.GetReaderFormatByID(int id) => dbReaderFormat.GetReaderFormatByID(id);
        int IReaderFormat.InsertReaderFormat(ReaderFormatInfo info) => dbReaderFormat.InsertReaderFormat(info);
        void IReaderFormat.UpdateReaderFormat(ReaderFormatInfo info) => dbReaderFormat.UpdateReaderFormat(info);
        void IReaderFormat.DeleteReaderFormat(int idReaderFormat) => dbReaderFormat.DeleteReaderFormat(idReaderFormat);
        #endregion

        #region IReaderFormatRules: ReaderFormatRulesDB
        private static IReaderFormatRules dbReaderFormatRules => ReaderFormatRulesDB.Instance;
        ReaderFormatRuleInfo[] IReaderFormatRules.GetReaderFormatRuleByReaderFormatId(int id) => dbReaderFormatRules.GetReaderFormatRuleByReaderFormatId(id);
        ReaderFormatRuleInfo IReaderFormatRules.GetReaderFormatRuleByID(int ID) => dbReaderFormatRules.GetReaderFormatRuleByID(ID);
        int IReaderFormatRules.InsertReaderFormatRule(ReaderFormatRuleInfo info) => dbReaderFormatRules.InsertReaderFormatRule(info);
        void IReaderFormatRules.UpdateReaderFormatRule(ReaderFormatRuleInfo info) => dbReaderFormatRules.UpdateReaderFormatRule(info);
        void IReaderFormatRules.DeleteReaderFormatRule(int iReaderFormatId) => dbReaderFormatRules.DeleteReaderFormatRule(iReaderFormatId);
        #endregion

        #region IUserCardAndCardGroup: UserCardAndCardGroupDB
        private static IUserCardAndCardGroup dbUserCardAndCardGroup => UserCardAndCardGroupDB.Instance;
        UserCardAndCardGroupInfo[] IUserCardAndCardGroup.GetUserCardAndCardGroups() => dbUserCardAndCardGroup.GetUserCardAndCardGroups();
        int IUserCardAndCardGroup.InsertUserCardAndCardGroup(UserCardAndCardGroupInfo info) => dbUserCardAndCardGroup.InsertUserCardAndCardGroup(info);
        void IUserCardAndCardGroup.UpdateUserCardAndCardGroup(UserCardAndCardGroupInfo info) => dbUserCardAndCardGroup.UpdateUserCardAndCardGroup(info);
        void IUserCardAndCardGroup.DeleteUserCardAndCardGroup(int id) => dbUserCardAndCardGroup.DeleteUserCardAndCardGroup(id);
        #endregion

        #region ICardClubDesign: CardClubDesignDB
        private static ICardClubDesign dbCardClubDesign => CardClubDesignDB.Instance;
        CardClubDesignInfo[] ICardClubDesign.GetCardClubDesign() => dbCardClubDesign.GetCardClubDesign();
        bool ICardClubDesign.GetCardClubDesignsExist() => dbCardClubDesign.GetCardClubDesignsExist();
        CardClubDesignInfo ICardClubDesign.GetCardClubDesignById(int IdDep) => dbCardClubDesign.GetCardClubDesignById(IdDep);
        int ICardClubDesign.InsertCardClubDesign(CardClubDesignInfo dep) => dbCardClubDesign.InsertCardClubDesign(dep);
        void ICardClubDesign.UpdateCardClubDesign(CardClubDesignInfo dep) => dbCardClubDesign.UpdateCardClubDesign(dep);
        void ICardClubDesign.DeleteCardClubDesign(int depinfoID) => dbCardClubDesign.DeleteCardClubDesign(depinfoID);
        #endregion

        #region IUserStatus: UserStatusDB
        private static IUserStatus dbUserStatus => UserStatusDB.Instance;
        #endregion

        #region ICardDesignField: CardDesignFieldDB
        private static ICardDesignField dbCardDesignField => CardDesignFieldDB.Instance;
        CardDesignFieldInfo[] ICardDesignField.GetCardDesignField() => dbCardDesignField.GetCardDesignField();
        bool ICardDesignField.GetCardDesignsExist() => dbCardDesignField.GetCardDesignsExist();
        CardDesignFieldInfo ICardDesignField.GetCardDesignFieldById(int IdDep) => dbCardDesignField.GetCardDesignFieldById(IdDep);
        int ICardDesignField.InsertCardDesignField(CardDesignFieldInfo dep) => dbCardDesignField.InsertCardDesignField(dep);
        void ICardDesignField.UpdateCardDesignField(CardDesignFieldInfo dep) => dbCardDesignField.UpdateCardDesignField(dep);
        void ICardDesignField.DeleteCardDesignField(int depinfoID) => dbCardDesignField.DeleteCardDesignField(depinfoID);
        #endregion

        #region ISite: SiteDB
        private static ISite dbSite => SiteDB.Instance;
        #endregion

        #region ILprServer: LprServerDB
        private static ILprServer dbLprServer => LprServerDB.Instance;
        LPRServerInfo ILprServer.GetLPRServer() => dbLprServer.GetLPRServer();
        int ILprServer.InsertLPRServer(LPRServerInfo p_lprServerInfo) => dbLprServer.InsertLPRServer(p_lprServerInfo);
        void ILprServer.UpdateLPRServer(LPRServerInfo p_lprServerInfo) => dbLprServer.UpdateLPRServer(p_lprServerInfo);
        #endregion

        #region IVehicleManufactor: VehicleManufatorDB
        private static IVehicleManufactor dbVehicleManufactor => VehicleManufatorDB.Instance;
        void IVehicleManufactor.InsertMaufactor(VehicleManufactorInfo pManufactor) => dbVehicleManufactor.InsertMaufactor(pManufactor);
        void IVehicleManufactor.DeleteManufactor(string pName) => dbVehicleManufactor.DeleteManufactor(pName);
        void IVehicleManufactor.UpdateManufactor(VehicleManufactorInfo pManufactor) => dbVehicleManufactor.UpdateManufactor(pManufactor);
        #endregion

        #region IVehicleType: VehiclTypeDB
        private static IVehicleType dbVehicleType => VehiclTypeDB.Instance;
        VehicleTypeInfo[] IVehicleType.GetVehicleType() => dbVehicleType.GetVehicleType();
        VehicleTypeInfo IVehicleType.GetVehicleTypeById(int Idytpe) => dbVehicleType.GetVehicleTypeById(Idytpe);
        int IVehicleType.InsertVehicleType(VehicleTypeInfo dep) => dbVehicleType.InsertVehicleType(dep);
        void IVehicleType.UpdateVehicleType(VehicleTypeInfo type) => dbVehicleType.UpdateVehicleType(type);
        void IVehicleType.DeleteVehicleType(int typeID) => dbVehicleType.DeleteVehicleType(typeID);
        #endregion

        #region IAlarmRemark: AlarmRemarkDB
        private static IAlarmRemark dbAlarmRemark => AlarmRemarkDB.Instance;
        AlarmRemarkInfo IAlarmRemark.GetAlarmRemark(int idEvent) => dbAlarmRemark.GetAlarmRemark(idEvent);
        AlarmRemarkInfo IAlarmRemark.InsertAlarmRemark(int idEvent, string message) => dbAlarmRemark.InsertAlarmRemark(idEvent, message);
        void IAlarmRemark.UpdateAlarmRemark(int IdRemark, string message) => dbAlarmRemark.UpdateAlarmRemark(IdRemark, message);
        void IAlarmRemark.DeleteAlarmRemark(int IdRemark) => dbAlarmRemark.DeleteAlarmRemark(IdRemark);
        #endregion

        #region ILprCamera: LprCameraDB
        private static ILprCamera dbLprCamera => LprCameraDB.Instance;
        LPRCameraInfo[] ILprCamera.GetLprs() => dbLprCamera.GetLprs();
        int ILprCamera.InsertLPR(LPRCameraInfo p_lprInfo) => dbLprCamera.InsertLPR(p_lprInfo);
        LPRCameraInfo ILprCamera.GetLPRByEvent(string plate, DateTime pDate) => dbLprCamera.GetLPRByEvent(plate, pDate);
        LPRCameraInfo[] ILprCamera.GetLPRFreeByAcc(int idAccGrp) => dbLprCamera.GetLPRFreeByAcc(idAccGrp);
        LPRCameraInfo ILprCamera.GetLprCameraById(int cameraLpr) => dbLprCamera.GetLprCameraById(cameraLpr);
        void ILprCamera.DeleteLPR(int p_id) => dbLprCamera.DeleteLPR(p_id);
        #endregion

        #region IEventsNotification: EventsNotifcationsDB
        private static IEventsNotification dbEventsNotification => EventsNotifcationsDB.Instance;
        EventsNotificationInfo IEventsNotification.GetEventsNotifcation() => dbEventsNotification.GetEventsNotifcation();
        void IEventsNotification.InsertEventsNotifcation(EventsNotificationInfo notification) => dbEventsNotification.InsertEventsNotifcation(notification);
        void IEventsNotification.DeleteEventsNotifcation() => dbEventsNotification.DeleteEventsNotifcation();
        #endregion

        #region IInputLpr: InputLprDB
        private static IInputLpr dbInputLpr => InputLprDB.Instance;
        void IInputLpr.DeleteLPRInputbyCameraId(int LPRCameraId) => dbInputLpr.DeleteLPRInputbyCameraId(LPRCameraId);
        void IInputLpr.DeleteLPRInputbyByPanelId(int PanelId) => dbInputLpr.DeleteLPRInputbyByPanelId(PanelId);
        #endregion

        #region IUserSettingsService: UserSettingsDB
        private static IUserSettingsService dbUserSettingsService => UserSettingsDB.Instance;
        UserSettingsInfo IUserSettingsService.GetUserSettingsByName(string name) => dbUserSettingsService.GetUserSettingsByName(name);
        bool IUserSettingsService.SetUserSetting(UserSettingsInfo info) => dbUserSettingsService.SetUserSetting(info);
        #endregion

        #region The data layer of each kind (IGeneralCComm, IHasAlarm)
        private static int FreeID(LastInterfaces kind)
        {
            switch (kind)
            {
                case LastInterfaces.Department: return DepartmentDB.Instance.GetFreeID();
                case LastInterfaces.HLXACLink: return HLXACLinkDB.Instance.GetFreeID();
                case LastInterfaces.IUserCardAndCardGroup: return UserCardAndCardGroupDB.Instance.GetFreeID();
                case LastInterfaces.IUserGroupCarParking: return UserGroupCarParkingDB.Instance.GetFreeID();
                case LastInterfaces.VehicleType: return VehiclTypeDB.Instance.GetFreeID();
                case LastInterfaces.VehicleManufacture: return VehicleManufatorDB.Instance.GetFreeID();
                case LastInterfaces.CardClubDesign: return CardClubDesignDB.Instance.GetFreeID();
                case LastInterfaces.CardDesignField: return CardDesignFieldDB.Instance.GetFreeID();
                default: throw new NotSupportedException(kind + " has no data layer in this server");
            }
        }

        private static bool Alarms(long id, LastInterfaces kind)
        {
            switch (kind)
            {
                default: throw new NotSupportedException(kind + " has no alarm links in this server");
            }
        }
        #endregion
    }
}
