// Each contract that a data layer class of 002 implements, handed to that class's one instance.
// Written from the contracts (one region a contract); a contract joins the list when its class
// compiles.
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System;
using System.Collections.Generic;
using System.Data;

namespace Brarenix.Musketeer.Server
{
    public partial class ServerDB :
        IAccessGrp, ICards, IDepartment, IDoors, IEmployees, IEvent,
        IHoliday, IMessage, INetworks, IPanels, IReaders, ITimeZone,
        IOperator, IAccReaderTZ, IAreaReader, IAccessArea, IStatusMap, ISiteCode,
        IInput, IOutput, IInputGroup, IOutputGroup, IInputPanel, IOutputPanel,
        ILinksPanel, ILinkAlarmPC, IAntipReader, IGlobalAp, ISlot, IDownload,
        IEmployeeUserField, IRun, IColor, IUserField, IUserFieldList, ICompanyDetails,
        IPanelFilter, IAlarm, IVallaFenServer, ICameraVallaFen, ICameraOptions, IReaderAccess,
        IDoorWarning, INetworksDaylight, IEventFilter, ICameraSnapshots, IHlxPanel, IHlxAutomationSettings,
        IHlxMessage, IHlxZone, IHlxEnrollment, IHlxDelays, IHlxAutoArming, IHlxSirens,
        IHlxGeneralSecurity, IHlxExtendedOption, IHlxCommunication, IHlxGprs, IHlxPrivateReporting, IHlxCentralStation,
        IHlxMiscellaneous, IHlxSecurity, IHlxEvent, IHLXACLink, IHLXACLinkVideoPopup, IHLXDoorRemoteActivation,
        IHLXReaderRemoteActivation, IUserGroupCarParking, IExtraAction, ITASchedule, ITAPayment, ITABreak,
        ITATimegroup, ITAReaders, ITAReport, ITAPreview, IReaderRuleData, IReaderFormat,
        IReaderFormatRules, IUserCardAndCardGroup, ICardAutomations, ICardClubDesign, IUserStatus, IHikVisionServer,
        IHikVisionCamera, IInterlink, ICardDesignField, ITimeKeeper, ISite, ILprServer,
        IVehicle, IVehicleManufactor, IVehicleType, IVehicleAccessGroup, IVehicleAccessGrpCameraTZ, ILPROutput,
        IAlarmRemark, ILprCamera, IInterlockGroup, IEventsNotification, IDahuaServer, IDahuaCamera,
        IInputLpr, IUserSettingsService
    {
        #region IAccessGrp: AccGrpDB
        // Every region below has this shape: a private static property typed as the contract,
        // returning a data layer's Instance, then one explicit implementation per contract member
        // that calls the same member on that property. Typing the property as IAccessGrp makes the
        // compiler check that AccGrpDB.Instance converts to the contract. Because the property
        // uses =>, Instance is read again on every call and nothing is cached in ServerDB. The
        // target must be a separate implementation: if it returned this ServerDB, each forwarded
        // call would land on itself and recurse until the stack overflows.
        private static IAccessGrp dbAccessGrp => AccGrpDB.Instance;
        // Explicit implementations like this one can be called only through an IAccessGrp
        // reference, not through a ServerDB variable. The array AccGrpDB returns is handed back as
        // the same reference, with no copy or filtering, so a null or empty result reaches the
        // caller as it is.
        AccGrpInfo[] IAccessGrp.GetAccessGrp() => dbAccessGrp.GetAccessGrp();
        AccGrpInfo IAccessGrp.GetAccessGrpById(int IdAccGrp) => dbAccessGrp.GetAccessGrpById(IdAccGrp);
        // The int returned is whatever AccGrpDB.InsertAccGrp returns; this layer neither reads it
        // nor writes it back into wAccGrp. Nothing here catches, so any exception from the data
        // layer reaches the caller unchanged.
        int IAccessGrp.InsertAccGrp(AccGrpInfo wAccGrp) => dbAccessGrp.InsertAccGrp(wAccGrp);
        void IAccessGrp.UpdateAccGrp(AccGrpInfo wAccGrp) => dbAccessGrp.UpdateAccGrp(wAccGrp);
        // Delete by id only: the int is forwarded as given, and what happens for an id with no row
        // is decided by AccGrpDB.
        void IAccessGrp.DeleteAccGrp(int wAccGrpID) => dbAccessGrp.DeleteAccGrp(wAccGrpID);
        #endregion

        #region ICards: CardsDB
        // All ICards members go to CardsDB.Instance. Several card lookups below take the same code
        // fields in different orders, so argument order is the main thing to keep right when
        // editing this region.
        private static ICards dbCards => CardsDB.Instance;
        CardInfo[] ICards.GetCards() => dbCards.GetCards();
        // Arguments are passed by position, so their order must match ICards exactly. Here
        // eCardType comes third, before iSiteCode, while GetCardByCodes takes iSiteCode before
        // eCardType. Swapping iSiteCode with iFacilityCodeSecond or iIssueNumber would still
        // compile, because all three are int, and would silently query the wrong fields.
        bool ICards.GetIfCardsFree(ulong startID, int quan, byte eCardType, int iSiteCode, int iFacilityCodeSecond, int iIssueNumber) => dbCards.GetIfCardsFree(startID, quan, eCardType, iSiteCode, iFacilityCodeSecond, iIssueNumber);
        // The order here is iCardCode, iSiteCode, eCardType, iFacilityCodeSecond, iIssueNumber,
        // unlike GetIfCardsFree above. The compiler flags only a swap between differently typed
        // parameters, such as the ulong code and the byte type; the three int fields can be
        // swapped without a compile error.
        CardInfo ICards.GetCardByCodes(ulong iCardCode, int iSiteCode, byte eCardType, int iFacilityCodeSecond, int iIssueNumber) => dbCards.GetCardByCodes(iCardCode, iSiteCode, eCardType, iFacilityCodeSecond, iIssueNumber);
        CardInfo[] ICards.GetFreeCards() => dbCards.GetFreeCards();
        CardInfo[] ICards.GetCardsByUser(int IdEmpNum) => dbCards.GetCardsByUser(IdEmpNum);
        // The jagged array comes back exactly as CardsDB builds it; how many inner arrays there
        // are and what each holds is decided by CardsDB, not here.
        CardInfo[][] ICards.GetCardsFreeAndByUser(int IdEmpNum) => dbCards.GetCardsFreeAndByUser(IdEmpNum);
        // CardExist checks one code and site and returns a bool, while CardsExist below takes a
        // whole array and returns a single CardInfo. Both results come straight from CardsDB.
        bool ICards.CardExist(ulong iCardCode, int iSiteCode) => dbCards.CardExist(iCardCode, iSiteCode);
        CardInfo ICards.CardsExist(CardInfo[] Cards) => dbCards.CardsExist(Cards);
        int ICards.InsertCard(CardInfo Card) => dbCards.InsertCard(Card);
        // Two bulk inserts sit side by side: this one also takes IdAccGrp, MassInsertCards takes
        // only the array. Either way the caller gets the array CardsDB returns, which is not
        // necessarily the one passed in.
        CardInfo[] ICards.MassInsertCardsWithAccGrp(CardInfo[] cards, int IdAccGrp) => dbCards.MassInsertCardsWithAccGrp(cards, IdAccGrp);
        CardInfo[] ICards.MassInsertCards(CardInfo[] cards) => dbCards.MassInsertCards(cards);
        void ICards.UpdateCard(CardInfo Card) => dbCards.UpdateCard(Card);
        void ICards.MassUpdateCards(CardInfo[] Cards) => dbCards.MassUpdateCards(Cards);
        // cardids and automationid are forwarded as given; an empty or null cardids array reaches
        // CardsDB unchanged, and its handling is up to CardsDB.
        void ICards.MarkCardsAsShown(int[] cardids, int automationid) => dbCards.MarkCardsAsShown(cardids, automationid);
        void ICards.DeleteCard(int CardID) => dbCards.DeleteCard(CardID);
        // Bulk counterpart of DeleteCard: the whole id array is handed over in one call rather
        // than looped here, so any per-id handling happens in CardsDB.
        void ICards.DeleteCards(int[] cards) => dbCards.DeleteCards(cards);
        #endregion

        #region IDepartment: DepartmentDB
        // IDepartment goes to DepartmentDB.Instance. The bVisitor flag on GetDepartment is
        // forwarded unchanged, so how it narrows the list is decided by DepartmentDB.
        private static IDepartment dbDepartment => DepartmentDB.Instance;
        DepartmentInfo[] IDepartment.GetDepartment(bool bVisitor) => dbDepartment.GetDepartment(bVisitor);
        DepartmentInfo IDepartment.GetDepartmentById(int IdDep) => dbDepartment.GetDepartmentById(IdDep);
        // Returns DepartmentDB's int array as is; no ids are added or removed in this layer.
        int[] IDepartment.GetDepartmentsWithCards() => dbDepartment.GetDepartmentsWithCards();
        int IDepartment.InsertDepartment(DepartmentInfo dep) => dbDepartment.InsertDepartment(dep);
        void IDepartment.UpdateDepartment(DepartmentInfo dep) => dbDepartment.UpdateDepartment(dep);
        void IDepartment.DeleteDepartment(int depinfoID) => dbDepartment.DeleteDepartment(depinfoID);
        #endregion

        #region IDoors: DoorsDB
        // IDoors goes to DoorsDB.Instance. There is no insert or delete in this contract; doors
        // are only read and updated through it.
        private static IDoors dbDoors => DoorsDB.Instance;
        DoorInfo[] IDoors.GetDoors() => dbDoors.GetDoors();
        DoorInfo[] IDoors.GetDoorAvailable() => dbDoors.GetDoorAvailable();
        // operID is forwarded unchanged; any per-operator filtering is done by DoorsDB.
        DoorInfo[] IDoors.GetDoorAvailableByOperator(int operID) => dbDoors.GetDoorAvailableByOperator(operID);
        DoorInfo[] IDoors.GetDoorsByPanel(int idPanel) => dbDoors.GetDoorsByPanel(idPanel);
        DoorInfo[] IDoors.GetDoorsFirstPersonByPanel(int idPanel) => dbDoors.GetDoorsFirstPersonByPanel(idPanel);
        DoorInfo IDoors.GetDoorById(int idDoor) => dbDoors.GetDoorById(idDoor);
        void IDoors.UpdateDoor(DoorInfo door) => dbDoors.UpdateDoor(door);
        DoorInfo[] IDoors.GetDoorsByNetwork(int idnet) => dbDoors.GetDoorsByNetwork(idnet);
        // wDoorNumber and idPanel are both int, so swapping them compiles and would update the
        // wrong door; keep the order door number, panel id, flag.
        void IDoors.UpdateDoorInterlock(int wDoorNumber, int idPanel, bool bInterlock) => dbDoors.UpdateDoorInterlock(wDoorNumber, idPanel, bInterlock);
        #endregion

        #region IEmployees: EmployeesDB
        // IEmployees is the largest contract here, and every member goes to EmployeesDB.Instance.
        // Several members pass long lists of same-typed arguments, so position matters more than
        // anywhere else in this file.
        private static IEmployees dbEmployees => EmployeesDB.Instance;
        EmployeeInfo[] IEmployees.GetEmployeesColor() => dbEmployees.GetEmployeesColor();
        bool IEmployees.GetIfEmployeesInDep(int IdDep) => dbEmployees.GetIfEmployeesInDep(IdDep);
        EmployeeInfo[] IEmployees.GetEmployees() => dbEmployees.GetEmployees();
        EmployeeInfo[] IEmployees.GetEmployeesByDep(int IdDep) => dbEmployees.GetEmployeesByDep(IdDep);
        // The picture travels as a separate byte array, read here and written by
        // UpdateEmployeePictureById, apart from the EmployeeInfo record.
        byte[] IEmployees.GetEmployeePictureByID(int UserId) => dbEmployees.GetEmployeePictureByID(UserId);
        // WithPicture is forwarded as given; whether the returned EmployeeInfo carries picture
        // data depends on how EmployeesDB uses this flag.
        EmployeeInfo IEmployees.GetEmployeeByNumber(int IdEmpNum, bool WithPicture) => dbEmployees.GetEmployeeByNumber(IdEmpNum, WithPicture);
        // This and the next two members return a single int rather than an array, unlike
        // GetEmployeesByDep; the value is whatever EmployeesDB computes and is passed back
        // unchanged.
        int IEmployees.GetEmployeesByAccessGroup(int IdAccessGroup) => dbEmployees.GetEmployeesByAccessGroup(IdAccessGroup);
        int IEmployees.GetEmployeesByCarParkingGroup(int wParkingSubGroup) => dbEmployees.GetEmployeesByCarParkingGroup(wParkingSubGroup);
        int IEmployees.GetEmployeesByCardAndCardGroup(int wCardAndCardGroup) => dbEmployees.GetEmployeesByCardAndCardGroup(wCardAndCardGroup);
        // Twelve arguments are passed by position in exactly the contract's order. Many share a
        // type (FirstName, LastName, PinCode and Identification are string; UserNumber,
        // AccessGroup, ReaderRights, CardAndCardGrp and CarParkGrp are int), so a swapped pair
        // compiles without error and filters on the wrong field.
        EmployeeInfo[] IEmployees.GetEmployeesByFilter(string FirstName, string LastName, int UserNumber, ulong CardNumber, string PinCode, int AccessGroup, int ReaderRights, bool ByAnd, string Identification, int CardAndCardGrp, int CarParkGrp, eUserFilter UserFilter) => dbEmployees.GetEmployeesByFilter(FirstName, LastName, UserNumber, CardNumber, PinCode, AccessGroup, ReaderRights, ByAnd, Identification, CardAndCardGrp, CarParkGrp, UserFilter);
        // Two separate free-number getters, this one and GetFreeEmpCompanySecond below; each
        // forwards to its own EmployeesDB member, and neither result is checked here.
        int IEmployees.GetFreeEmpCompany() => dbEmployees.GetFreeEmpCompany();
        int IEmployees.GetFreeEmpCompanySecond() => dbEmployees.GetFreeEmpCompanySecond();
        EmployeeInfo IEmployees.GetEmployeeByPIN(string tCodePIN) => dbEmployees.GetEmployeeByPIN(tCodePIN);
        // Returns a System.Data DataSet, the only member in this file whose result is not an
        // entity type; it is passed through unchanged.
        DataSet IEmployees.GetEmployeesDSForExport() => dbEmployees.GetEmployeesDSForExport();
        int IEmployees.InsertEmployee(EmployeeInfo employee) => dbEmployees.InsertEmployee(employee);
        // The int array returned is EmployeesDB's result for the batch; IdAccGrp is forwarded
        // alongside the array and not applied to the records here.
        int[] IEmployees.MassInsertEmployees(EmployeeInfo[] employees, int IdAccGrp) => dbEmployees.MassInsertEmployees(employees, IdAccGrp);
        // All five lists have different element types, so the compiler catches a swap among them;
        // the lists are passed by reference and EmployeesDB may read or change them.
        void IEmployees.ImportEmloyees(List<EmployeeInfo> lstEmployees, List<DepartmentInfo> lstDepartments, List<AccGrpInfo> lstAccessGroups, List<CardInfo> lstCardInfo, List<UserCardAndCardGroupInfo> lstCardCard) => dbEmployees.ImportEmloyees(lstEmployees, lstDepartments, lstAccessGroups, lstCardInfo, lstCardCard);
        void IEmployees.UpdateEmployee(EmployeeInfo employee) => dbEmployees.UpdateEmployee(employee);
        // Takes an array of user ids and returns one bool for the whole set, as computed by
        // EmployeesDB.
        bool IEmployees.UsersWithPhotoValidation(int[] usIds) => dbEmployees.UsersWithPhotoValidation(usIds);
        void IEmployees.UpdateEmployeePictureById(int UserId, byte[] bytePic) => dbEmployees.UpdateEmployeePictureById(UserId, bytePic);
        bool IEmployees.ExportPhotos() => dbEmployees.ExportPhotos();
        // Delete by id, forwarded as given; related cards or fields are not touched in this layer.
        void IEmployees.DeleteEmployee(int employeeID) => dbEmployees.DeleteEmployee(employeeID);
        #endregion

        #region IEvent: EventDB
        // IEvent goes to EventDB.Instance. The read members share a shape of dtFrom, dtTo and
        // limit, passed through without any range checking here, so a from date later than the to
        // date reaches EventDB as it is.
        private static IEvent dbEvent => EventDB.Instance;
        EventPanelInfo[] IEvent.GetEventsAccess(DateTime dtFrom, DateTime dtTo, int limit) => dbEvent.GetEventsAccess(dtFrom, dtTo, limit);
        // Unlike the other reads, this one selects by idEmpNum instead of a date range, with the
        // same limit argument.
        EventPanelInfo[] IEvent.GetEventsAccessByUserID(int idEmpNum, int limit) => dbEvent.GetEventsAccessByUserID(idEmpNum, limit);
        EventPanelInfo[] IEvent.GetEventsAlarms(DateTime dtFrom, DateTime dtTo, int limit) => dbEvent.GetEventsAlarms(dtFrom, dtTo, limit);
        EventPanelInfo[] IEvent.GetEventsAll(DateTime dtFrom, DateTime dtTo, int limit) => dbEvent.GetEventsAll(dtFrom, dtTo, limit);
        EventPanelInfo[] IEvent.GetEventsArchive(DateTime dtFrom, DateTime dtTo, int limit) => dbEvent.GetEventsArchive(dtFrom, dtTo, limit);
        EventPanelInfo[] IEvent.GetEventsCameras(DateTime dtFrom, DateTime dtTo, int limit) => dbEvent.GetEventsCameras(dtFrom, dtTo, limit);
        // The two update members take the whole EventPanelInfo; which of its fields are written is
        // decided by EventDB.
        void IEvent.UpdateEventAlarm(EventPanelInfo eventPanel) => dbEvent.UpdateEventAlarm(eventPanel);
        void IEvent.UpdateEventAntipass(EventPanelInfo eventPanel) => dbEvent.UpdateEventAntipass(eventPanel);
        // bDeleteDate and dtTo are forwarded unchanged; how the flag and date together pick the
        // rows to remove is decided by EventDB.
        void IEvent.DeleteEvent(bool bDeleteDate, DateTime dtTo) => dbEvent.DeleteEvent(bDeleteDate, dtTo);
        #endregion

        #region IHoliday: HolidayDB
        // IHoliday goes to HolidayDB.Instance.
        private static IHoliday dbHoliday => HolidayDB.Instance;
        HolidayInfo[] IHoliday.GetHolidays() => dbHoliday.GetHolidays();
        int IHoliday.InsertHoliday(HolidayInfo hol) => dbHoliday.InsertHoliday(hol);
        // Unlike InsertHoliday, this takes an array of AxTraxHoliday, not HolidayInfo, and returns
        // a bool instead of an id.
        bool IHoliday.InsertHolidayObj(AxTraxHoliday[] holidays) => dbHoliday.InsertHolidayObj(holidays);
        void IHoliday.UpdateHoliday(HolidayInfo hol) => dbHoliday.UpdateHoliday(hol);
        void IHoliday.DeleteHoliday(int holNum) => dbHoliday.DeleteHoliday(holNum);
        #endregion

        #region IMessage: MessagesDB
        // IMessage goes to MessagesDB.Instance; there is no update member, only reads by date, two
        // inserts and a delete.
        private static IMessage dbMessage => MessagesDB.Instance;
        MessageInfo[] IMessage.GetSystemEventsByDate(DateTime dtFrom, DateTime dtTo) => dbMessage.GetSystemEventsByDate(dtFrom, dtTo);
        void IMessage.InsertMessage(MessageInfo Message) => dbMessage.InsertMessage(Message);
        // Twelve arguments pass by position, ten of them strings, many in pairs such as tAction
        // and tActionEng. A swapped pair compiles and stores text in the wrong column; IdPanel and
        // IdOperator are both int and can also be swapped unnoticed.
        void IMessage.InsertMessageForm(string tAction, string tActionEng, string tEntity, string tEntityEng, string tDesc, string tDescEng, int IdPanel, string tOperator, int IdOperator, string tLocation, string tDetails, string tDetailsEng) => dbMessage.InsertMessageForm(tAction, tActionEng, tEntity, tEntityEng, tDesc, tDescEng, IdPanel, tOperator, IdOperator, tLocation, tDetails, tDetailsEng);
        // Same bool and date shape as IEvent.DeleteEvent, but it goes to MessagesDB.
        void IMessage.DeleteMessage(bool bDeleteDate, DateTime dtTo) => dbMessage.DeleteMessage(bDeleteDate, dtTo);
        #endregion

        #region INetworks: NetworksDB
        // INetworks goes to NetworksDB.Instance. Besides storage, the contract carries panel
        // search and modem operations, all forwarded the same way.
        private static INetworks dbNetworks => NetworksDB.Instance;
        BaseNetworkInfo[] INetworks.GetNetworks() => dbNetworks.GetNetworks();
        BaseNetworkInfo[] INetworks.GetFullNetworks() => dbNetworks.GetFullNetworks();
        // wType and eAcType are different enum types, so the compiler catches a swap;
        // GetNetworksByTypeEnabled takes only the first.
        BaseNetworkInfo[] INetworks.GetNetworksByType(eNetworkType wType, eAcNetType eAcType) => dbNetworks.GetNetworksByType(wType, eAcType);
        BaseNetworkInfo[] INetworks.GetNetworksByTypeEnabled(eNetworkType wType) => dbNetworks.GetNetworksByTypeEnabled(wType);
        BaseNetworkInfo INetworks.GetNetworkById(int idNet) => dbNetworks.GetNetworkById(idNet);
        bool INetworks.IsNetworkAddressUnique(BaseNetworkInfo info) => dbNetworks.IsNetworkAddressUnique(info);
        int INetworks.GetFreeNetworkSecond() => dbNetworks.GetFreeNetworkSecond();
        // Insert and update both return a BaseNetworkInfo; the caller gets the object NetworksDB
        // returns, which need not be the one passed in.
        BaseNetworkInfo INetworks.InsertNetwork(BaseNetworkInfo network) => dbNetworks.InsertNetwork(network);
        BaseNetworkInfo INetworks.UpdateNetwork(BaseNetworkInfo network) => dbNetworks.UpdateNetwork(network);
        // These operations take NetworkInfo rather than BaseNetworkInfo, so the caller must
        // already hold that type; no conversion happens here.
        void INetworks.StartFindPanel(NetworkInfo network) => dbNetworks.StartFindPanel(network);
        void INetworks.StopFindPanel(NetworkInfo network) => dbNetworks.StopFindPanel(network);
        void INetworks.DeleteNetwork(BaseNetworkInfo network) => dbNetworks.DeleteNetwork(network);
        void INetworks.ModemInitialization(NetworkInfo net) => dbNetworks.ModemInitialization(net);
        void INetworks.ModemConnecting(NetworkInfo net) => dbNetworks.ModemConnecting(net);
        void INetworks.ModemDisconnecting(NetworkInfo net) => dbNetworks.ModemDisconnecting(net);
        #endregion

        #region IPanels: PanelsDB
        // IPanels goes to PanelsDB.Instance and mixes storage with panel operations such as test,
        // firmware update and full upload.
        private static IPanels dbPanels => PanelsDB.Instance;
        BasePanelInfo[] IPanels.GetPanels() => dbPanels.GetPanels();
        BasePanelInfo[] IPanels.GetPanelsWithUserCounter() => dbPanels.GetPanelsWithUserCounter();
        BasePanelInfo[] IPanels.GetPanelsWithUserCounterByAccessID(int id) => dbPanels.GetPanelsWithUserCounterByAccessID(id);
        bool IPanels.GetIfPanelsWithUserCounter(int id) => dbPanels.GetIfPanelsWithUserCounter(id);
        BasePanelInfo[] IPanels.GetPanelsByNet(int idNet) => dbPanels.GetPanelsByNet(idNet);
        BasePanelInfo[] IPanels.GetFullPanelsByNet(int idNet) => dbPanels.GetFullPanelsByNet(idNet);
        ACHLXLinkInfo[] IPanels.GetACHLXLinksArrays(int panelId) => dbPanels.GetACHLXLinksArrays(panelId);
        BasePanelInfo IPanels.GetFullPanel(int id) => dbPanels.GetFullPanel(id);
        int IPanels.GetPanelsNumByNet(int idNet) => dbPanels.GetPanelsNumByNet(idNet);
        BasePanelInfo[] IPanels.GetPanelsEnabledByNet(int idNet, bool bEnabled) => dbPanels.GetPanelsEnabledByNet(idNet, bEnabled);
        BasePanelInfo IPanels.GetPanelsById(int idPanel) => dbPanels.GetPanelsById(idPanel);
        // Two free-hardware getters, both keyed by the network id; each is forwarded to its own
        // PanelsDB member.
        int IPanels.GetFreeHardwareSecond(int idNet) => dbPanels.GetFreeHardwareSecond(idNet);
        int IPanels.GetFreeHardware(int idNet) => dbPanels.GetFreeHardware(idNet);
        // idNet and idPanelHard are both int; keep the network first, or the lookup compiles and
        // searches with the values reversed.
        BasePanelInfo IPanels.GetPanelByHardware(int idNet, int idPanelHard) => dbPanels.GetPanelByHardware(idNet, idPanelHard);
        bool IPanels.HasPanels() => dbPanels.HasPanels();
        // interlocks and antip are both bool arrays, so swapping them compiles; the filters array
        // is forwarded with them and used by PanelsDB, not here.
        BasePanelInfo IPanels.InsertPanel(BasePanelInfo panel, bool[] interlocks, bool[] antip, PanelFilterInfo[] filters) => dbPanels.InsertPanel(panel, interlocks, antip, filters);
        BasePanelInfo IPanels.InsertBoardToPanel(BasePanelInfo panel) => dbPanels.InsertBoardToPanel(panel);
        // TestPanel, ManualExtensionSearch and the operations after them return nothing but the
        // ManualOperaionPanel bool; failures reach the caller only as exceptions from PanelsDB.
        void IPanels.TestPanel(BasePanelInfo panel) => dbPanels.TestPanel(panel);
        void IPanels.ManualExtensionSearch(BasePanelInfo panel) => dbPanels.ManualExtensionSearch(panel);
        bool IPanels.ManualOperaionPanel(int pnlid, ManualOperaionInfo manop) => dbPanels.ManualOperaionPanel(pnlid, manop);
        // Same four arguments, in the same order, as InsertPanel, and the same risk of swapping
        // the two bool arrays.
        void IPanels.UpdatePanel(BasePanelInfo panel, bool[] interlocks, bool[] antip, PanelFilterInfo[] filters) => dbPanels.UpdatePanel(panel, interlocks, antip, filters);
        // firmware and frmVer are both string; keep firmware second and frmVer last, since a swap
        // compiles.
        void IPanels.FirmwareUpdatePanel(BasePanelInfo panel, string firmware, int[] extIds, string frmVer) => dbPanels.FirmwareUpdatePanel(panel, firmware, extIds, frmVer);
        void IPanels.StartFullUpload(BasePanelInfo pnl) => dbPanels.StartFullUpload(pnl);
        void IPanels.DeletePanel(BasePanelInfo panel) => dbPanels.DeletePanel(panel);
        #endregion

        #region IReaders: ReaderDB
        // IReaders goes to ReaderDB.Instance.
        private static IReaders dbReaders => ReaderDB.Instance;
        ReaderInfo[] IReaders.GetReaders() => dbReaders.GetReaders();
        int IReaders.GetReadersNum() => dbReaders.GetReadersNum();
        ReaderInfo[] IReaders.GetReadersByPanel(int idPanel) => dbReaders.GetReadersByPanel(idPanel);
        ReaderInfo IReaders.GetReaderById(int idReader) => dbReaders.GetReaderById(idReader);
        ReaderInfo[] IReaders.GetReadersByReaderFormat(int rdrFormatId) => dbReaders.GetReadersByReaderFormat(rdrFormatId);
        // wReader is a byte here but an int in UpdateDoorAntipassEnabled below; callers must
        // convert, since no conversion is done in this layer.
        ReaderInfo IReaders.GetReaderBySlot(byte wReader, int idPanel) => dbReaders.GetReaderBySlot(wReader, idPanel);
        void IReaders.UpdateReader(ReaderInfo reader) => dbReaders.UpdateReader(reader);
        void IReaders.UpdateDoorAntipassEnabled(int wReader, int idPanel, bool bAntipassEnabled) => dbReaders.UpdateDoorAntipassEnabled(wReader, idPanel, bAntipassEnabled);
        // Takes one flag array for a whole panel, in contrast to the single-reader update above;
        // the array's length is not checked here.
        void IReaders.UpdateDoorsAntipassEnabled(int idPanel, bool[] bAntipassEnabled) => dbReaders.UpdateDoorsAntipassEnabled(idPanel, bAntipassEnabled);
        void IReaders.UpdateReadersByReaderFormat(int rdrFormatId) => dbReaders.UpdateReadersByReaderFormat(rdrFormatId);
        ReaderInfo[] IReaders.GetReadersFreeByAcc(int idAccGrp) => dbReaders.GetReadersFreeByAcc(idAccGrp);
        AccessGroupReadersInfo IReaders.GetAllReadersAndAccessGroups(int IdAccGrp) => dbReaders.GetAllReadersAndAccessGroups(IdAccGrp);
        // Both checks take a long id, not int. HasAlarmsOrAntipass returns a byte whose values are
        // defined by ReaderDB and passed back unread.
        bool IReaders.HasAntipass(long id) => dbReaders.HasAntipass(id);
        byte IReaders.HasAlarmsOrAntipass(long id) => dbReaders.HasAlarmsOrAntipass(id);
        #endregion

        #region ITimeZone: TimezonesDB
        // ITimeZone goes to TimezonesDB.Instance; CheckTimeZone returns ReaderDB's...
        // TimezonesDB's bool for the id as is.
        private static ITimeZone dbTimeZone => TimezonesDB.Instance;
        TimezoneInfo[] ITimeZone.GetTimezones() => dbTimeZone.GetTimezones();
        TimezoneInfo ITimeZone.GetTimezoneById(int IdTimezone) => dbTimeZone.GetTimezoneById(IdTimezone);
        bool ITimeZone.CheckTimeZone(int id) => dbTimeZone.CheckTimeZone(id);
        int ITimeZone.InsertTimezone(TimezoneInfo Timezone) => dbTimeZone.InsertTimezone(Timezone);
        void ITimeZone.UpdateTimezone(TimezoneInfo Timezone) => dbTimeZone.UpdateTimezone(Timezone);
        void ITimeZone.DeleteTimezone(int TimezoneID) => dbTimeZone.DeleteTimezone(TimezoneID);
        #endregion

        #region IOperator: OperatorsDB
        // IOperator goes to OperatorsDB.Instance.
        private static IOperator dbOperator => OperatorsDB.Instance;
        OperatorInfo[] IOperator.GetOperators() => dbOperator.GetOperators();
        OperatorInfo IOperator.GetOperatorById(int IdOper) => dbOperator.GetOperatorById(IdOper);
        // The result of CheckPassword goes through LoggedOn, and the caller receives LoggedOn's
        // return value. This is the only interface member in this file that does more than return
        // the data layer's result, so a null from CheckPassword reaches LoggedOn rather than the
        // caller.
        OperatorInfo IOperator.CheckPassword(string strPassword, int id) => LoggedOn(dbOperator.CheckPassword(strPassword, id));
        int IOperator.InsertOperator(OperatorInfo oper) => dbOperator.InsertOperator(oper);
        // The bool pas is forwarded with the operator; which fields it makes OperatorsDB write is
        // decided there.
        void IOperator.UpdateOperator(OperatorInfo oper, bool pas) => dbOperator.UpdateOperator(oper, pas);
        void IOperator.DeleteOperator(int operID) => dbOperator.DeleteOperator(operID);
        #endregion

        #region IAccReaderTZ: AccReaderTZDB
        // IAccReaderTZ goes to AccReaderTZDB.Instance. Single and mass variants of insert and
        // update are both forwarded; the mass ones hand the whole array over in one call.
        private static IAccReaderTZ dbAccReaderTZ => AccReaderTZDB.Instance;
        AccReaderTZInfo[] IAccReaderTZ.GetReadresTZByAcc(int IdAccGrp) => dbAccReaderTZ.GetReadresTZByAcc(IdAccGrp);
        int IAccReaderTZ.InsertAccReaderTZ(AccReaderTZInfo wAccReaderTZ) => dbAccReaderTZ.InsertAccReaderTZ(wAccReaderTZ);
        AccReaderTZInfo[] IAccReaderTZ.InsertMassAccReaderTZ(AccReaderTZInfo[] artz) => dbAccReaderTZ.InsertMassAccReaderTZ(artz);
        void IAccReaderTZ.UpdateAccReaderTZ(AccReaderTZInfo wAccReaderTZ) => dbAccReaderTZ.UpdateAccReaderTZ(wAccReaderTZ);
        void IAccReaderTZ.UpdateMassAccReaderTZ(AccReaderTZInfo[] artz) => dbAccReaderTZ.UpdateMassAccReaderTZ(artz);
        void IAccReaderTZ.DeleteMassAccReaderTZ(AccReaderTZInfo[] artz) => dbAccReaderTZ.DeleteMassAccReaderTZ(artz);
        // This delete takes a whole AccReaderTZInfo rather than an id; which of its fields choose
        // the rows is decided by AccReaderTZDB.
        void IAccReaderTZ.DeleteAccReaderTZByTZ(AccReaderTZInfo wAccReaderTZ) => dbAccReaderTZ.DeleteAccReaderTZByTZ(wAccReaderTZ);
        #endregion

        #region IAreaReader: AccAreaReaderDB
        // IAreaReader goes to AccAreaReaderDB.Instance.
        private static IAreaReader dbAreaReader => AccAreaReaderDB.Instance;
        AccAreaReaderInfo[] IAreaReader.GetAreaReaderReqursiveByAreaID(int IdAccessArea) => dbAreaReader.GetAreaReaderReqursiveByAreaID(IdAccessArea);
        AccAreaReaderInfo[] IAreaReader.GetAreaReaderByIdAccessArea(int IdAccessArea) => dbAreaReader.GetAreaReaderByIdAccessArea(IdAccessArea);
        // IdLevel and IdAccessArea are both int in these four level queries, so a swap compiles;
        // keep level first.
        AccAreaReaderInfo[] IAreaReader.GetAvailableEnterByLevel(int IdLevel, int IdAccessArea) => dbAreaReader.GetAvailableEnterByLevel(IdLevel, IdAccessArea);
        AccAreaReaderInfo[] IAreaReader.GetAvailableExitByLevel(int IdLevel, int IdAccessArea) => dbAreaReader.GetAvailableExitByLevel(IdLevel, IdAccessArea);
        // The two jagged results are passed through untouched; what each inner array holds is
        // decided by AccAreaReaderDB.
        AccAreaReaderInfo[][] IAreaReader.GetAvailableEnterAndExitByLevel(int IdLevel, int IdAccessArea) => dbAreaReader.GetAvailableEnterAndExitByLevel(IdLevel, IdAccessArea);
        AccAreaReaderInfo[][] IAreaReader.GetEnterAndExitByLevel(int IdLevel, int IdAccessArea) => dbAreaReader.GetEnterAndExitByLevel(IdLevel, IdAccessArea);
        AccAreaReaderInfo[] IAreaReader.GetSelectedEnterByAreaId(int IdAccessArea) => dbAreaReader.GetSelectedEnterByAreaId(IdAccessArea);
        AccAreaReaderInfo[] IAreaReader.GetSelectedExitByAreaId(int IdAccessArea) => dbAreaReader.GetSelectedExitByAreaId(IdAccessArea);
        bool IAreaReader.IsMoveToAvaiable(AccAreaReaderInfo info) => dbAreaReader.IsMoveToAvaiable(info);
        // The array and the area id go over together; the area id is not written into the items
        // here.
        void IAreaReader.InsertAreaReaders(AccAreaReaderInfo[] arr, int IdAccessArea) => dbAreaReader.InsertAreaReaders(arr, IdAccessArea);
        void IAreaReader.DeleteAreaReaderByAreaID(int IdAccessArea) => dbAreaReader.DeleteAreaReaderByAreaID(IdAccessArea);
        #endregion

        #region IAccessArea: AccAreaDB
        // IAccessArea goes to AccAreaDB.Instance.
        private static IAccessArea dbAccessArea => AccAreaDB.Instance;
        AccAreaInfo[] IAccessArea.GetAccessArea() => dbAccessArea.GetAccessArea();
        AccAreaInfo[] IAccessArea.GetAccessAreaByParentID(int IdParent) => dbAccessArea.GetAccessAreaByParentID(IdParent);
        AccAreaInfo IAccessArea.GetAccessAreaByID(int IdAccessArea) => dbAccessArea.GetAccessAreaByID(IdAccessArea);
        AccAreaInfo[] IAccessArea.GetCarParkingAccessAreas() => dbAccessArea.GetCarParkingAccessAreas();
        bool IAccessArea.GetUsersByCarParking(int IdAccessArea) => dbAccessArea.GetUsersByCarParking(IdAccessArea);
        AccAreaInfo[] IAccessArea.GetAvailableAccessAreasForCarParking() => dbAccessArea.GetAvailableAccessAreasForCarParking();
        AccAreaInfo[] IAccessArea.GetAccessAreaCarParkingByPanel(int IdPanel) => dbAccessArea.GetAccessAreaCarParkingByPanel(IdPanel);
        bool IAccessArea.GetAccessAreaCarParkingExist() => dbAccessArea.GetAccessAreaCarParkingExist();
        bool IAccessArea.IsAccessAreaWithOldPanel(int IdAccessArea) => dbAccessArea.IsAccessAreaWithOldPanel(IdAccessArea);
        int IAccessArea.InsertAccessArea(AccAreaInfo dep) => dbAccessArea.InsertAccessArea(dep);
        void IAccessArea.UpdateAccessArea(AccAreaInfo dep) => dbAccessArea.UpdateAccessArea(dep);
        // Both counter updates take the whole AccAreaInfo, like UpdateAccessArea; they differ only
        // in which AccAreaDB member receives it.
        void IAccessArea.UpdateAccessAreaCounter(AccAreaInfo dep) => dbAccessArea.UpdateAccessAreaCounter(dep);
        void IAccessArea.UpdateAccessAreaMaxCounter(AccAreaInfo dep) => dbAccessArea.UpdateAccessAreaMaxCounter(dep);
        // Delete takes the AccAreaInfo object rather than an id, unlike most deletes in this file.
        void IAccessArea.DeleteAccessAreaWithAccInfo(AccAreaInfo accInfo) => dbAccessArea.DeleteAccessAreaWithAccInfo(accInfo);
        bool IAccessArea.IsOccupiedByGlobalApOrCarParking(int IdAccessArea) => dbAccessArea.IsOccupiedByGlobalApOrCarParking(IdAccessArea);
        #endregion

        #region IStatusMap: StatusMapsDB
        // IStatusMap goes to StatusMapsDB.Instance.
        private static IStatusMap dbStatusMap => StatusMapsDB.Instance;
        StatusMapInfo[] IStatusMap.GetStatusMaps() => dbStatusMap.GetStatusMaps();
        StatusMapInfo IStatusMap.GetStatusMap(int mapID) => dbStatusMap.GetStatusMap(mapID);
        // mapID and operID are both int; the same holds for parentID and operID below, so keep the
        // map or parent id first.
        StatusMapInfo IStatusMap.GetStatusMapByOperId(int mapID, int operID) => dbStatusMap.GetStatusMapByOperId(mapID, operID);
        byte[] IStatusMap.GetStatusMapBackroundImage(int mapID) => dbStatusMap.GetStatusMapBackroundImage(mapID);
        StatusMapInfo[] IStatusMap.GetStatusMapsByMapParentID(int parentID) => dbStatusMap.GetStatusMapsByMapParentID(parentID);
        StatusMapInfo[] IStatusMap.GetStatusMapsByMapParentIDByOperId(int parentID, int operID) => dbStatusMap.GetStatusMapsByMapParentIDByOperId(parentID, operID);
        StatusMapInfo IStatusMap.GetStatusMapsByID(int intMapID) => dbStatusMap.GetStatusMapsByID(intMapID);
        StatusMapItemInfo[] IStatusMap.GetStatusMapItemByStatusMapID(int StatusMapID) => dbStatusMap.GetStatusMapItemByStatusMapID(StatusMapID);
        StatusMapItemInfo[] IStatusMap.GetStatusMapItemRecursive(int StatusMapID) => dbStatusMap.GetStatusMapItemRecursive(StatusMapID);
        // The dictionary is returned as the same reference StatusMapsDB builds; it is not copied
        // here.
        Dictionary<int, eInOutStatus> IStatusMap.GetStatusMapStatuses(int StatusMapID) => dbStatusMap.GetStatusMapStatuses(StatusMapID);
        int IStatusMap.InsertStatusMap(StatusMapInfo map) => dbStatusMap.InsertStatusMap(map);
        int IStatusMap.InsertStatusMapItem(StatusMapItemInfo mapitem) => dbStatusMap.InsertStatusMapItem(mapitem);
        // Bulk item insert takes the items and the map id together and returns StatusMapsDB's
        // array, not necessarily the one passed in.
        StatusMapItemInfo[] IStatusMap.InsertStatusMapItems(StatusMapItemInfo[] mapitems, int mapID) => dbStatusMap.InsertStatusMapItems(mapitems, mapID);
        void IStatusMap.UpdateStatusMap(StatusMapInfo map) => dbStatusMap.UpdateStatusMap(map);
        void IStatusMap.DeleteStatusMap(StatusMapInfo map) => dbStatusMap.DeleteStatusMap(map);
        void IStatusMap.DeleteStatusMapItemsByStatusMapID(int StatusMapID) => dbStatusMap.DeleteStatusMapItemsByStatusMapID(StatusMapID);
        #endregion


        #region IInput: InputDB
        // IInput goes to InputDB.Instance.
        private static IInput dbInput => InputDB.Instance;
        InOutInfo[] IInput.GetInputs() => dbInput.GetInputs();
        InOutInfo[] IInput.GetInputsByPanel(int idPanel) => dbInput.GetInputsByPanel(idPanel);
        // GetInputById takes a long id, while GetInputDescById below takes two int ids, input then
        // panel.
        InOutInfo IInput.GetInputById(long id) => dbInput.GetInputById(id);
        int[] IInput.GetInput425MonitorByPanel(int idPanel) => dbInput.GetInput425MonitorByPanel(idPanel);
        string IInput.GetInputDescById(int idInput, int idPanel) => dbInput.GetInputDescById(idInput, idPanel);
        // Looks up by door id, an int, and returns a single InOutInfo from InputDB.
        InOutInfo IInput.GetInputByDoorId(int doorId) => dbInput.GetInputByDoorId(doorId);
        void IInput.UpdateInput(InOutInfo input) => dbInput.UpdateInput(input);
        #endregion

        #region IOutput: OutputDB
        // IOutput goes to OutputDB.Instance.
        private static IOutput dbOutput => OutputDB.Instance;
        InOutInfo[] IOutput.GetOutputs() => dbOutput.GetOutputs();
        // The type array comes first and the panel id second; the array is forwarded as is, empty
        // or not.
        InOutInfo[] IOutput.GetOutputsByType(eInOutType[] eType, int idPanel) => dbOutput.GetOutputsByType(eType, idPanel);
        InOutInfo[] IOutput.GetOutputsByPanel(int idPanel) => dbOutput.GetOutputsByPanel(idPanel);
        InOutInfo IOutput.GetOutputById(long id) => dbOutput.GetOutputById(id);
        string IOutput.GetOutputDescById(int idOutput, int idPanel) => dbOutput.GetOutputDescById(idOutput, idPanel);
        void IOutput.UpdateOutput(InOutInfo output) => dbOutput.UpdateOutput(output);
        #endregion

        #region IInputGroup: InputGroupDB
        // IInputGroup goes to InputGroupDB.Instance; its delete takes an int id.
        private static IInputGroup dbInputGroup => InputGroupDB.Instance;
        GroupInfo[] IInputGroup.GetInputGroups() => dbInputGroup.GetInputGroups();
        GroupInfo IInputGroup.GetInputGroupsByID(int idInputGroup) => dbInputGroup.GetInputGroupsByID(idInputGroup);
        GroupInfo[] IInputGroup.GetInputGroupsByPanel(int idPanel) => dbInputGroup.GetInputGroupsByPanel(idPanel);
        int IInputGroup.InsertInputGroup(GroupInfo inputGroup) => dbInputGroup.InsertInputGroup(inputGroup);
        void IInputGroup.UpdateInputGroup(GroupInfo inputGroup) => dbInputGroup.UpdateInputGroup(inputGroup);
        void IInputGroup.DeleteInputGroup(int inputGroupId) => dbInputGroup.DeleteInputGroup(inputGroupId);
        #endregion

        #region IOutputGroup: OutputGroupDB
        // IOutputGroup goes to OutputGroupDB.Instance; unlike input groups, its delete takes the
        // GroupInfo object.
        private static IOutputGroup dbOutputGroup => OutputGroupDB.Instance;
        GroupInfo[] IOutputGroup.GetOutputGroup() => dbOutputGroup.GetOutputGroup();
        GroupInfo[] IOutputGroup.GetOutputGroupsByPanel(int idPanel) => dbOutputGroup.GetOutputGroupsByPanel(idPanel);
        GroupInfo IOutputGroup.GetOutputGroupsByID(int idOutputGroup) => dbOutputGroup.GetOutputGroupsByID(idOutputGroup);
        int IOutputGroup.InsertOutputGroup(GroupInfo outputGroup) => dbOutputGroup.InsertOutputGroup(outputGroup);
        void IOutputGroup.UpdateOutputGroup(GroupInfo outputGroup) => dbOutputGroup.UpdateOutputGroup(outputGroup);
        void IOutputGroup.DeleteOutputGroup(GroupInfo outputGroup) => dbOutputGroup.DeleteOutputGroup(outputGroup);
        #endregion

        #region IInputPanel: InputPanelDB
        // IInputPanel goes to InputPanelDB.Instance.
        private static IInputPanel dbInputPanel => InputPanelDB.Instance;
        InOutPanelInfo[] IInputPanel.GetInputPanelByGroup(int idInputGroup) => dbInputPanel.GetInputPanelByGroup(idInputGroup);
        InOutPanelInfo[] IInputPanel.GetInputPanelByGroupPanel(int idPanel, int idInputGroup) => dbInputPanel.GetInputPanelByGroupPanel(idPanel, idInputGroup);
        void IInputPanel.InsertInputPanel(InOutPanelInfo inputPanel) => dbInputPanel.InsertInputPanel(inputPanel);
        // insert and delete are both InOutPanelInfo arrays, so swapping them compiles and reverses
        // the change; keep insert first.
        void IInputPanel.ChangeInputPanels(InOutPanelInfo[] insert, InOutPanelInfo[] delete) => dbInputPanel.ChangeInputPanels(insert, delete);
        InOutPanelInfo[] IInputPanel.GetInputPanel() => dbInputPanel.GetInputPanel();
        #endregion

        #region IOutputPanel: OutputPanelDB
        // IOutputPanel goes to OutputPanelDB.Instance; panel id comes before group id, as in the
        // input version.
        private static IOutputPanel dbOutputPanel => OutputPanelDB.Instance;
        InOutPanelInfo[] IOutputPanel.GetOutputPanelByGroupPanel(int IdPanel, int idOutputGroup) => dbOutputPanel.GetOutputPanelByGroupPanel(IdPanel, idOutputGroup);
        InOutPanelInfo[] IOutputPanel.GetOutputPanelByGroup(int idOutputGroup) => dbOutputPanel.GetOutputPanelByGroup(idOutputGroup);
        // Same insert-then-delete order as ChangeInputPanels, with the same risk of a silent swap.
        void IOutputPanel.ChangeOutputPanels(InOutPanelInfo[] insert, InOutPanelInfo[] delete) => dbOutputPanel.ChangeOutputPanels(insert, delete);
        InOutPanelInfo[] IOutputPanel.GetOutputPanel() => dbOutputPanel.GetOutputPanel();
        InOutPanelInfo[] IOutputPanel.GetOutputPanelByPanel(int idPanel) => dbOutputPanel.GetOutputPanelByPanel(idPanel);
        #endregion

        #region ILinksPanel: LinksPanelDB
        // ILinksPanel goes to LinksPanelDB.Instance.
        private static ILinksPanel dbLinksPanel => LinksPanelDB.Instance;
        // Four int arguments, in the order link, source, event, panel; any swap among them
        // compiles. IsAlarmAlreadyDefine below takes the last three in the same order.
        bool ILinksPanel.IsAlarmDefineInCurrentLink(int iIdLink, int iSource, int iEvent, int iPanel) => dbLinksPanel.IsAlarmDefineInCurrentLink(iIdLink, iSource, iEvent, iPanel);
        bool ILinksPanel.IsAlarmAlreadyDefine(int iSource, int iEvent, int iPanel) => dbLinksPanel.IsAlarmAlreadyDefine(iSource, iEvent, iPanel);
        // panelNum is an int and wSource a byte, so the compiler rejects a swap here.
        LinksPanelInfo[] ILinksPanel.GetLinksPanelBySource(int panelNum, byte wSource) => dbLinksPanel.GetLinksPanelBySource(panelNum, wSource);
        LinksPanelInfo ILinksPanel.GetLinkPanelByAlarmEvent(EventPanelInfo alarm) => dbLinksPanel.GetLinkPanelByAlarmEvent(alarm);
        string ILinksPanel.GetLinkSourceName(int idPanel, byte wSource, eLinkSorce eLinkType) => dbLinksPanel.GetLinkSourceName(idPanel, wSource, eLinkType);
        LinksPanelInfo[] ILinksPanel.GetLinksPanelByPanel(int idPanel) => dbLinksPanel.GetLinksPanelByPanel(idPanel);
        LinksPanelInfo[] ILinksPanel.GetLinksManualOutputOpened() => dbLinksPanel.GetLinksManualOutputOpened();
        LinksPanelInfo ILinksPanel.GetLinksPanelById(int idLink) => dbLinksPanel.GetLinksPanelById(idLink);
        // Forwards id, panelNum, wSource and actype in order and returns LinksPanelDB's byte
        // unchanged.
        byte ILinksPanel.GetPriority(int id, int panelNum, byte wSource, eACType actype) => dbLinksPanel.GetPriority(id, panelNum, wSource, actype);
        int ILinksPanel.InsertLinksPanel(LinksPanelInfo linksPanel) => dbLinksPanel.InsertLinksPanel(linksPanel);
        void ILinksPanel.UpdateLinksPanel(LinksPanelInfo linksPanel) => dbLinksPanel.UpdateLinksPanel(linksPanel);
        // Sets one flag on the link with the given id; id and flag differ in type, so their order
        // is checked by the compiler.
        void ILinksPanel.UpdateLinkGlobalOutputManualClosed(int id, bool bGlobalOutputManualClosed) => dbLinksPanel.UpdateLinkGlobalOutputManualClosed(id, bGlobalOutputManualClosed);
        void ILinksPanel.DeleteLinksPanel(LinksPanelInfo link) => dbLinksPanel.DeleteLinksPanel(link);
        #endregion

        #region ILinkAlarmPC: LinkAlarmPCDB
        // ILinkAlarmPC goes to LinkAlarmPCDB.Instance; lookup is keyed by a link id together with
        // a PC name string.
        private static ILinkAlarmPC dbLinkAlarmPC => LinkAlarmPCDB.Instance;
        LinkAlarmPCInfo ILinkAlarmPC.GetLinksAlarmPCByLinkIdAndPC(int idLink, string tPCName) => dbLinkAlarmPC.GetLinksAlarmPCByLinkIdAndPC(idLink, tPCName);
        int ILinkAlarmPC.InsertLinkAlarmPC(LinkAlarmPCInfo linkAlarmPC) => dbLinkAlarmPC.InsertLinkAlarmPC(linkAlarmPC);
        void ILinkAlarmPC.UpdateLinkAlarmPC(LinkAlarmPCInfo linkAlarmPC) => dbLinkAlarmPC.UpdateLinkAlarmPC(linkAlarmPC);
        void ILinkAlarmPC.DeleteLinkAlarmPC(int idLinkPCNum) => dbLinkAlarmPC.DeleteLinkAlarmPC(idLinkPCNum);
        #endregion


        #region IGlobalAp: GlobalApDB
        // IGlobalAp goes to GlobalApDB.Instance.
        private static IGlobalAp dbGlobalAp => GlobalApDB.Instance;
        GlobalApInfo[] IGlobalAp.GetGlobalAp() => dbGlobalAp.GetGlobalAp();
        GlobalApInfo IGlobalAp.GetGlobalApByID(int IdGlobalAntip) => dbGlobalAp.GetGlobalApByID(IdGlobalAntip);
        // Returns AccAreaInfo records, but from GlobalApDB, not AccAreaDB; whatever GlobalApDB
        // selects is passed back unchanged.
        AccAreaInfo[] IGlobalAp.GetAvailbleAccessArea() => dbGlobalAp.GetAvailbleAccessArea();
        int IGlobalAp.InsertGlobalAp(GlobalApInfo Antip) => dbGlobalAp.InsertGlobalAp(Antip);
        void IGlobalAp.UpdateGlobalAp(GlobalApInfo Antip) => dbGlobalAp.UpdateGlobalAp(Antip);
        void IGlobalAp.DeleteGlobalAp(int AntipID) => dbGlobalAp.DeleteGlobalAp(AntipID);
        #endregion

        #region ISlot: SlotDB
        // ISlot has one member with no arguments and no result; it goes to SlotDB.Instance.
        private static ISlot dbSlot => SlotDB.Instance;
        void ISlot.UpdateAllSlots() => dbSlot.UpdateAllSlots();
        #endregion


        #region IEmployeeUserField: EmployeeUserFieldDB
        // IEmployeeUserField goes to EmployeeUserFieldDB.Instance; insert takes and returns an
        // array.
        private static IEmployeeUserField dbEmployeeUserField => EmployeeUserFieldDB.Instance;
        EmployeeUserFieldInfo[] IEmployeeUserField.GetEmployeeUserFieldByUserId(int IdUser) => dbEmployeeUserField.GetEmployeeUserFieldByUserId(IdUser);
        EmployeeUserFieldInfo[] IEmployeeUserField.InsertEmployeeUserFields(EmployeeUserFieldInfo[] field) => dbEmployeeUserField.InsertEmployeeUserFields(field);
        #endregion

        #region IRun: RunDB
        // IRun goes to RunDB.Instance; the PC name variants key the read and the update by a
        // string.
        private static IRun dbRun => RunDB.Instance;
        RunInfo IRun.GetRun() => dbRun.GetRun();
        RunInfo IRun.GetRunWithPcName(string tPCName) => dbRun.GetRunWithPcName(tPCName);
        void IRun.UpdateRun(RunInfo run, string tPCName) => dbRun.UpdateRun(run, tPCName);
        #endregion

        #region IColor: ColorDB
        // IColor goes to ColorDB.Instance; get and update carry no id, so a single record is read
        // and written.
        private static IColor dbColor => ColorDB.Instance;
        ColorInfo IColor.GetColor() => dbColor.GetColor();
        void IColor.UpdateColor(ColorInfo col) => dbColor.UpdateColor(col);
        #endregion

        #region IUserField: UserFieldDB
        // IUserField goes to UserFieldDB.Instance.
        private static IUserField dbUserField => UserFieldDB.Instance;
        UserFieldInfo[] IUserField.GetUserFields() => dbUserField.GetUserFields();
        int IUserField.InsertUserField(UserFieldInfo userField) => dbUserField.InsertUserField(userField);
        void IUserField.UpdateUserField(UserFieldInfo userField) => dbUserField.UpdateUserField(userField);
        // All three arguments are UserFieldInfo arrays, in the order insert, update, delete; a
        // swap compiles and applies the wrong action.
        void IUserField.MassUpdateUserFields(UserFieldInfo[] toinsert, UserFieldInfo[] toupdate, UserFieldInfo[] todelete) => dbUserField.MassUpdateUserFields(toinsert, toupdate, todelete);
        void IUserField.DeleteUserFieldByID(int FieldId) => dbUserField.DeleteUserFieldByID(FieldId);
        // Takes no arguments, unlike DeleteUserFieldByID above; the rows it removes are chosen by
        // UserFieldDB.
        void IUserField.DeleteUserFields() => dbUserField.DeleteUserFields();
        #endregion

        #region IUserFieldList: UserFieldListDB
        // IUserFieldList goes to UserFieldListDB.Instance and has one read keyed by field id.
        private static IUserFieldList dbUserFieldList => UserFieldListDB.Instance;
        UserFieldListInfo[] IUserFieldList.GetUserFieldListByField(int FieldId) => dbUserFieldList.GetUserFieldListByField(FieldId);
        #endregion

        #region ICompanyDetails: CompanyDetailsDB
        // ICompanyDetails goes to CompanyDetailsDB.Instance; like IColor, get and update take no
        // id.
        private static ICompanyDetails dbCompanyDetails => CompanyDetailsDB.Instance;
        CompanyDetailsInfo ICompanyDetails.GetCompanyDetails() => dbCompanyDetails.GetCompanyDetails();
        void ICompanyDetails.UpdateCompanyDetails(CompanyDetailsInfo col) => dbCompanyDetails.UpdateCompanyDetails(col);
        #endregion

        #region IPanelFilter: PanelFilterDB
        // IPanelFilter goes to PanelFilterDB.Instance; filters are read, inserted and deleted by
        // panel id, with no single-filter update.
        private static IPanelFilter dbPanelFilter => PanelFilterDB.Instance;
        PanelFilterInfo[] IPanelFilter.GetFilterByIdPanel(int idPanel) => dbPanelFilter.GetFilterByIdPanel(idPanel);
        // The filter array and panelID go over together; the panel id is not written into the
        // filters here.
        PanelFilterInfo[] IPanelFilter.InsertFilterArray(PanelFilterInfo[] panelFilter, int panelID) => dbPanelFilter.InsertFilterArray(panelFilter, panelID);
        void IPanelFilter.DeleteFilterByPanel(int idPanel) => dbPanelFilter.DeleteFilterByPanel(idPanel);
        #endregion


        #region IVallaFenServer: VallaFenServerDB
        // IVallaFenServer goes to VallaFenServerDB.Instance. Member names differ between the Trax
        // reads and the Vallafen writes, but each is forwarded under its own name.
        private static IVallaFenServer dbVallaFenServer => VallaFenServerDB.Instance;
        VallaFenServerInfo[] IVallaFenServer.GetTraxServers() => dbVallaFenServer.GetTraxServers();
        int IVallaFenServer.InsertVallafenServer(VallaFenServerInfo VallafenServer) => dbVallaFenServer.InsertVallafenServer(VallafenServer);
        void IVallaFenServer.UpdateVallafenServer(VallaFenServerInfo VallafenServer) => dbVallaFenServer.UpdateVallafenServer(VallafenServer);
        void IVallaFenServer.DeleteVallafenServer(int IdServer) => dbVallaFenServer.DeleteVallafenServer(IdServer);
        VallaFenServerInfo IVallaFenServer.GetTraxServerByID(int IdServer) => dbVallaFenServer.GetTraxServerByID(IdServer);
        // Looks up by an address string, forwarded unchanged; no format check is done here.
        VallaFenServerInfo IVallaFenServer.GetTraxServerByIPAdress(string IPAdress) => dbVallaFenServer.GetTraxServerByIPAdress(IPAdress);
        #endregion

        #region ICameraVallaFen: CameraVallaFenDB
        // ICameraVallaFen goes to CameraVallaFenDB.Instance.
        private static ICameraVallaFen dbCameraVallaFen => CameraVallaFenDB.Instance;
        CameraVallaFenInfo[] ICameraVallaFen.GetCameraViTraxs() => dbCameraVallaFen.GetCameraViTraxs();
        CameraVallaFenInfo[] ICameraVallaFen.GetFreeLPRCamerasForAccessGroup(int idGRP) => dbCameraVallaFen.GetFreeLPRCamerasForAccessGroup(idGRP);
        bool ICameraVallaFen.IfFreeCamerasExist() => dbCameraVallaFen.IfFreeCamerasExist();
        bool ICameraVallaFen.HasCamerasVallafen() => dbCameraVallaFen.HasCamerasVallafen();
        int ICameraVallaFen.GetCamerasLPRCount() => dbCameraVallaFen.GetCamerasLPRCount();
        CameraVallaFenInfo[] ICameraVallaFen.GetCameraViTraxsByOperator(int operID) => dbCameraVallaFen.GetCameraViTraxsByOperator(operID);
        CameraVallaFenInfo[] ICameraVallaFen.GetCameraVallaFenByReaderId(int IdReader) => dbCameraVallaFen.GetCameraVallaFenByReaderId(IdReader);
        CameraVallaFenInfo[] ICameraVallaFen.GetCamerasLPR() => dbCameraVallaFen.GetCamerasLPR();
        CameraVallaFenInfo ICameraVallaFen.GetCameraVallaFenById(int IdCamera) => dbCameraVallaFen.GetCameraVallaFenById(IdCamera);
        CameraVallaFenInfo[] ICameraVallaFen.GetCameraVallaFenByPanelId(int PanelId) => dbCameraVallaFen.GetCameraVallaFenByPanelId(PanelId);
        CameraVallaFenInfo[] ICameraVallaFen.GetCameraVallaFenByVallafenServerId(int IdServer) => dbCameraVallaFen.GetCameraVallaFenByVallafenServerId(IdServer);
        CameraVallaFenInfo[] ICameraVallaFen.GetCameraVallaFenByNetworkId(int IdNetwork) => dbCameraVallaFen.GetCameraVallaFenByNetworkId(IdNetwork);
        // bChanelB picks the channel within the network and is forwarded as given.
        CameraVallaFenInfo ICameraVallaFen.GetCameraVallaFenByNetworkIdAndChanel(int IdNetwork, bool bChanelB) => dbCameraVallaFen.GetCameraVallaFenByNetworkIdAndChanel(IdNetwork, bChanelB);
        // Insert returns the CameraVallaFenInfo that CameraVallaFenDB returns; update and delete
        // return nothing.
        CameraVallaFenInfo ICameraVallaFen.InsertCameraVallaFen(CameraVallaFenInfo CameraVallaFen) => dbCameraVallaFen.InsertCameraVallaFen(CameraVallaFen);
        void ICameraVallaFen.UpdateCameraVallaFen(CameraVallaFenInfo CameraVallaFen) => dbCameraVallaFen.UpdateCameraVallaFen(CameraVallaFen);
        void ICameraVallaFen.DeleteCameraVallaFen(int IdCamera) => dbCameraVallaFen.DeleteCameraVallaFen(IdCamera);
        #endregion

        #region ICameraOptions: CameraOptionsDB
        // ICameraOptions goes to CameraOptionsDB.Instance.
        private static ICameraOptions dbCameraOptions => CameraOptionsDB.Instance;
        // The third parameter has the same name as its type, eCameraType; in the call, that name
        // refers to the parameter.
        CameraOptionsInfo ICameraOptions.GetCameraOptionsByCameraAndPC(int IdCamera, string PCName, eCameraType eCameraType) => dbCameraOptions.GetCameraOptionsByCameraAndPC(IdCamera, PCName, eCameraType);
        int ICameraOptions.InsertCameraOptions(CameraOptionsInfo CameraOptions) => dbCameraOptions.InsertCameraOptions(CameraOptions);
        void ICameraOptions.UpdateCameraOptions(CameraOptionsInfo CameraOptions) => dbCameraOptions.UpdateCameraOptions(CameraOptions);
        void ICameraOptions.DeleteCameraOptions(int IdCameraOptions) => dbCameraOptions.DeleteCameraOptions(IdCameraOptions);
        #endregion

        #region IReaderAccess: ReaderAccessDB
        // IReaderAccess goes to CameraOptionsDB... ReaderAccessDB.Instance; lookups are keyed by a
        // PC name string, alone or with a reader id.
        private static IReaderAccess dbReaderAccess => ReaderAccessDB.Instance;
        ReaderAccessInfo[] IReaderAccess.GetReaderAccessByPcName(string pcname) => dbReaderAccess.GetReaderAccessByPcName(pcname);
        ReaderAccessInfo IReaderAccess.GetReaderAccessByReaderAndPcName(int rdr, string pcname) => dbReaderAccess.GetReaderAccessByReaderAndPcName(rdr, pcname);
        int IReaderAccess.InsertReaderAccess(ReaderAccessInfo ReaderAccess) => dbReaderAccess.InsertReaderAccess(ReaderAccess);
        void IReaderAccess.UpdateReaderAccess(ReaderAccessInfo racc) => dbReaderAccess.UpdateReaderAccess(racc);
        #endregion

        #region IDoorWarning: DoorWarningDB
        // IDoorWarning goes to DoorWarningDB.Instance; lookup is by door id and PC name.
        private static IDoorWarning dbDoorWarning => DoorWarningDB.Instance;
        DoorWarningInfo IDoorWarning.GetDoorWarningByDoorAndPC(int idDoor, string pcName) => dbDoorWarning.GetDoorWarningByDoorAndPC(idDoor, pcName);
        int IDoorWarning.InsertDoorWarning(DoorWarningInfo doorWarning) => dbDoorWarning.InsertDoorWarning(doorWarning);
        void IDoorWarning.UpdateDoorWarning(DoorWarningInfo doorWarning) => dbDoorWarning.UpdateDoorWarning(doorWarning);
        void IDoorWarning.DeleteDoorWarning(int idDoorWarning) => dbDoorWarning.DeleteDoorWarning(idDoorWarning);
        #endregion

        #region INetworksDaylight: NetworksDaylightDB
        // INetworksDaylight goes to NetworksDaylightDB.Instance; insert returns the record, not an
        // id.
        private static INetworksDaylight dbNetworksDaylight => NetworksDaylightDB.Instance;
        NetworksDaylightInfo INetworksDaylight.GetNetworksDaylightById(int id) => dbNetworksDaylight.GetNetworksDaylightById(id);
        NetworksDaylightInfo INetworksDaylight.InsertNetworksDaylight(NetworksDaylightInfo networksDaylight) => dbNetworksDaylight.InsertNetworksDaylight(networksDaylight);
        void INetworksDaylight.UpdateNetworksDaylight(NetworksDaylightInfo networksDaylight) => dbNetworksDaylight.UpdateNetworksDaylight(networksDaylight);
        void INetworksDaylight.DeleteNetworksDaylight(int networksDaylightNum) => dbNetworksDaylight.DeleteNetworksDaylight(networksDaylightNum);
        #endregion

        #region IEventFilter: EventFilterDB
        // IEventFilter goes to EventFilterDB.Instance.
        private static IEventFilter dbEventFilter => EventFilterDB.Instance;
        EventFilterInfo[] IEventFilter.GetEventFilters(string tPCName) => dbEventFilter.GetEventFilters(tPCName);
        void IEventFilter.InsertEventFilter(EventFilterInfo fltr) => dbEventFilter.InsertEventFilter(fltr);
        // The delete is keyed by panel id and PC name together; both are forwarded as given.
        void IEventFilter.DeleteEventFilter(int IdPanel, string tPcName) => dbEventFilter.DeleteEventFilter(IdPanel, tPcName);
        #endregion

        #region ICameraSnapshots: CameraSnapshotsDB
        // ICameraSnapshots goes to CameraSnapshotsDB.Instance; this contract is read-only.
        private static ICameraSnapshots dbCameraSnapshots => CameraSnapshotsDB.Instance;
        // Argument order is camera id, from date, to date, camera type; the two dates share a
        // type, so their order is not checked by the compiler.
        CameraSnapshotsInfo[] ICameraSnapshots.GetCameraSnapshotsByCameraAndDate(int camid, DateTime dfrom, DateTime dto, eCameraType eCameraType) => dbCameraSnapshots.GetCameraSnapshotsByCameraAndDate(camid, dfrom, dto, eCameraType);
        CameraSnapshotsInfo[] ICameraSnapshots.GetCameraSnapshotsByCamera(int camid, eCameraType eCameraType) => dbCameraSnapshots.GetCameraSnapshotsByCamera(camid, eCameraType);
        CameraSnapshotsInfo ICameraSnapshots.GetCameraSnapshotsById(int IdCameraSnapshots) => dbCameraSnapshots.GetCameraSnapshotsById(IdCameraSnapshots);
        CameraSnapshotsInfo[] ICameraSnapshots.GetCameraSnapshotsByEventId(int IdEvent) => dbCameraSnapshots.GetCameraSnapshotsByEventId(IdEvent);
        CameraSnapshotsInfo ICameraSnapshots.GetFirstCameraSnapshotByEventId(int IdEvent) => dbCameraSnapshots.GetFirstCameraSnapshotByEventId(IdEvent);
        CameraSnapshotsInfo ICameraSnapshots.GetCameraSnapshotsByEventIdAndPcName(int IdEvent, string PcName) => dbCameraSnapshots.GetCameraSnapshotsByEventIdAndPcName(IdEvent, PcName);
        #endregion

        #region IHlxPanel: HlxPanelDB
        // IHlxPanel goes to HlxPanelDB.Instance; insert and update both return an
        // AbstractHlxPanelInfo from HlxPanelDB.
        private static IHlxPanel dbHlxPanel => HlxPanelDB.Instance;
        AbstractHlxPanelInfo[] IHlxPanel.GetHlxPanelInfos() => dbHlxPanel.GetHlxPanelInfos();
        bool IHlxPanel.GetIfHLXPanels() => dbHlxPanel.GetIfHLXPanels();
        AbstractHlxPanelInfo IHlxPanel.GetHlxPanelInfo(int id) => dbHlxPanel.GetHlxPanelInfo(id);
        // Returns HlxPanelDB's bool for the given panel unchanged.
        bool IHlxPanel.IsHLXAddressUnique(AbstractHlxPanelInfo info) => dbHlxPanel.IsHLXAddressUnique(info);
        AbstractHlxPanelInfo IHlxPanel.InsertHlxPanelInfo(AbstractHlxPanelInfo pnl) => dbHlxPanel.InsertHlxPanelInfo(pnl);
        AbstractHlxPanelInfo IHlxPanel.UpdateHlxPanelInfo(AbstractHlxPanelInfo pnl) => dbHlxPanel.UpdateHlxPanelInfo(pnl);
        void IHlxPanel.DeleteHlxPanelInfo(int id) => dbHlxPanel.DeleteHlxPanelInfo(id);
        #endregion

        #region IHlxAutomationSettings: HlxAutomationSettingsDB
        // This and the Hlx settings regions after it share one shape: a Get keyed by an int id and
        // an Update taking the matching info object, each forwarded to its own data layer.
        private static IHlxAutomationSettings dbHlxAutomationSettings => HlxAutomationSettingsDB.Instance;
        HlxAutomationSettingsInfo IHlxAutomationSettings.GetHlxAutomationSettingsInfo(int id) => dbHlxAutomationSettings.GetHlxAutomationSettingsInfo(id);
        void IHlxAutomationSettings.UpdateHlxAutomationSettingsInfo(HlxAutomationSettingsInfo info) => dbHlxAutomationSettings.UpdateHlxAutomationSettingsInfo(info);
        #endregion

        #region IHlxMessage: HlxMessageDB
        private static IHlxMessage dbHlxMessage => HlxMessageDB.Instance;
        HlxMessageInfo IHlxMessage.GetHlxMessageInfo(int id) => dbHlxMessage.GetHlxMessageInfo(id);
        void IHlxMessage.UpdateHlxMessageInfo(HlxMessageInfo msg) => dbHlxMessage.UpdateHlxMessageInfo(msg);
        #endregion

        #region IHlxZone: HlxZoneDB
        private static IHlxZone dbHlxZone => HlxZoneDB.Instance;
        // Takes an info object plus two ints, id and size; the two ints can be swapped without a
        // compile error.
        HlxZoneInfo[] IHlxZone.GetHlxZoneInfosByPanelId(HlxZoneInfo hlxInfo, int id, int size) => dbHlxZone.GetHlxZoneInfosByPanelId(hlxInfo, id, size);
        HlxZoneInfo IHlxZone.GetHlxZoneInfo(int id) => dbHlxZone.GetHlxZoneInfo(id);
        // Single-zone update with a num argument, next to a bulk update that takes an array.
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
        // Auto arming is read as an array by panel id and written as an array, not record by
        // record.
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
        // The communication record is typed as AbstractHlxCommunicationInfo, so any subtype passes
        // through unchanged.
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
        // Both members carry an eHlxReportingType, forwarded with the id or the info to select the
        // record.
        HlxPrivateReportingInfo IHlxPrivateReporting.GetHlxPrivateReportingInfo(int id, eHlxReportingType type) => dbHlxPrivateReporting.GetHlxPrivateReportingInfo(id, type);
        void IHlxPrivateReporting.UpdateHlxPrivateReportingInfo(HlxPrivateReportingInfo info, eHlxReportingType type) => dbHlxPrivateReporting.UpdateHlxPrivateReportingInfo(info, type);
        #endregion

        #region IHlxCentralStation: HlxCentralStationDB
        private static IHlxCentralStation dbHlxCentralStation => HlxCentralStationDB.Instance;
        HlxCentralStationInfo IHlxCentralStation.GetHlxCentralStationInfo(int id) => dbHlxCentralStation.GetHlxCentralStationInfo(id);
        void IHlxCentralStation.UpdateHlxCentralStationInfo(HlxCentralStationInfo info) => dbHlxCentralStation.UpdateHlxCentralStationInfo(info);
        #endregion

        #region IHlxMiscellaneous: HlxMiscellaneousDB
        private static IHlxMiscellaneous dbHlxMiscellaneous => HlxMiscellaneousDB.Instance;
        HlxMiscellaneousInfo IHlxMiscellaneous.GetHlxMiscellaneousInfo(int id) => dbHlxMiscellaneous.GetHlxMiscellaneousInfo(id);
        void IHlxMiscellaneous.UpdateHlxMiscellaneousInfo(HlxMiscellaneousInfo info) => dbHlxMiscellaneous.UpdateHlxMiscellaneousInfo(info);
        #endregion

        #region IHlxSecurity: HlxSecurityDB
        private static IHlxSecurity dbHlxSecurity => HlxSecurityDB.Instance;
        // The info object goes in with the id and an AbstractHlxSecurityInfo comes back from
        // HlxSecurityDB; the update member is named UpdateHlxSecurityInfoGen.
        AbstractHlxSecurityInfo IHlxSecurity.GetHlxSecurityInfo(AbstractHlxSecurityInfo info, int id) => dbHlxSecurity.GetHlxSecurityInfo(info, id);
        void IHlxSecurity.UpdateHlxSecurityInfoGen(AbstractHlxSecurityInfo info) => dbHlxSecurity.UpdateHlxSecurityInfoGen(info);
        #endregion

        #region IHlxEvent: HlxEventDB
        // IHlxEvent goes to HlxEventDB.Instance and is read-only: all, by date range, or by panel.
        private static IHlxEvent dbHlxEvent => HlxEventDB.Instance;
        HlxEventInfo[] IHlxEvent.GetHlxEvents() => dbHlxEvent.GetHlxEvents();
        HlxEventInfo[] IHlxEvent.GetHlxEventsByDate(DateTime dtFrom, DateTime dtTo) => dbHlxEvent.GetHlxEventsByDate(dtFrom, dtTo);
        HlxEventInfo[] IHlxEvent.GetHlxEventsByPanel(int pnlid) => dbHlxEvent.GetHlxEventsByPanel(pnlid);
        #endregion

        #region IHLXACLink: HLXACLinkDB
        // IHLXACLink goes to HLXACLinkDB.Instance; insert and update both return the link object
        // from the data layer.
        private static IHLXACLink dbHLXACLink => HLXACLinkDB.Instance;
        HLXACLinkInfo[] IHLXACLink.GetHLXACLinkInfoByHlxPanel(int panelid) => dbHLXACLink.GetHLXACLinkInfoByHlxPanel(panelid);
        HLXACLinkInfo IHLXACLink.InsertHLXACLinkInfo(HLXACLinkInfo info) => dbHLXACLink.InsertHLXACLinkInfo(info);
        HLXACLinkInfo IHLXACLink.UpdateHLXACLinkInfo(HLXACLinkInfo info) => dbHLXACLink.UpdateHLXACLinkInfo(info);
        void IHLXACLink.DeleteHLXACLinkInfo(int id) => dbHLXACLink.DeleteHLXACLinkInfo(id);
        #endregion

        #region IHLXACLinkVideoPopup: HLXACLinkVideoPopupDB
        // IHLXACLinkVideoPopup goes to HLXACLinkVideoPopupDB.Instance.
        private static IHLXACLinkVideoPopup dbHLXACLinkVideoPopup => HLXACLinkVideoPopupDB.Instance;
        HLXACLinkVideoPopupInfo[] IHLXACLinkVideoPopup.GetHLXACLinkVideoPopupInfoLinkId(int linkid) => dbHLXACLinkVideoPopup.GetHLXACLinkVideoPopupInfoLinkId(linkid);
        HLXACLinkVideoPopupInfo IHLXACLinkVideoPopup.GetHLXACLinkVideoPopupInfoLinkIdPC(int linkid, string pc) => dbHLXACLinkVideoPopup.GetHLXACLinkVideoPopupInfoLinkIdPC(linkid, pc);
        HLXACLinkVideoPopupInfo IHLXACLinkVideoPopup.InsertHLXACLinkVideoPopupInfo(HLXACLinkVideoPopupInfo info) => dbHLXACLinkVideoPopup.InsertHLXACLinkVideoPopupInfo(info);
        void IHLXACLinkVideoPopup.UpdateHLXACLinkVideoPopupInfo(HLXACLinkVideoPopupInfo info) => dbHLXACLinkVideoPopup.UpdateHLXACLinkVideoPopupInfo(info);
        void IHLXACLinkVideoPopup.DeleteHLXACLinkVideoPopupInfoLinkId(int id) => dbHLXACLinkVideoPopup.DeleteHLXACLinkVideoPopupInfoLinkId(id);
        // This delete is keyed by link id and PC name; the one above it takes only the id.
        void IHLXACLinkVideoPopup.DeleteHLXACLinkVideoPopupInfoLinkIdPC(int id, string pc) => dbHLXACLinkVideoPopup.DeleteHLXACLinkVideoPopupInfoLinkIdPC(id, pc);
        #endregion

        #region IHLXDoorRemoteActivation: HLXDoorRemoteActivationDB
        // IHLXDoorRemoteActivation goes to HLXDoorRemoteActivationDB.Instance.
        private static IHLXDoorRemoteActivation dbHLXDoorRemoteActivation => HLXDoorRemoteActivationDB.Instance;
        HLXDoorRemoteActivationInfo[] IHLXDoorRemoteActivation.GetHLXDoorRemoteActivationInfoByHLX(int id) => dbHLXDoorRemoteActivation.GetHLXDoorRemoteActivationInfoByHLX(id);
        HLXDoorRemoteActivationInfo[] IHLXDoorRemoteActivation.GetHLXDoorRemoteActivationInfoLinkByDoor(int id) => dbHLXDoorRemoteActivation.GetHLXDoorRemoteActivationInfoLinkByDoor(id);
        HLXDoorRemoteActivationInfo IHLXDoorRemoteActivation.InsertHLXDoorRemoteActivationInfo(HLXDoorRemoteActivationInfo info) => dbHLXDoorRemoteActivation.InsertHLXDoorRemoteActivationInfo(info);
        void IHLXDoorRemoteActivation.InsertHLXDoorRemoteActivationInfos(HLXDoorRemoteActivationInfo[] infos) => dbHLXDoorRemoteActivation.InsertHLXDoorRemoteActivationInfos(infos);
        void IHLXDoorRemoteActivation.UpdateHLXDoorRemoteActivationInfo(HLXDoorRemoteActivationInfo info) => dbHLXDoorRemoteActivation.UpdateHLXDoorRemoteActivationInfo(info);
        // The three deletes all take one int named id, so calling the wrong one compiles; they
        // differ only in the member each forwards to.
        void IHLXDoorRemoteActivation.DeleteHLXDoorRemoteActivationInfoDoorId(int id) => dbHLXDoorRemoteActivation.DeleteHLXDoorRemoteActivationInfoDoorId(id);
        void IHLXDoorRemoteActivation.DeleteHLXDoorRemoteActivationInfoHLXId(int id) => dbHLXDoorRemoteActivation.DeleteHLXDoorRemoteActivationInfoHLXId(id);
        void IHLXDoorRemoteActivation.DeleteHLXDoorRemoteActivationInfoById(int id) => dbHLXDoorRemoteActivation.DeleteHLXDoorRemoteActivationInfoById(id);
        #endregion

        #region IHLXReaderRemoteActivation: HLXReaderRemoteActivationDB
        // IHLXReaderRemoteActivation mirrors the door version and goes to
        // HLXReaderRemoteActivationDB.Instance.
        private static IHLXReaderRemoteActivation dbHLXReaderRemoteActivation => HLXReaderRemoteActivationDB.Instance;
        HLXReaderRemoteActivationInfo[] IHLXReaderRemoteActivation.GetHLXReaderRemoteActivationInfoByHLX(int id) => dbHLXReaderRemoteActivation.GetHLXReaderRemoteActivationInfoByHLX(id);
        HLXReaderRemoteActivationInfo[] IHLXReaderRemoteActivation.GetHLXReaderRemoteActivationInfoLinkByReader(int id) => dbHLXReaderRemoteActivation.GetHLXReaderRemoteActivationInfoLinkByReader(id);
        HLXReaderRemoteActivationInfo IHLXReaderRemoteActivation.InsertHLXReaderRemoteActivationInfo(HLXReaderRemoteActivationInfo info) => dbHLXReaderRemoteActivation.InsertHLXReaderRemoteActivationInfo(info);
        void IHLXReaderRemoteActivation.InsertHLXReaderRemoteActivationInfos(HLXReaderRemoteActivationInfo[] infos) => dbHLXReaderRemoteActivation.InsertHLXReaderRemoteActivationInfos(infos);
        void IHLXReaderRemoteActivation.UpdateHLXReaderRemoteActivationInfo(HLXReaderRemoteActivationInfo info) => dbHLXReaderRemoteActivation.UpdateHLXReaderRemoteActivationInfo(info);
        // As with doors, the three deletes share one signature, so picking the wrong one compiles.
        void IHLXReaderRemoteActivation.DeleteHLXReaderRemoteActivationInfoReaderId(int id) => dbHLXReaderRemoteActivation.DeleteHLXReaderRemoteActivationInfoReaderId(id);
        void IHLXReaderRemoteActivation.DeleteHLXReaderRemoteActivationInfoById(int id) => dbHLXReaderRemoteActivation.DeleteHLXReaderRemoteActivationInfoById(id);
        void IHLXReaderRemoteActivation.DeleteHLXReaderRemoteActivationInfoHLXId(int id) => dbHLXReaderRemoteActivation.DeleteHLXReaderRemoteActivationInfoHLXId(id);
        #endregion

        #region IUserGroupCarParking: UserGroupCarParkingDB
        // IUserGroupCarParking goes to UserGroupCarParkingDB.Instance.
        private static IUserGroupCarParking dbUserGroupCarParking => UserGroupCarParkingDB.Instance;
        UserGroupCarParkingInfo[] IUserGroupCarParking.GetUserGroupCarParking() => dbUserGroupCarParking.GetUserGroupCarParking();
        UserGroupCarParkingInfo IUserGroupCarParking.GetUserGroupCarParkingById(int IdGrp) => dbUserGroupCarParking.GetUserGroupCarParkingById(IdGrp);
        UserGroupCarParkingInfo[] IUserGroupCarParking.GetUserGroupCarParkingByAccAreaId(int IdGrp) => dbUserGroupCarParking.GetUserGroupCarParkingByAccAreaId(IdGrp);
        int IUserGroupCarParking.GetUserGroupCarParkingNum() => dbUserGroupCarParking.GetUserGroupCarParkingNum();
        int IUserGroupCarParking.InsertUserGroupCarParking(UserGroupCarParkingInfo grp) => dbUserGroupCarParking.InsertUserGroupCarParking(grp);
        void IUserGroupCarParking.UpdateUserGroupCarParking(UserGroupCarParkingInfo grp) => dbUserGroupCarParking.UpdateUserGroupCarParking(grp);
        // Both counter updates take the whole group object; they differ only in the
        // UserGroupCarParkingDB member they call.
        void IUserGroupCarParking.UpdateUserGroupCarParkingCounter(UserGroupCarParkingInfo grp) => dbUserGroupCarParking.UpdateUserGroupCarParkingCounter(grp);
        void IUserGroupCarParking.UpdateUserGroupCarParkingMaxCounter(UserGroupCarParkingInfo grp) => dbUserGroupCarParking.UpdateUserGroupCarParkingMaxCounter(grp);
        void IUserGroupCarParking.DeleteUserGroupCarParkingById(int grpinfoID) => dbUserGroupCarParking.DeleteUserGroupCarParkingById(grpinfoID);
        void IUserGroupCarParking.DeleteUserGroupCarParkingByAccArea(int accId) => dbUserGroupCarParking.DeleteUserGroupCarParkingByAccArea(accId);
        #endregion

        #region IExtraAction: ExtraActionDB
        // IExtraAction goes to ExtraActionDB.Instance; the single read is keyed by an eExtraAction
        // value rather than an id.
        private static IExtraAction dbExtraAction => ExtraActionDB.Instance;
        ExtraActionInfo[] IExtraAction.GetExtraActions() => dbExtraAction.GetExtraActions();
        ExtraActionInfo IExtraAction.GetExtraAction(eExtraAction action) => dbExtraAction.GetExtraAction(action);
        void IExtraAction.UpdateExtraAction(ExtraActionInfo ExtraAction) => dbExtraAction.UpdateExtraAction(ExtraAction);
        #endregion








        #region IReaderRuleData: ReaderRuleDataDB
        // IReaderRuleData has a single bulk insert, forwarded to ReaderRuleDataDB.Instance.
        private static IReaderRuleData dbReaderRuleData => ReaderRuleDataDB.Instance;
        void IReaderRuleData.InsertReaderRuleData(ReaderRuleDataInfo[] ReaderRules) => dbReaderRuleData.InsertReaderRuleData(ReaderRules);
        #endregion

        #region IReaderFormat: ReaderFormatDB
        // IReaderFormat goes to ReaderFormatDB.Instance.
        private static IReaderFormat dbReaderFormat => ReaderFormatDB.Instance;
        ReaderFormatInfo[] IReaderFormat.GetReaderFormats() => dbReaderFormat.GetReaderFormats();
        ReaderFormatInfo IReaderFormat.GetReaderFormatByID(int id) => dbReaderFormat.GetReaderFormatByID(id);
        int IReaderFormat.InsertReaderFormat(ReaderFormatInfo info) => dbReaderFormat.InsertReaderFormat(info);
        void IReaderFormat.UpdateReaderFormat(ReaderFormatInfo info) => dbReaderFormat.UpdateReaderFormat(info);
        void IReaderFormat.DeleteReaderFormat(int idReaderFormat) => dbReaderFormat.DeleteReaderFormat(idReaderFormat);
        #endregion

        #region IReaderFormatRules: ReaderFormatRulesDB
        // IReaderFormatRules goes to ReaderFormatRulesDB.Instance.
        private static IReaderFormatRules dbReaderFormatRules => ReaderFormatRulesDB.Instance;
        ReaderFormatRuleInfo[] IReaderFormatRules.GetReaderFormatRuleByReaderFormatId(int id) => dbReaderFormatRules.GetReaderFormatRuleByReaderFormatId(id);
        ReaderFormatRuleInfo IReaderFormatRules.GetReaderFormatRuleByID(int ID) => dbReaderFormatRules.GetReaderFormatRuleByID(ID);
        int IReaderFormatRules.InsertReaderFormatRule(ReaderFormatRuleInfo info) => dbReaderFormatRules.InsertReaderFormatRule(info);
        void IReaderFormatRules.UpdateReaderFormatRule(ReaderFormatRuleInfo info) => dbReaderFormatRules.UpdateReaderFormatRule(info);
        // The int is forwarded unchanged; whether it is matched against rule ids or format ids is
        // decided by ReaderFormatRulesDB.
        void IReaderFormatRules.DeleteReaderFormatRule(int iReaderFormatId) => dbReaderFormatRules.DeleteReaderFormatRule(iReaderFormatId);
        #endregion

        #region IUserCardAndCardGroup: UserCardAndCardGroupDB
        // IUserCardAndCardGroup goes to UserCardAndCardGroupDB.Instance.
        private static IUserCardAndCardGroup dbUserCardAndCardGroup => UserCardAndCardGroupDB.Instance;
        UserCardAndCardGroupInfo[] IUserCardAndCardGroup.GetUserCardAndCardGroups() => dbUserCardAndCardGroup.GetUserCardAndCardGroups();
        int IUserCardAndCardGroup.InsertUserCardAndCardGroup(UserCardAndCardGroupInfo info) => dbUserCardAndCardGroup.InsertUserCardAndCardGroup(info);
        void IUserCardAndCardGroup.UpdateUserCardAndCardGroup(UserCardAndCardGroupInfo info) => dbUserCardAndCardGroup.UpdateUserCardAndCardGroup(info);
        void IUserCardAndCardGroup.DeleteUserCardAndCardGroup(int id) => dbUserCardAndCardGroup.DeleteUserCardAndCardGroup(id);
        #endregion

        #region ICardAutomations: CardAutomationsDB
        // ICardAutomations goes to CardAutomationsDB.Instance.
        private static ICardAutomations dbCardAutomations => CardAutomationsDB.Instance;
        CardAutomationInfo[] ICardAutomations.GetCardAutomations() => dbCardAutomations.GetCardAutomations();
        // exceptShown is forwarded as given; how it trims the list is decided by
        // CardAutomationsDB.
        CardAutomationInfo[] ICardAutomations.GetCardAutomationsWithCards(bool exceptShown) => dbCardAutomations.GetCardAutomationsWithCards(exceptShown);
        CardAutomationInfo ICardAutomations.GetCardAutomationById(int id) => dbCardAutomations.GetCardAutomationById(id);
        int ICardAutomations.InsertCardAutomation(CardAutomationInfo CardAutomation) => dbCardAutomations.InsertCardAutomation(CardAutomation);
        void ICardAutomations.UpdateCardAutomation(CardAutomationInfo CardAutomation) => dbCardAutomations.UpdateCardAutomation(CardAutomation);
        void ICardAutomations.DeleteCardAutomation(int CardAutomationID) => dbCardAutomations.DeleteCardAutomation(CardAutomationID);
        #endregion

        #region ICardClubDesign: CardClubDesignDB
        // ICardClubDesign goes to CardClubDesignDB.Instance; its members have the same shape as
        // the ICardDesignField region below.
        private static ICardClubDesign dbCardClubDesign => CardClubDesignDB.Instance;
        CardClubDesignInfo[] ICardClubDesign.GetCardClubDesign() => dbCardClubDesign.GetCardClubDesign();
        bool ICardClubDesign.GetCardClubDesignsExist() => dbCardClubDesign.GetCardClubDesignsExist();
        CardClubDesignInfo ICardClubDesign.GetCardClubDesignById(int IdDep) => dbCardClubDesign.GetCardClubDesignById(IdDep);
        int ICardClubDesign.InsertCardClubDesign(CardClubDesignInfo dep) => dbCardClubDesign.InsertCardClubDesign(dep);
        void ICardClubDesign.UpdateCardClubDesign(CardClubDesignInfo dep) => dbCardClubDesign.UpdateCardClubDesign(dep);
        void ICardClubDesign.DeleteCardClubDesign(int depinfoID) => dbCardClubDesign.DeleteCardClubDesign(depinfoID);
        #endregion


        #region IHikVisionServer: HikVisionServerDB
        // IHikVisionServer goes to HikVisionServerDB.Instance; insert returns the server object.
        private static IHikVisionServer dbHikVisionServer => HikVisionServerDB.Instance;
        HikVisionServerInfo[] IHikVisionServer.GetHikVisionServers() => dbHikVisionServer.GetHikVisionServers();
        HikVisionServerInfo IHikVisionServer.GetHikVisionServerById(int IdHikVisionServer) => dbHikVisionServer.GetHikVisionServerById(IdHikVisionServer);
        // Returns HikVisionServerDB's bool for the given server unchanged.
        bool IHikVisionServer.IsHikvisionAddressUnique(HikVisionServerInfo info) => dbHikVisionServer.IsHikvisionAddressUnique(info);
        HikVisionServerInfo IHikVisionServer.InsertHikVisionServer(HikVisionServerInfo HikVisionServer) => dbHikVisionServer.InsertHikVisionServer(HikVisionServer);
        void IHikVisionServer.UpdateHikVisionServer(HikVisionServerInfo HikVisionServer) => dbHikVisionServer.UpdateHikVisionServer(HikVisionServer);
        void IHikVisionServer.DeleteHikVisionServer(int IdHikVisionServer) => dbHikVisionServer.DeleteHikVisionServer(IdHikVisionServer);
        #endregion

        #region IHikVisionCamera: HikVisionCameraDB
        // IHikVisionCamera goes to HikVisionCameraDB.Instance; unlike the server, camera insert
        // returns an int.
        private static IHikVisionCamera dbHikVisionCamera => HikVisionCameraDB.Instance;
        HikVisionCameraInfo[] IHikVisionCamera.GetHikVisionCameras() => dbHikVisionCamera.GetHikVisionCameras();
        HikVisionCameraInfo[] IHikVisionCamera.GetHikVisionCameraByIdHikVisionServer(int IdHikVisionServer) => dbHikVisionCamera.GetHikVisionCameraByIdHikVisionServer(IdHikVisionServer);
        HikVisionCameraInfo IHikVisionCamera.GetHikVisionCameraById(int IdHikVisionCamera) => dbHikVisionCamera.GetHikVisionCameraById(IdHikVisionCamera);
        bool IHikVisionCamera.HasHikVisionCameras() => dbHikVisionCamera.HasHikVisionCameras();
        int IHikVisionCamera.InsertHikVisionCamera(HikVisionCameraInfo HikVisionCamera) => dbHikVisionCamera.InsertHikVisionCamera(HikVisionCamera);
        void IHikVisionCamera.UpdateHikVisionCamera(HikVisionCameraInfo HikVisionCamera) => dbHikVisionCamera.UpdateHikVisionCamera(HikVisionCamera);
        void IHikVisionCamera.DeleteHikVisionCamera(int IdHikVisionCamera) => dbHikVisionCamera.DeleteHikVisionCamera(IdHikVisionCamera);
        #endregion


        #region ICardDesignField: CardDesignFieldDB
        // ICardDesignField goes to CardDesignFieldDB.Instance, with the same shape as the card
        // club design region.
        private static ICardDesignField dbCardDesignField => CardDesignFieldDB.Instance;
        CardDesignFieldInfo[] ICardDesignField.GetCardDesignField() => dbCardDesignField.GetCardDesignField();
        bool ICardDesignField.GetCardDesignsExist() => dbCardDesignField.GetCardDesignsExist();
        CardDesignFieldInfo ICardDesignField.GetCardDesignFieldById(int IdDep) => dbCardDesignField.GetCardDesignFieldById(IdDep);
        int ICardDesignField.InsertCardDesignField(CardDesignFieldInfo dep) => dbCardDesignField.InsertCardDesignField(dep);
        void ICardDesignField.UpdateCardDesignField(CardDesignFieldInfo dep) => dbCardDesignField.UpdateCardDesignField(dep);
        void ICardDesignField.DeleteCardDesignField(int depinfoID) => dbCardDesignField.DeleteCardDesignField(depinfoID);
        #endregion

        #region ITimeKeeper: TimeKeeperDB
        // ITimeKeeper goes to TimeKeeperDB.Instance.
        private static ITimeKeeper dbTimeKeeper => TimeKeeperDB.Instance;
        // bEx and bNoData are both bool, so a swap compiles; keep bEx first.
        bool ITimeKeeper.ImportToTimeKeeper(bool bEx, bool bNoData) => dbTimeKeeper.ImportToTimeKeeper(bEx, bNoData);
        void ITimeKeeper.RestartSyncronization() => dbTimeKeeper.RestartSyncronization();
        #endregion


        #region ILprServer: LprServerDB
        // ILprServer goes to LprServerDB.Instance; the read takes no id, so a single server record
        // is read.
        private static ILprServer dbLprServer => LprServerDB.Instance;
        LPRServerInfo ILprServer.GetLPRServer() => dbLprServer.GetLPRServer();
        int ILprServer.InsertLPRServer(LPRServerInfo p_lprServerInfo) => dbLprServer.InsertLPRServer(p_lprServerInfo);
        void ILprServer.UpdateLPRServer(LPRServerInfo p_lprServerInfo) => dbLprServer.UpdateLPRServer(p_lprServerInfo);
        #endregion

        #region IVehicle: VehicleDB
        // IVehicle goes to VehicleDB.Instance.
        private static IVehicle dbVehicle => VehicleDB.Instance;
        VehicleInfo[] IVehicle.GetVehicles() => dbVehicle.GetVehicles();
        VehicleInfo IVehicle.GetVehicleById(int vhicle) => dbVehicle.GetVehicleById(vhicle);
        // Returns an int rather than records; the value is VehicleDB's and passed back unchanged.
        int IVehicle.GetVehiclesByVehicleAccessGroup(int id) => dbVehicle.GetVehiclesByVehicleAccessGroup(id);
        bool IVehicle.GetIfVehicleInType(int id) => dbVehicle.GetIfVehicleInType(id);
        VehicleInfo[] IVehicle.GetVehicleByType(int id) => dbVehicle.GetVehicleByType(id);
        int IVehicle.InsertVehicle(VehicleInfo p_Info) => dbVehicle.InsertVehicle(p_Info);
        // A second free-id getter for vehicles, forwarded on its own.
        int IVehicle.GetFreeIDSecond() => dbVehicle.GetFreeIDSecond();
        void IVehicle.UpdateVehicle(VehicleInfo info) => dbVehicle.UpdateVehicle(info);
        void IVehicle.DeleteVehicle(int p_id) => dbVehicle.DeleteVehicle(p_id);
        #endregion

        #region IVehicleManufactor: VehicleManufatorDB
        // IVehicleManufactor goes to VehicleManufatorDB.Instance; records are deleted by a name
        // string, not an id, and insert returns nothing.
        private static IVehicleManufactor dbVehicleManufactor => VehicleManufatorDB.Instance;
        void IVehicleManufactor.InsertMaufactor(VehicleManufactorInfo pManufactor) => dbVehicleManufactor.InsertMaufactor(pManufactor);
        void IVehicleManufactor.DeleteManufactor(string pName) => dbVehicleManufactor.DeleteManufactor(pName);
        void IVehicleManufactor.UpdateManufactor(VehicleManufactorInfo pManufactor) => dbVehicleManufactor.UpdateManufactor(pManufactor);
        #endregion

        #region IVehicleType: VehiclTypeDB
        // IVehicleType goes to VehiclTypeDB.Instance.
        private static IVehicleType dbVehicleType => VehiclTypeDB.Instance;
        VehicleTypeInfo[] IVehicleType.GetVehicleType() => dbVehicleType.GetVehicleType();
        VehicleTypeInfo IVehicleType.GetVehicleTypeById(int Idytpe) => dbVehicleType.GetVehicleTypeById(Idytpe);
        int IVehicleType.InsertVehicleType(VehicleTypeInfo dep) => dbVehicleType.InsertVehicleType(dep);
        void IVehicleType.UpdateVehicleType(VehicleTypeInfo type) => dbVehicleType.UpdateVehicleType(type);
        void IVehicleType.DeleteVehicleType(int typeID) => dbVehicleType.DeleteVehicleType(typeID);
        #endregion

        #region IVehicleAccessGroup: VehicleAccessGroupDB
        // IVehicleAccessGroup goes to VehicleAccessGroupDB.Instance.
        private static IVehicleAccessGroup dbVehicleAccessGroup => VehicleAccessGroupDB.Instance;
        VehicleAccessGroupInfo[] IVehicleAccessGroup.GetVehicleAccessGroup() => dbVehicleAccessGroup.GetVehicleAccessGroup();
        VehicleAccessGroupInfo IVehicleAccessGroup.GetVehicleAccessGroupById(int IdVehicleAccessGroup) => dbVehicleAccessGroup.GetVehicleAccessGroupById(IdVehicleAccessGroup);
        int IVehicleAccessGroup.InsertVehicleAccessGroup(VehicleAccessGroupInfo wVehicleAccessGroup) => dbVehicleAccessGroup.InsertVehicleAccessGroup(wVehicleAccessGroup);
        void IVehicleAccessGroup.UpdateVehicleAccessGroup(VehicleAccessGroupInfo wVehicleAccessGroup) => dbVehicleAccessGroup.UpdateVehicleAccessGroup(wVehicleAccessGroup);
        void IVehicleAccessGroup.DeleteVehicleAccessGroup(int iVehicleAccessGroupID) => dbVehicleAccessGroup.DeleteVehicleAccessGroup(iVehicleAccessGroupID);
        #endregion

        #region IVehicleAccessGrpCameraTZ: VehicleAccessGrpCameraTZDB
        // IVehicleAccessGrpCameraTZ goes to VehicleAccessGrpCameraTZDB.Instance; delete takes the
        // record rather than an id.
        private static IVehicleAccessGrpCameraTZ dbVehicleAccessGrpCameraTZ => VehicleAccessGrpCameraTZDB.Instance;
        VehicleAccessGrpCameraTZInfo[] IVehicleAccessGrpCameraTZ.GetVehicleAccessGrpCameraTZ() => dbVehicleAccessGrpCameraTZ.GetVehicleAccessGrpCameraTZ();
        VehicleAccessGrpCameraTZInfo[] IVehicleAccessGrpCameraTZ.InsertMassVehicleAccessGrpCameraTZ(VehicleAccessGrpCameraTZInfo[] artz) => dbVehicleAccessGrpCameraTZ.InsertMassVehicleAccessGrpCameraTZ(artz);
        void IVehicleAccessGrpCameraTZ.UpdateVehicleAccessGrpCameraTZ(VehicleAccessGrpCameraTZInfo wVehicleAccessGrpCameraTZ) => dbVehicleAccessGrpCameraTZ.UpdateVehicleAccessGrpCameraTZ(wVehicleAccessGrpCameraTZ);
        void IVehicleAccessGrpCameraTZ.DeleteVehicleAccessGrpCameraTZByTz(VehicleAccessGrpCameraTZInfo wVehicleAccessGrpCameraTZ) => dbVehicleAccessGrpCameraTZ.DeleteVehicleAccessGrpCameraTZByTz(wVehicleAccessGrpCameraTZ);
        #endregion

        #region ILPROutput: LPROutputDB
        // ILPROutput goes to LPROutputDB.Instance; outputs are deleted either by camera id or by
        // panel id, and both are int.
        private static ILPROutput dbLPROutput => LPROutputDB.Instance;
        LPROutputInfo[] ILPROutput.GetLPROutputByLPRCameraId(int LPRCameraId) => dbLPROutput.GetLPROutputByLPRCameraId(LPRCameraId);
        void ILPROutput.InsertLPROutput(LPROutputInfo[] LPROutput) => dbLPROutput.InsertLPROutput(LPROutput);
        void ILPROutput.DeleteLPROutputbyCameraId(int LPRCameraId) => dbLPROutput.DeleteLPROutputbyCameraId(LPRCameraId);
        void ILPROutput.DeleteLPROutputByPanelId(int PanelId) => dbLPROutput.DeleteLPROutputByPanelId(PanelId);
        #endregion

        #region IAlarmRemark: AlarmRemarkDB
        // IAlarmRemark goes to AlarmRemarkDB.Instance.
        private static IAlarmRemark dbAlarmRemark => AlarmRemarkDB.Instance;
        AlarmRemarkInfo IAlarmRemark.GetAlarmRemark(int idEvent) => dbAlarmRemark.GetAlarmRemark(idEvent);
        // Get and insert are keyed by the event id, while update and delete below take the remark
        // id; both are int, so passing one for the other compiles.
        AlarmRemarkInfo IAlarmRemark.InsertAlarmRemark(int idEvent, string message) => dbAlarmRemark.InsertAlarmRemark(idEvent, message);
        void IAlarmRemark.UpdateAlarmRemark(int IdRemark, string message) => dbAlarmRemark.UpdateAlarmRemark(IdRemark, message);
        void IAlarmRemark.DeleteAlarmRemark(int IdRemark) => dbAlarmRemark.DeleteAlarmRemark(IdRemark);
        #endregion

        #region ILprCamera: LprCameraDB
        // ILprCamera goes to LprCameraDB.Instance.
        private static ILprCamera dbLprCamera => LprCameraDB.Instance;
        LPRCameraInfo[] ILprCamera.GetLprs() => dbLprCamera.GetLprs();
        int ILprCamera.InsertLPR(LPRCameraInfo p_lprInfo) => dbLprCamera.InsertLPR(p_lprInfo);
        // Looks up by plate string and date together, both forwarded unchanged.
        LPRCameraInfo ILprCamera.GetLPRByEvent(string plate, DateTime pDate) => dbLprCamera.GetLPRByEvent(plate, pDate);
        LPRCameraInfo[] ILprCamera.GetLPRFreeByAcc(int idAccGrp) => dbLprCamera.GetLPRFreeByAcc(idAccGrp);
        LPRCameraInfo ILprCamera.GetLprCameraById(int cameraLpr) => dbLprCamera.GetLprCameraById(cameraLpr);
        void ILprCamera.DeleteLPR(int p_id) => dbLprCamera.DeleteLPR(p_id);
        #endregion

        #region IInterlockGroup: InterlockGroupDB
        // IInterlockGroup goes to InterlockGroupDB.Instance; insert and update both return the
        // group object.
        private static IInterlockGroup dbInterlockGroup => InterlockGroupDB.Instance;
        InterlockGroupInfo[] IInterlockGroup.GetInterlockGroupsByNetworkID(int id) => dbInterlockGroup.GetInterlockGroupsByNetworkID(id);
        InterlockGroupInfo IInterlockGroup.InsertInterlockGroup(InterlockGroupInfo readgrp) => dbInterlockGroup.InsertInterlockGroup(readgrp);
        InterlockGroupInfo IInterlockGroup.UpdtaInterlockGroup(InterlockGroupInfo readgrp) => dbInterlockGroup.UpdtaInterlockGroup(readgrp);
        // Delete takes the group object rather than an id.
        void IInterlockGroup.DeleteInterlockGroupsByID(InterlockGroupInfo grp) => dbInterlockGroup.DeleteInterlockGroupsByID(grp);
        #endregion

        #region IEventsNotification: EventsNotifcationsDB
        // IEventsNotification goes to EventsNotifcationsDB.Instance; get, insert and delete carry
        // no key.
        private static IEventsNotification dbEventsNotification => EventsNotifcationsDB.Instance;
        EventsNotificationInfo IEventsNotification.GetEventsNotifcation() => dbEventsNotification.GetEventsNotifcation();
        void IEventsNotification.InsertEventsNotifcation(EventsNotificationInfo notification) => dbEventsNotification.InsertEventsNotifcation(notification);
        void IEventsNotification.DeleteEventsNotifcation() => dbEventsNotification.DeleteEventsNotifcation();
        #endregion

        #region IDahuaServer: DaServerDB
        // IDahuaServer goes to DaServerDB.Instance and exposes one address-uniqueness check.
        private static IDahuaServer dbDahuaServer => DaServerDB.Instance;
        bool IDahuaServer.IsDauaAddressUnique(DahuaServerInfo info) => dbDahuaServer.IsDauaAddressUnique(info);
        #endregion

        #region IDahuaCamera: DaCameraDB
        // IDahuaCamera goes to DaCameraDB.Instance, the same property the Common_ forwarding reads
        // through Generic.
        private static IDahuaCamera dbDahuaCamera => DaCameraDB.Instance;
        // The command, the camera info and the duration are forwarded together; nothing is
        // returned.
        void IDahuaCamera.DoDahuaCommand(DahuaCameraInfo info, eDahuaCommand cmd, TimeSpan dur) => dbDahuaCamera.DoDahuaCommand(info, cmd, dur);
        EventPanelInfo IDahuaCamera.InsertEventDahuaRecording(EventPanelInfo info) => dbDahuaCamera.InsertEventDahuaRecording(info);
        #endregion

        #region IInputLpr: InputLprDB
        // IInputLpr goes to InputLprDB.Instance and has only deletes, by camera id or by panel id.
        private static IInputLpr dbInputLpr => InputLprDB.Instance;
        void IInputLpr.DeleteLPRInputbyCameraId(int LPRCameraId) => dbInputLpr.DeleteLPRInputbyCameraId(LPRCameraId);
        void IInputLpr.DeleteLPRInputbyByPanelId(int PanelId) => dbInputLpr.DeleteLPRInputbyByPanelId(PanelId);
        #endregion

        #region IUserSettingsService: UserSettingsDB
        // IUserSettingsService goes to UserSettingsDB.Instance; settings are read by a name
        // string, and the write returns UserSettingsDB's bool.
        private static IUserSettingsService dbUserSettingsService => UserSettingsDB.Instance;
        UserSettingsInfo IUserSettingsService.GetUserSettingsByName(string name) => dbUserSettingsService.GetUserSettingsByName(name);
        bool IUserSettingsService.SetUserSetting(UserSettingsInfo info) => dbUserSettingsService.SetUserSetting(info);
        #endregion

        #region The data layer of each kind (IGeneralCComm, IHasAlarm)
        // Picks the data layer for a kind and returns that layer's GetFreeID result. Unlike the
        // regions above, it calls the concrete classes' Instance directly, not through a
        // contract-typed property.
        private static int FreeID(LastInterfaces kind)
        {
            switch (kind)
            {
                // Example: kind LastInterfaces.Cards goes to the Cards case and returns
                // CardsDB.Instance.GetFreeID(); no other case runs.
                case LastInterfaces.IAccessArea: return AccAreaDB.Instance.GetFreeID();
                case LastInterfaces.IAccessGrp: return AccGrpDB.Instance.GetFreeID();
                // The UsersInfo kind maps to EmployeesDB.
                case LastInterfaces.UsersInfo: return EmployeesDB.Instance.GetFreeID();
                case LastInterfaces.Cards: return CardsDB.Instance.GetFreeID();
                case LastInterfaces.Department: return DepartmentDB.Instance.GetFreeID();
                case LastInterfaces.Doors: return DoorsDB.Instance.GetFreeID();
                case LastInterfaces.GlobalAp: return GlobalApDB.Instance.GetFreeID();
                case LastInterfaces.Holiday: return HolidayDB.Instance.GetFreeID();
                case LastInterfaces.Input: return InputDB.Instance.GetFreeID();
                case LastInterfaces.InputGroup: return InputGroupDB.Instance.GetFreeID();
                case LastInterfaces.Links: return LinksPanelDB.Instance.GetFreeID();
                // Kind names with a trailing underscore, such as Networks_, Operators_, Outputs_
                // and OutputsGroups_, must be written exactly as they are in LastInterfaces.
                case LastInterfaces.Networks_: return NetworksDB.Instance.GetFreeID();
                case LastInterfaces.Operators_: return OperatorsDB.Instance.GetFreeID();
                case LastInterfaces.Outputs_: return OutputDB.Instance.GetFreeID();
                case LastInterfaces.OutputsGroups_: return OutputGroupDB.Instance.GetFreeID();
                case LastInterfaces.Panels: return PanelsDB.Instance.GetFreeID();
                case LastInterfaces.Readers: return ReaderDB.Instance.GetFreeID();
                case LastInterfaces.IStatusMap: return StatusMapsDB.Instance.GetFreeID();
                case LastInterfaces.ITimeZone: return TimezonesDB.Instance.GetFreeID();
                case LastInterfaces.IHlxPanel: return HlxPanelDB.Instance.GetFreeID();
                case LastInterfaces.HLXACLink: return HLXACLinkDB.Instance.GetFreeID();
                case LastInterfaces.HikVisionServer: return HikVisionServerDB.Instance.GetFreeID();
                case LastInterfaces.HikVisionCamera: return HikVisionCameraDB.Instance.GetFreeID();
                case LastInterfaces.IUserCardAndCardGroup: return UserCardAndCardGroupDB.Instance.GetFreeID();
                case LastInterfaces.IUserGroupCarParking: return UserGroupCarParkingDB.Instance.GetFreeID();
                case LastInterfaces.IVehicleAccessGroup: return VehicleAccessGroupDB.Instance.GetFreeID();
                case LastInterfaces.Vehicle: return VehicleDB.Instance.GetFreeID();
                case LastInterfaces.VehicleType: return VehiclTypeDB.Instance.GetFreeID();
                // VehicleManufacture maps to VehicleManufatorDB, whose name is spelt differently
                // from the kind.
                case LastInterfaces.VehicleManufacture: return VehicleManufatorDB.Instance.GetFreeID();
                case LastInterfaces.InterlockGroup: return InterlockGroupDB.Instance.GetFreeID();
                case LastInterfaces.CardAutomations: return CardAutomationsDB.Instance.GetFreeID();
                case LastInterfaces.CardClubDesign: return CardClubDesignDB.Instance.GetFreeID();
                case LastInterfaces.CardDesignField: return CardDesignFieldDB.Instance.GetFreeID();
                // Any kind without a case throws. The message joins the enum's name with the text,
                // and an undefined value prints as its number, so (LastInterfaces)999 gives "999
                // has no data layer in this server".
                default: throw new NotSupportedException(kind + " has no data layer in this server");
            }
        }

        // Routes an alarm check by kind to one of five data layers and returns its HasAlarms
        // result for the long id.
        private static bool Alarms(long id, LastInterfaces kind)
        {
            switch (kind)
            {
                // Only Doors, Input, Panels, Readers and Outputs_ have cases here, and the id is
                // passed as a long to each.
                case LastInterfaces.Doors: return DoorsDB.Instance.HasAlarms(id);
                case LastInterfaces.Input: return InputDB.Instance.HasAlarms(id);
                case LastInterfaces.Panels: return PanelsDB.Instance.HasAlarms(id);
                case LastInterfaces.Readers: return ReaderDB.Instance.HasAlarms(id);
                case LastInterfaces.Outputs_: return OutputDB.Instance.HasAlarms(id);
                // Kinds that FreeID handles, such as Cards, still throw here unless they have a
                // case in this switch; the message uses the enum name, or the number for an
                // undefined value.
                default: throw new NotSupportedException(kind + " has no alarm links in this server");
            }
        }
        #endregion
    }
}
