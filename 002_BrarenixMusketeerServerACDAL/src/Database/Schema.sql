-- Database schema of the server's data layer (Brarenix.Musketeer.Server.ACDAL): every table and
-- column that the *DB classes read or write, with the keys and identity columns their code relies
-- on, the views they select from, and the rows the server needs to start. Plain T-SQL for
-- SQL Server; the SQL Server stand-in (stubs/SqlServer) builds its SQLite database from this file.
-- Batches are separated by GO lines. Numeric and bit columns default to 0, others to NULL.

CREATE TABLE tblAcPanelDestinations (
    DestinationId int NULL DEFAULT 0,
    IdInterlink int NULL DEFAULT 0,
    NetworkId int NULL DEFAULT 0,
    PanelId int NULL DEFAULT 0,
    dtTime datetime NULL,
    eDestinationType tinyint NULL DEFAULT 0,
    eOperation tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblAcPanelSources (
    IdInterlink int NULL DEFAULT 0,
    NetworkId int NULL DEFAULT 0,
    PanelId int NULL DEFAULT 0,
    SourceId int NULL DEFAULT 0,
    eEvent tinyint NULL DEFAULT 0,
    eSourceType tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblAccessArea (
    IdAccessArea int NOT NULL PRIMARY KEY,
    IdLevel int NULL DEFAULT 0,
    IdParent int NULL DEFAULT 0,
    bCarParkingByGroup bit NULL DEFAULT 0,
    iCarParkingCurrCounter int NULL DEFAULT 0,
    iCarParkingMaxCounter int NULL DEFAULT 0,
    tDescAccessArea nvarchar(255) NULL,
    tDescCarParking nvarchar(255) NULL
)
GO

CREATE TABLE tblAccessGroup (
    IdAccessGroup int NOT NULL PRIMARY KEY,
    bEnabledAccessGroup bit NULL DEFAULT 0,
    tDescAccessGroup nvarchar(255) NULL
)
GO

CREATE TABLE tblAccessTimeReader (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdAccessGroup int NULL DEFAULT 0,
    IdReader int NULL DEFAULT 0,
    IdTimeZone int NULL DEFAULT 0
)
GO

CREATE TABLE tblAlarmRemarks (
    IdRemark int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdEvent bigint NULL DEFAULT 0,
    dtCreated datetime NULL,
    tDesc nvarchar(255) NULL
)
GO

CREATE TABLE tblAreaReaders (
    IdAccessArea int NULL DEFAULT 0,
    IdReader int NULL DEFAULT 0,
    bExit bit NULL DEFAULT 0
)
GO

CREATE TABLE tblAutoOpen (
    EmployeeID int NULL DEFAULT 0,
    OutputGroupID int NULL DEFAULT 0,
    ReaderID int NULL DEFAULT 0,
    TimezoneID int NULL DEFAULT 0,
    dtTimer datetime NULL
)
GO

CREATE TABLE tblAutoOpenReaders (
    EmployeeID int NULL DEFAULT 0,
    OutputGroupID int NULL DEFAULT 0,
    ReaderID int NULL DEFAULT 0,
    TimezoneID int NULL DEFAULT 0,
    dtTimer datetime NULL
)
GO

CREATE TABLE tblBioDownload (
    IdDownload int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TerminalId int NULL DEFAULT 0,
    WiegandId int NULL DEFAULT 0,
    bDeleted bit NULL DEFAULT 0
)
GO

CREATE TABLE tblBioFace (
    IdFace int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Description nvarchar(255) NULL,
    FaceTemplate varbinary(max) NULL,
    TemplateCount int NULL DEFAULT 0,
    TemplateLength int NULL DEFAULT 0,
    UserId int NULL DEFAULT 0
)
GO

CREATE TABLE tblBioFaceDownload (
    IdDownload int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TerminalId int NULL DEFAULT 0,
    WiegandId int NULL DEFAULT 0,
    bDeleted bit NULL DEFAULT 0
)
GO

CREATE TABLE tblBioFingerprint (
    IdFingerprint int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Description nvarchar(255) NULL,
    FingerprintTemplate varbinary(max) NULL,
    UserId int NULL DEFAULT 0
)
GO

CREATE TABLE tblBioSettings (
    IdSettings int NOT NULL PRIMARY KEY,
    Password nvarchar(255) NULL,
    UserName nvarchar(255) NULL
)
GO

CREATE TABLE tblBioTerminal (
    IdTerminal int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ACReaderId int NULL DEFAULT 0,
    CardFormat int NULL DEFAULT 0,
    Description nvarchar(255) NULL,
    FamilyType int NULL DEFAULT 0,
    FirmwareVersion nvarchar(255) NULL,
    IPAddress nvarchar(255) NULL,
    IsEnabled bit NULL DEFAULT 0,
    LFD int NULL DEFAULT 0,
    MAC nvarchar(255) NULL,
    MachineId int NULL DEFAULT 0,
    ModelType int NULL DEFAULT 0,
    Port int NULL DEFAULT 0,
    Precision int NULL DEFAULT 0,
    Snapshot bit NULL DEFAULT 0,
    Status int NULL DEFAULT 0,
    WiegandType int NULL DEFAULT 0
)
GO

CREATE TABLE tblBioTerminalCapacity (
    ModelType int NOT NULL PRIMARY KEY,
    Capacity int NULL DEFAULT 0
)
GO

CREATE TABLE tblCameraSnapshot (
    IdAccessEvent int NULL DEFAULT 0,
    IdAutoSnap int NULL DEFAULT 0,
    IdCamera int NULL DEFAULT 0,
    IdEvent bigint NULL DEFAULT 0,
    IdHlxEvent bigint NULL DEFAULT 0,
    tCompName nvarchar(255) NULL,
    tSnapLocation nvarchar(255) NULL
)
GO

CREATE TABLE tblCameraVallaFen (
    IdCamera int NOT NULL PRIMARY KEY,
    PanelId int NULL DEFAULT 0,
    ServerVallafenId int NULL DEFAULT 0,
    bAudioEnabledCamera bit NULL DEFAULT 0,
    bChanelB bit NULL DEFAULT 0,
    bContinuous bit NULL DEFAULT 0,
    bLPREnabled bit NULL DEFAULT 0,
    bMotionDetector bit NULL DEFAULT 0,
    bMotionSnapshot bit NULL DEFAULT 0,
    bRecordMotion bit NULL DEFAULT 0,
    bTimelapse bit NULL DEFAULT 0,
    dOpenDelay float NULL DEFAULT 0,
    dTimelapseRecordingFrameRate float NULL DEFAULT 0,
    dtRecordMotionTime datetime NULL,
    tCameraIdent nvarchar(255) NULL,
    tDescription nvarchar(255) NULL,
    wAudioVolumeCamera smallint NULL DEFAULT 0,
    wStatus tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblCameraVallafenOptions (
    IdCameraOption int NOT NULL PRIMARY KEY,
    CameraId int NULL DEFAULT 0,
    bAudioEnabledPC bit NULL DEFAULT 0,
    bCloseByTimer bit NULL DEFAULT 0,
    bLiveVideo bit NULL DEFAULT 0,
    bPopupMotion bit NULL DEFAULT 0,
    bPopupVallafenRecording bit NULL DEFAULT 0,
    dtTimeClose datetime NULL,
    eCameraType tinyint NULL DEFAULT 0,
    tAudioDevicePC nvarchar(255) NULL,
    tPCName nvarchar(255) NULL
)
GO

CREATE TABLE tblCard (
    IdCardNum int NOT NULL PRIMARY KEY,
    CredentialType int NULL DEFAULT 0,
    IdEmpNum int NULL DEFAULT 0,
    dtLastUsed datetime NULL,
    dtSaved datetime NULL,
    eCardStatus tinyint NULL DEFAULT 0,
    eCardType tinyint NULL DEFAULT 0,
    iCardCode nvarchar(255) NULL,
    iFacilityCodeSecond int NULL DEFAULT 0,
    iIssueNumber int NULL DEFAULT 0,
    iSiteCode int NULL DEFAULT 0,
    tDescCard nvarchar(255) NULL
)
GO

CREATE TABLE tblCardAutomation (
    IdCardAutomationNum int NOT NULL PRIMARY KEY,
    eAutomationOption tinyint NULL DEFAULT 0,
    iPeriod int NULL DEFAULT 0,
    tDescCardAutomation nvarchar(255) NULL,
    tEmailTo nvarchar(255) NULL,
    tSignature nvarchar(255) NULL
)
GO

CREATE TABLE tblCardAutomationShown (
    CardAutomationId int NULL DEFAULT 0,
    CardId int NULL DEFAULT 0,
    dtShownDate datetime NULL
)
GO

CREATE TABLE tblCardClDesign (
    IdCardDesign int NULL DEFAULT 0,
    IdCardDesignClub int NULL DEFAULT 0,
    IdCardDesignField int NULL DEFAULT 0,
    bBackgroundColorA tinyint NULL DEFAULT 0,
    bBackgroundColorB tinyint NULL DEFAULT 0,
    bBackgroundColorG tinyint NULL DEFAULT 0,
    bBackgroundColorR tinyint NULL DEFAULT 0,
    bBorder bit NULL DEFAULT 0,
    bColorA tinyint NULL DEFAULT 0,
    bColorB tinyint NULL DEFAULT 0,
    bColorG tinyint NULL DEFAULT 0,
    bColorR tinyint NULL DEFAULT 0,
    bFontBold bit NULL DEFAULT 0,
    bFontItalic bit NULL DEFAULT 0,
    bFontStrikeout bit NULL DEFAULT 0,
    bFontUnderline bit NULL DEFAULT 0,
    bForegroundColorA tinyint NULL DEFAULT 0,
    bForegroundColorB tinyint NULL DEFAULT 0,
    bForegroundColorG tinyint NULL DEFAULT 0,
    bForegroundColorR tinyint NULL DEFAULT 0,
    dFontSize float NULL DEFAULT 0,
    dHeight float NULL DEFAULT 0,
    dLeft float NULL DEFAULT 0,
    dTop float NULL DEFAULT 0,
    dWidth float NULL DEFAULT 0,
    eAlignment tinyint NULL DEFAULT 0,
    eBackgroud tinyint NULL DEFAULT 0,
    eOrientation tinyint NULL DEFAULT 0,
    eScale tinyint NULL DEFAULT 0,
    eSize tinyint NULL DEFAULT 0,
    eType tinyint NULL DEFAULT 0,
    imgPicture varbinary(max) NULL,
    tDescCardDesign nvarchar(255) NULL,
    tFieldName nvarchar(255) NULL,
    tFontName nvarchar(255) NULL,
    tStaticfield nvarchar(255) NULL,
    wSubType tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblCardDesign (
    IdCardDesign int NOT NULL PRIMARY KEY,
    bColorA tinyint NULL DEFAULT 0,
    bColorB tinyint NULL DEFAULT 0,
    bColorG tinyint NULL DEFAULT 0,
    bColorR tinyint NULL DEFAULT 0,
    dHeight float NULL DEFAULT 0,
    dWidth float NULL DEFAULT 0,
    eBackgroud tinyint NULL DEFAULT 0,
    eOrientation tinyint NULL DEFAULT 0,
    eScale tinyint NULL DEFAULT 0,
    eSize tinyint NULL DEFAULT 0,
    imgPicture varbinary(max) NULL,
    tDescCardDesign nvarchar(255) NULL
)
GO

CREATE TABLE tblCardDesignField (
    IdCardDesignField int NOT NULL PRIMARY KEY,
    IdCardDesignClub int NULL DEFAULT 0,
    bBackgroundColorA tinyint NULL DEFAULT 0,
    bBackgroundColorB tinyint NULL DEFAULT 0,
    bBackgroundColorG tinyint NULL DEFAULT 0,
    bBackgroundColorR tinyint NULL DEFAULT 0,
    bBorder bit NULL DEFAULT 0,
    bFontBold bit NULL DEFAULT 0,
    bFontItalic bit NULL DEFAULT 0,
    bFontStrikeout bit NULL DEFAULT 0,
    bFontUnderline bit NULL DEFAULT 0,
    bForegroundColorA tinyint NULL DEFAULT 0,
    bForegroundColorB tinyint NULL DEFAULT 0,
    bForegroundColorG tinyint NULL DEFAULT 0,
    bForegroundColorR tinyint NULL DEFAULT 0,
    dFontSize float NULL DEFAULT 0,
    dHeight float NULL DEFAULT 0,
    dLeft float NULL DEFAULT 0,
    dTop float NULL DEFAULT 0,
    dWidth float NULL DEFAULT 0,
    eAlignment tinyint NULL DEFAULT 0,
    eType tinyint NULL DEFAULT 0,
    imgPicture varbinary(max) NULL,
    tFieldName nvarchar(255) NULL,
    tFontName nvarchar(255) NULL,
    tStaticfield nvarchar(255) NULL,
    wSubType tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblColor (
    IdColor int NOT NULL PRIMARY KEY,
    eAlarmColor int NULL DEFAULT 0,
    eUserKnown int NULL DEFAULT 0,
    wAlarmColorA tinyint NULL DEFAULT 0,
    wAlarmColorB tinyint NULL DEFAULT 0,
    wAlarmColorG tinyint NULL DEFAULT 0,
    wAlarmColorR tinyint NULL DEFAULT 0,
    wNetworkFailedColorA tinyint NULL DEFAULT 0,
    wNetworkFailedColorB tinyint NULL DEFAULT 0,
    wNetworkFailedColorG tinyint NULL DEFAULT 0,
    wNetworkFailedColorR tinyint NULL DEFAULT 0,
    wPanelFailedColorA tinyint NULL DEFAULT 0,
    wPanelFailedColorB tinyint NULL DEFAULT 0,
    wPanelFailedColorG tinyint NULL DEFAULT 0,
    wPanelFailedColorR tinyint NULL DEFAULT 0,
    wUserKnownColorA tinyint NULL DEFAULT 0,
    wUserKnownColorB tinyint NULL DEFAULT 0,
    wUserKnownColorG tinyint NULL DEFAULT 0,
    wUserKnownColorR tinyint NULL DEFAULT 0,
    wUserUnknownColorA tinyint NULL DEFAULT 0,
    wUserUnknownColorB tinyint NULL DEFAULT 0,
    wUserUnknownColorG tinyint NULL DEFAULT 0,
    wUserUnknownColorR tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblCompanyDetails (
    IdCompany int NULL DEFAULT 0,
    PictureImg varbinary(max) NULL,
    bBold bit NULL DEFAULT 0,
    bItalic bit NULL DEFAULT 0,
    bShow bit NULL DEFAULT 0,
    fSize float NULL DEFAULT 0,
    iImmediateReportsHoursLimit int NULL DEFAULT 0,
    tAddress nvarchar(255) NULL,
    tFontName nvarchar(255) NULL,
    tName nvarchar(255) NULL,
    wColorA tinyint NULL DEFAULT 0,
    wColorB tinyint NULL DEFAULT 0,
    wColorG tinyint NULL DEFAULT 0,
    wColorR tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblCredentialType (
    IdCredentialType int NOT NULL PRIMARY KEY,
    IsReadOnly bit NULL DEFAULT 0,
    MainType nvarchar(255) NULL,
    SubType nvarchar(255) NULL,
    isDefault bit NULL DEFAULT 0
)
GO

CREATE TABLE tblDTEventCombinations (
    IdDTWallet int NOT NULL PRIMARY KEY,
    bIsActive bit NULL DEFAULT 0,
    eventName nvarchar(255) NULL,
    tDTDesc nvarchar(255) NULL,
    tDTEventCombination nvarchar(255) NULL
)
GO

CREATE TABLE tblDTEventHistory (
    IdDTEventHistory int NOT NULL PRIMARY KEY,
    EventName nvarchar(255) NULL,
    IdDTGuard int NULL DEFAULT 0,
    IdDTReader int NULL DEFAULT 0,
    IdDTTag int NULL DEFAULT 0,
    IdDTWallet int NULL DEFAULT 0,
    dtReadTimeStamp datetime NULL
)
GO

CREATE TABLE tblDTGlobals (
    IdDTGlobals int NOT NULL PRIMARY KEY,
    iTolerance int NULL DEFAULT 0
)
GO

CREATE TABLE tblDTHistoryOperatorActions (
    IdDTOperator int NOT NULL PRIMARY KEY,
    IdDTOperatorAction int NULL DEFAULT 0,
    dtOperatorActionTime datetime NULL
)
GO

CREATE TABLE tblDTHoliday (
    IdDTHoliday int NOT NULL PRIMARY KEY,
    bEvery bit NULL DEFAULT 0,
    dtDate datetime NULL,
    tDescHoliday nvarchar(255) NULL
)
GO

CREATE TABLE tblDTNetworks (
    IdNetwork int NOT NULL PRIMARY KEY,
    MACaddress1 tinyint NULL DEFAULT 0,
    MACaddress2 tinyint NULL DEFAULT 0,
    MACaddress3 tinyint NULL DEFAULT 0,
    MACaddress4 tinyint NULL DEFAULT 0,
    MACaddress5 tinyint NULL DEFAULT 0,
    MACaddress6 tinyint NULL DEFAULT 0,
    bEnabled bit NULL DEFAULT 0,
    iPort int NULL DEFAULT 0,
    iSpeed int NULL DEFAULT 0,
    tDescNetwork nvarchar(255) NULL,
    wIp1 tinyint NULL DEFAULT 0,
    wIp2 tinyint NULL DEFAULT 0,
    wIp3 tinyint NULL DEFAULT 0,
    wIp4 tinyint NULL DEFAULT 0,
    wStatus tinyint NULL DEFAULT 0,
    wType tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblDTOperator (
    IdDTOperator int NOT NULL PRIMARY KEY,
    bMaster bit NULL DEFAULT 0,
    tDescOperator nvarchar(255) NULL,
    tPassword nvarchar(255) NULL
)
GO

CREATE TABLE tblDTPatrol (
    IdDTPatrol int NOT NULL PRIMARY KEY,
    IdDTPatrolRoutine int NULL DEFAULT 0,
    IdDTTrack int NULL DEFAULT 0,
    bIsActive bit NULL DEFAULT 0,
    dtAvailableFrom datetime NULL,
    dtAvailableUntil datetime NULL,
    dtPatrolDate datetime NULL,
    tDescPatrol nvarchar(255) NULL
)
GO

CREATE TABLE tblDTPatrolData (
    IdDTPatrol int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdDTExpectedPatrol int NULL DEFAULT 0,
    IdDTReader int NULL DEFAULT 0,
    IdDTTag int NULL DEFAULT 0,
    IdDTTrack int NULL DEFAULT 0,
    IdDTUser int NULL DEFAULT 0,
    dtReadTimeStamp datetime NULL
)
GO

CREATE TABLE tblDTPatrollingPlan (
    IdDtPatrol int NOT NULL,
    IdDTReader int NULL DEFAULT 0,
    IdDTTag int NULL DEFAULT 0,
    IdDTTrack int NULL DEFAULT 0,
    IdDTUser int NULL DEFAULT 0,
    dtRealTimeStamp datetime NULL,
    dtTimeStamp datetime NULL,
    tDescPatrollingPlan nvarchar(255) NULL
)
GO

CREATE TABLE tblDTReader (
    IdDTReader int NOT NULL PRIMARY KEY,
    bBuzzer bit NULL DEFAULT 0,
    bDuration bit NULL DEFAULT 0,
    bIsActive bit NULL DEFAULT 0,
    bLED bit NULL DEFAULT 0,
    bVibration bit NULL DEFAULT 0,
    tDTReaderDesc nvarchar(255) NULL,
    tLocation nvarchar(255) NULL
)
GO

CREATE TABLE tblDTReports (
    IdDTReport int NOT NULL PRIMARY KEY,
    tDTReportDesc nvarchar(255) NULL
)
GO

CREATE TABLE tblDTRoute (
    IdDTRoute int NOT NULL PRIMARY KEY,
    DTTrackId int NULL DEFAULT 0,
    dtPatrolDate datetime NULL,
    tDTRouteDesc nvarchar(255) NULL
)
GO

CREATE TABLE tblDTTag (
    IdDTTag int NOT NULL PRIMARY KEY,
    DigitalTagID int NULL DEFAULT 0,
    IdDTTagType int NULL DEFAULT 0,
    IndexInWallet int NULL DEFAULT 0,
    WalletID int NULL DEFAULT 0,
    bIsActive bit NULL DEFAULT 0,
    eventName nvarchar(255) NULL,
    iColor int NULL DEFAULT 0,
    tDTTagDesc nvarchar(255) NULL,
    tLocation nvarchar(255) NULL
)
GO

CREATE TABLE tblDTTrack (
    IdDTTrack int NOT NULL PRIMARY KEY,
    bIsActive bit NULL DEFAULT 0,
    bValidTime bit NULL DEFAULT 0,
    dtAvailableFrom datetime NULL,
    dtAvailableUntil datetime NULL,
    tDTTrackDesc nvarchar(255) NULL
)
GO

CREATE TABLE tblDTTrackTag (
    IdDTTrack int NOT NULL,
    IdDTTag int NULL DEFAULT 0,
    IndexInTrack int NULL DEFAULT 0,
    iInterval int NULL DEFAULT 0,
    tDTTagDesc nvarchar(255) NULL
)
GO

CREATE TABLE tblDTUser (
    IdDTUser int NOT NULL PRIMARY KEY,
    IdDTTag int NULL DEFAULT 0,
    bIsActive bit NULL DEFAULT 0,
    bIsGuard bit NULL DEFAULT 0,
    dtEmpDate datetime NULL,
    imgPicture varbinary(max) NULL,
    tAddress nvarchar(255) NULL,
    tCar nvarchar(255) NULL,
    tCity nvarchar(255) NULL,
    tCountry nvarchar(255) NULL,
    tEmail nvarchar(255) NULL,
    tFax nvarchar(255) NULL,
    tFirstName nvarchar(255) NULL,
    tHomeTel nvarchar(255) NULL,
    tIdentification nvarchar(255) NULL,
    tLastName nvarchar(255) NULL,
    tMiddleName nvarchar(255) NULL,
    tMobile nvarchar(255) NULL,
    tNotes nvarchar(255) NULL,
    tPosition nvarchar(255) NULL,
    tState nvarchar(255) NULL,
    tTel nvarchar(255) NULL,
    tZIP nvarchar(255) NULL
)
GO

CREATE TABLE tblDTWallet (
    IdDTWallet int NOT NULL PRIMARY KEY,
    bIsActive bit NULL DEFAULT 0,
    tDTDesc nvarchar(255) NULL,
    tDTName nvarchar(255) NULL,
    tDTWalletType nvarchar(255) NULL
)
GO

CREATE TABLE tblDahuaCameras (
    dahuaCameraid int NOT NULL PRIMARY KEY,
    bMotionDetector bit NULL DEFAULT 0,
    bMotionRecording bit NULL DEFAULT 0,
    bMotionSnapshot bit NULL DEFAULT 0,
    dahuaServerid int NULL DEFAULT 0,
    dtRecordMotionTime int NULL,
    iChannel int NULL DEFAULT 0,
    tCameraDesc nvarchar(255) NULL
)
GO

CREATE TABLE tblDahuaServer (
    dahuaServerid int NOT NULL PRIMARY KEY,
    eDVRChanels int NULL DEFAULT 0,
    iTCPPort int NULL DEFAULT 0,
    isIP bit NULL DEFAULT 0,
    tDahuaServerDesc nvarchar(255) NULL,
    tIPAddress nvarchar(255) NULL,
    tPassword nvarchar(255) NULL,
    tUsername nvarchar(255) NULL
)
GO

CREATE TABLE tblDepartment (
    IdDepartment int NOT NULL PRIMARY KEY,
    tDescDepartment nvarchar(255) NULL
)
GO

CREATE TABLE tblDoor (
    IdDoor int NOT NULL PRIMARY KEY,
    DoorStatus tinyint NULL DEFAULT 0,
    IdOutput int NULL DEFAULT 0,
    IdPanel int NULL DEFAULT 0,
    bAnswerStatus bit NULL DEFAULT 0,
    bFirstDelay bit NULL DEFAULT 0,
    bForced bit NULL DEFAULT 0,
    bHeldAlert bit NULL DEFAULT 0,
    bInterlock bit NULL DEFAULT 0,
    bMonitor bit NULL DEFAULT 0,
    bOnline bit NULL DEFAULT 0,
    bPolarity bit NULL DEFAULT 0,
    bRex bit NULL DEFAULT 0,
    bSetRecordCameraA bit NULL DEFAULT 0,
    bSetRecordCameraB bit NULL DEFAULT 0,
    dtForced datetime NULL,
    dtHeldAlert datetime NULL,
    dtStrike datetime NULL,
    dtStrikeExtended datetime NULL,
    dtVallafenRecording datetime NULL,
    eCameraType tinyint NULL DEFAULT 0,
    iCamera int NULL DEFAULT 0,
    iCameraOption int NULL DEFAULT 0,
    tDescDoor nvarchar(255) NULL,
    wAutoRelock tinyint NULL DEFAULT 0,
    wDoorNumber tinyint NULL DEFAULT 0,
    wDoorStatus tinyint NULL DEFAULT 0,
    wDoorStatusCamera tinyint NULL DEFAULT 0,
    wDoorStatusManual tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblDoorWarning (
    IdDoorWarning int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DoorId int NULL DEFAULT 0,
    bCloseByTimer bit NULL DEFAULT 0,
    bPopupEnabled bit NULL DEFAULT 0,
    dtTimeClose datetime NULL,
    tPCName nvarchar(255) NULL
)
GO

CREATE TABLE tblDownload (
    IdDownload bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdNetwork int NULL DEFAULT 0,
    IdPanel int NULL DEFAULT 0,
    IdRecord int NULL DEFAULT 0,
    dtDate datetime NULL,
    eCommand tinyint NULL DEFAULT 0,
    iPriority smallint NULL DEFAULT 0,
    iTemp1 int NULL DEFAULT 0
)
GO

CREATE TABLE tblEmployeeUserField (
    IdEmpField int NOT NULL PRIMARY KEY,
    FieldId int NULL DEFAULT 0,
    bValue bit NULL DEFAULT 0,
    iUserId int NULL DEFAULT 0,
    lValue bigint NULL DEFAULT 0,
    tValue nvarchar(255) NULL
)
GO

CREATE TABLE tblEmployees (
    iEmployeeNum int NOT NULL PRIMARY KEY,
    DualAuthenticationForceTimezone tinyint NULL DEFAULT 0,
    DualAuthenticationImmunityTimezone tinyint NULL DEFAULT 0,
    DualAuthenticationTimezoneIsEnabled bit NULL DEFAULT 0,
    EmpNumCompany int NULL DEFAULT 0,
    IdAccessGroup int NULL DEFAULT 0,
    IdDepartment int NULL DEFAULT 0,
    IdOutputsGroup int NULL DEFAULT 0,
    IdTimeGroup int NULL DEFAULT 0,
    bAccessDenied bit NULL DEFAULT 0,
    bColorA tinyint NULL DEFAULT 0,
    bColorB tinyint NULL DEFAULT 0,
    bColorG tinyint NULL DEFAULT 0,
    bColorR tinyint NULL DEFAULT 0,
    bEmailNotifications bit NULL DEFAULT 0,
    bEnabledCount bit NULL DEFAULT 0,
    bExtended bit NULL DEFAULT 0,
    bHLXArm bit NULL DEFAULT 0,
    bHandicap bit NULL DEFAULT 0,
    bInterlockGroupImmunity bit NULL DEFAULT 0,
    bMasterUser bit NULL DEFAULT 0,
    bNewCounter bit NULL DEFAULT 0,
    bValidDate bit NULL DEFAULT 0,
    bVisitDate bit NULL DEFAULT 0,
    dtEmpDate datetime NULL,
    dtStartDate datetime NULL,
    dtStopDate datetime NULL,
    dtVisitDateTime datetime NULL,
    eVisitorDisable tinyint NULL DEFAULT 0,
    iAntipassbackImmunity int NULL DEFAULT 0,
    iCounter int NULL DEFAULT 0,
    iVisitorDepartment int NULL DEFAULT 0,
    iVisitorEnableArea int NULL DEFAULT 0,
    iVisitorUser int NULL DEFAULT 0,
    imgPicture varbinary(max) NULL,
    tAddress nvarchar(255) NULL,
    tCar nvarchar(255) NULL,
    tCodePIN nvarchar(255) NULL,
    tCodePINDuress nvarchar(255) NULL,
    tEmail nvarchar(255) NULL,
    tEmailAddress nvarchar(255) NULL,
    tEmailMsg nvarchar(255) NULL,
    tEmailSubject nvarchar(255) NULL,
    tEmailTo nvarchar(255) NULL,
    tFax nvarchar(255) NULL,
    tFirstName nvarchar(255) NULL,
    tHomeTel nvarchar(255) NULL,
    tIdentification nvarchar(255) NULL,
    tLastName nvarchar(255) NULL,
    tMiddleName nvarchar(255) NULL,
    tMobile nvarchar(255) NULL,
    tNotes nvarchar(255) NULL,
    tPhotoFile nvarchar(255) NULL,
    tPosition nvarchar(255) NULL,
    tTel nvarchar(255) NULL,
    tVisitorSpecialID nvarchar(255) NULL,
    tVisitorUser nvarchar(255) NULL,
    wCardAndCardGroup tinyint NULL DEFAULT 0,
    wParkingSubGroup tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblEventFilter (
    IDPanel int NULL DEFAULT 0,
    tPCName nvarchar(255) NULL
)
GO

CREATE TABLE tblEvents (
    IdAutoEvents int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    CameraId int NULL DEFAULT 0,
    IdCardSlot int NULL DEFAULT 0,
    IdDoor int NULL DEFAULT 0,
    IdEmpNum int NULL DEFAULT 0,
    IdEmpSlot int NULL DEFAULT 0,
    IdInput int NULL DEFAULT 0,
    IdOutput int NULL DEFAULT 0,
    IdPanel int NULL DEFAULT 0,
    IdReader int NULL DEFAULT 0,
    TerminalId int NULL DEFAULT 0,
    bCameraPopup bit NULL DEFAULT 0,
    dtEventReal datetime NULL,
    dtEventUpload datetime NULL,
    eAlarmHandler tinyint NULL DEFAULT 0,
    iCardCode nvarchar(255) NULL,
    iEventNum int NULL DEFAULT 0,
    iEventSource tinyint NULL DEFAULT 0,
    iEventSubType tinyint NULL DEFAULT 0,
    iEventType tinyint NULL DEFAULT 0,
    iSiteCodeInt int NULL DEFAULT 0,
    tDesc nvarchar(255) NULL,
    tFullName nvarchar(255) NULL,
    wCarParkingSubGroup tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblEventsNotification (
    Emails nvarchar(255) NULL,
    Enabled bit NULL DEFAULT 0,
    Notifications int NULL DEFAULT 0
)
GO

CREATE TABLE tblExtraAction (
    ExtraActionID int NULL DEFAULT 0,
    dtLastAction datetime NULL,
    eExtraAction int NULL DEFAULT 0,
    iPeriodicHours int NULL DEFAULT 0,
    tPath nvarchar(255) NULL
)
GO

CREATE TABLE tblGlobalAntipGroup (
    IdGlobalAntip smallint NOT NULL PRIMARY KEY,
    IdAccessArea int NULL DEFAULT 0,
    IdTimeZone smallint NULL DEFAULT 0,
    bSoft bit NULL DEFAULT 0,
    tAntipDesc nvarchar(255) NULL
)
GO

CREATE TABLE tblGlobalAntipReader (
    IdAntipGroup int NULL DEFAULT 0,
    IdAutoAntip int NULL DEFAULT 0,
    IdPanel smallint NULL DEFAULT 0,
    IdReader int NULL DEFAULT 0,
    wBlock tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHLXACLink (
    IdHLXACLink int NOT NULL PRIMARY KEY,
    DestinationId int NULL DEFAULT 0,
    DestinationSubId int NULL DEFAULT 0,
    HlxPanelId int NULL DEFAULT 0,
    IdTimezone int NULL DEFAULT 0,
    PanelId int NULL DEFAULT 0,
    bEnabled bit NULL DEFAULT 0,
    dtCameraTimeClose datetime NULL,
    dtTime datetime NULL,
    dtVallafenRecording datetime NULL,
    eCameraCloseWindow smallint NULL DEFAULT 0,
    eCameraPopupOption smallint NULL DEFAULT 0,
    eCameraType tinyint NULL DEFAULT 0,
    eHLXACLinkDestinType smallint NULL DEFAULT 0,
    eHLXLinkDestinType smallint NULL DEFAULT 0,
    eHlxEventTypeLink smallint NULL DEFAULT 0,
    tEventDesc nvarchar(255) NULL,
    wOperation tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHLXACLinkVideoPopup (
    IdHLXACLink int NULL DEFAULT 0,
    IdPopup int NULL DEFAULT 0,
    tPCName nvarchar(255) NULL
)
GO

CREATE TABLE tblHLXDoorFirstPerson (
    IdRow int NOT NULL PRIMARY KEY,
    DoorID int NULL DEFAULT 0,
    HLXId int NULL DEFAULT 0,
    eRemoteActivation tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHLXReaderAccess (
    IdRowAcc int NOT NULL PRIMARY KEY,
    HLXId int NULL DEFAULT 0,
    ReaderID int NULL DEFAULT 0,
    eRemoteActivation tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHikVisionCameras (
    IdHikVisionCamera int NOT NULL PRIMARY KEY,
    IdHikVisionServer int NULL DEFAULT 0,
    SiteId int NULL DEFAULT 0,
    bMotionDetector bit NULL DEFAULT 0,
    bMotionSnapshot bit NULL DEFAULT 0,
    bRecordMotion bit NULL DEFAULT 0,
    dtRecordMotionTime datetime NULL,
    iChanel int NULL DEFAULT 0,
    tHikVisionCameraDesc nvarchar(255) NULL
)
GO

CREATE TABLE tblHikVisionDestinations (
    Action tinyint NULL DEFAULT 0,
    IdInterlink int NULL DEFAULT 0,
    dtRecordPeriod datetime NULL,
    iCameraID int NULL DEFAULT 0
)
GO

CREATE TABLE tblHikVisionServers (
    IdHikVisionServer int NOT NULL PRIMARY KEY,
    eDVRChanels int NULL DEFAULT 0,
    iTCPPort int NULL DEFAULT 0,
    tHikVisionServerDesc nvarchar(255) NULL,
    tIPAddress nvarchar(255) NULL,
    tPassword nvarchar(255) NULL,
    tUsername nvarchar(255) NULL
)
GO

CREATE TABLE tblHikVisionSources (
    IdInterlink int NULL DEFAULT 0,
    eEvent tinyint NULL DEFAULT 0,
    iCameraID int NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxAutoArming (
    AutoarmingId bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AutoarmingNum tinyint NULL DEFAULT 0,
    PanelId int NULL DEFAULT 0,
    dtArmTime datetime NULL,
    eArmMode tinyint NULL DEFAULT 0,
    iArmDuration smallint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxAutomationSettings (
    PanelId int NULL DEFAULT 0,
    PgmId bigint NULL DEFAULT 0,
    PgmNum tinyint NULL DEFAULT 0,
    TriggerNum tinyint NULL DEFAULT 0,
    TriggerType tinyint NULL DEFAULT 0,
    TriggerValue tinyint NULL DEFAULT 0,
    bAcLoss bit NULL DEFAULT 0,
    bAlarm bit NULL DEFAULT 0,
    bPanelKeypadPGM bit NULL DEFAULT 0,
    eArmAway tinyint NULL DEFAULT 0,
    eArmHome tinyint NULL DEFAULT 0,
    eDisarm tinyint NULL DEFAULT 0,
    ePanic tinyint NULL DEFAULT 0,
    eTrouble tinyint NULL DEFAULT 0,
    iPulseTime int NULL DEFAULT 0,
    wExitEntryAnnunciation tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxCSDetails (
    CsDetailsId bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IsPrimary bit NULL DEFAULT 0,
    PanelId int NULL DEFAULT 0,
    bAlarms bit NULL DEFAULT 0,
    bAlerts bit NULL DEFAULT 0,
    bArmDisarm bit NULL DEFAULT 0,
    bBitmapCallWaitCancel bit NULL DEFAULT 0,
    bBitmapFullDuplex bit NULL DEFAULT 0,
    bBypass bit NULL DEFAULT 0,
    bRestore bit NULL DEFAULT 0,
    bTroubles bit NULL DEFAULT 0,
    dtLineTest datetime NULL,
    eCSConnection tinyint NULL DEFAULT 0,
    eLinkType tinyint NULL DEFAULT 0,
    eProtocol tinyint NULL DEFAULT 0,
    iAccountCode int NULL DEFAULT 0,
    iAcknowlegeTimeout int NULL DEFAULT 0,
    iSignalGain int NULL DEFAULT 0,
    tPhoneNumber nvarchar(255) NULL,
    wACFailMinutes tinyint NULL DEFAULT 0,
    wDaysLineTest tinyint NULL DEFAULT 0,
    wDialingAttempts tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxCentralStation (
    CsDetailsId bigint NULL DEFAULT 0,
    IsPrimary bit NULL DEFAULT 0,
    PanelId int NULL DEFAULT 0,
    bAlarms bit NULL DEFAULT 0,
    bAlerts bit NULL DEFAULT 0,
    bArmDisarm bit NULL DEFAULT 0,
    bBitmapCallWaitCancel bit NULL DEFAULT 0,
    bBitmapFullDuplex bit NULL DEFAULT 0,
    bBypass bit NULL DEFAULT 0,
    bRestore bit NULL DEFAULT 0,
    bTroubles bit NULL DEFAULT 0,
    dtLineTest datetime NULL,
    eCSConnection tinyint NULL DEFAULT 0,
    eLinkType tinyint NULL DEFAULT 0,
    eProtocol tinyint NULL DEFAULT 0,
    iAccountCode int NULL DEFAULT 0,
    iAcknowlegeTimeout int NULL DEFAULT 0,
    iSignalGain int NULL DEFAULT 0,
    tPhoneNumber nvarchar(255) NULL,
    wACFailMinutes tinyint NULL DEFAULT 0,
    wDaysLineTest tinyint NULL DEFAULT 0,
    wDialingAttempts tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxCommunication (
    PanelId int NULL DEFAULT 0,
    bTwoWayVoice bit NULL DEFAULT 0,
    eDialingMethod tinyint NULL DEFAULT 0,
    eVoiceTimeout tinyint NULL DEFAULT 0,
    tPanelPhone nvarchar(255) NULL
)
GO

CREATE TABLE tblHlxDelays (
    PanelID int NOT NULL PRIMARY KEY,
    EntryDelay tinyint NULL DEFAULT 0,
    EntryDelay1 tinyint NULL DEFAULT 0,
    EntryDelay2 tinyint NULL DEFAULT 0,
    wExitDelay tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxDestinations (
    Action tinyint NULL DEFAULT 0,
    IdInterlink int NULL DEFAULT 0,
    iHlxID smallint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxEnrollment (
    PanelId int NULL DEFAULT 0,
    RFIDid bigint NULL DEFAULT 0,
    RFIDnum tinyint NULL DEFAULT 0,
    RFIDtype tinyint NULL DEFAULT 0,
    bDetectorState bit NULL DEFAULT 0,
    eDetectorType tinyint NULL DEFAULT 0,
    eHomeButton tinyint NULL DEFAULT 0,
    eOffButton tinyint NULL DEFAULT 0,
    eOnButton tinyint NULL DEFAULT 0,
    ePanicButton tinyint NULL DEFAULT 0,
    eStatusButton tinyint NULL DEFAULT 0,
    iRFID int NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxEvents (
    EventDate datetime NULL,
    EventId int NULL DEFAULT 0,
    EventNum int NULL DEFAULT 0,
    EventReporter tinyint NULL DEFAULT 0,
    EventSaved datetime NULL,
    EventType tinyint NULL DEFAULT 0,
    PanelId int NULL DEFAULT 0,
    tDesc nvarchar(255) NULL
)
GO

CREATE TABLE tblHlxExtendedOptions (
    PanelID int NOT NULL PRIMARY KEY,
    bAccessArmInstant bit NULL DEFAULT 0,
    bAccessMemory bit NULL DEFAULT 0,
    bAccessSystemStatus bit NULL DEFAULT 0,
    bDialerFail bit NULL DEFAULT 0,
    bLineFail bit NULL DEFAULT 0,
    bLowBattery bit NULL DEFAULT 0,
    bPanic bit NULL DEFAULT 0,
    bPowerFail bit NULL DEFAULT 0,
    bStandardCEN bit NULL DEFAULT 0,
    bSupervision bit NULL DEFAULT 0,
    bTamper bit NULL DEFAULT 0,
    iEventFilterCount tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxGeneralSecurity (
    PanelID int NOT NULL PRIMARY KEY,
    bAbortAnnunciation bit NULL DEFAULT 0,
    bCPO1Enabled bit NULL DEFAULT 0,
    bCancelAnnunciation bit NULL DEFAULT 0,
    bFireAlert bit NULL DEFAULT 0,
    bFireVerification bit NULL DEFAULT 0,
    bHideDisplay bit NULL DEFAULT 0,
    bInstantArm bit NULL DEFAULT 0,
    bKeyBeeps bit NULL DEFAULT 0,
    bMedicalAlert bit NULL DEFAULT 0,
    bPanelTamper bit NULL DEFAULT 0,
    bQuickArm bit NULL DEFAULT 0,
    bRestartExit bit NULL DEFAULT 0,
    bSQUAWKbuzzer bit NULL DEFAULT 0,
    bSQUAWKsiren bit NULL DEFAULT 0,
    bSilentExitEntry bit NULL DEFAULT 0,
    bUnvacatedPremises bit NULL DEFAULT 0,
    bWireSounder bit NULL DEFAULT 0,
    eBacklightTime tinyint NULL DEFAULT 0,
    eBypassOption tinyint NULL DEFAULT 0,
    eJammingDetection tinyint NULL DEFAULT 0,
    eLanguage tinyint NULL DEFAULT 0,
    eNoActivityTimer tinyint NULL DEFAULT 0,
    ePanicButton tinyint NULL DEFAULT 0,
    eSupervisionTime tinyint NULL DEFAULT 0,
    eTroubleBeeps tinyint NULL DEFAULT 0,
    iAlarmAbortSeconds tinyint NULL DEFAULT 0,
    iAlarmCancelMinutes tinyint NULL DEFAULT 0,
    iPartitionNumber int NULL DEFAULT 0,
    tDuressCode nvarchar(255) NULL,
    wRecentCloseTime tinyint NULL DEFAULT 0,
    wSwingerShutdownTime tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxGprs (
    PanelId int NULL DEFAULT 0,
    iListenPort int NULL DEFAULT 0,
    iServerPort int NULL DEFAULT 0,
    tAPN nvarchar(255) NULL,
    tPassword nvarchar(255) NULL,
    tUserName nvarchar(255) NULL,
    wGprsIp1 tinyint NULL DEFAULT 0,
    wGprsIp2 tinyint NULL DEFAULT 0,
    wGprsIp3 tinyint NULL DEFAULT 0,
    wGprsIp4 tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxMessage (
    CustomDescription1 nvarchar(255) NULL,
    CustomDescription2 nvarchar(255) NULL,
    CustomDescription3 nvarchar(255) NULL,
    CustomDescription4 nvarchar(255) NULL,
    CustomDescription5 nvarchar(255) NULL,
    HouseName nvarchar(255) NULL,
    PanelId int NULL DEFAULT 0,
    bPanelKeypadMute bit NULL DEFAULT 0,
    bVoiceMute bit NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxMiscellaneous (
    PanelId int NULL DEFAULT 0,
    bFaxDefeat bit NULL DEFAULT 0,
    eCountryRegion tinyint NULL DEFAULT 0,
    eTwoWayMode tinyint NULL DEFAULT 0,
    wNumberOfRings tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxPanel (
    PanelId int NOT NULL PRIMARY KEY,
    AuthCode int NULL DEFAULT 0,
    SiteId int NULL DEFAULT 0,
    bEnabled bit NULL DEFAULT 0,
    bPooling bit NULL DEFAULT 0,
    bWithCP01 bit NULL DEFAULT 0,
    eDateFormat tinyint NULL DEFAULT 0,
    eHLXPanelType tinyint NULL DEFAULT 0,
    eTimeFormat tinyint NULL DEFAULT 0,
    fDBVersion float NULL DEFAULT 0,
    iPort int NULL DEFAULT 0,
    iSpeed int NULL DEFAULT 0,
    tDesc nvarchar(255) NULL,
    tFWVersion nvarchar(255) NULL,
    tInstallerCode nvarchar(255) NULL,
    tInstallerCodeOld nvarchar(255) NULL,
    tOwnerAddress nvarchar(255) NULL,
    tOwnerMobile nvarchar(255) NULL,
    tOwnerName nvarchar(255) NULL,
    tOwnerPhone nvarchar(255) NULL,
    wIp1 tinyint NULL DEFAULT 0,
    wIp2 tinyint NULL DEFAULT 0,
    wIp3 tinyint NULL DEFAULT 0,
    wIp4 tinyint NULL DEFAULT 0,
    wStatus tinyint NULL DEFAULT 0,
    wType tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxPgm (
    PanelId int NULL DEFAULT 0,
    PgmId bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PgmNum tinyint NULL DEFAULT 0,
    TriggerNum tinyint NULL DEFAULT 0,
    TriggerType tinyint NULL DEFAULT 0,
    TriggerValue tinyint NULL DEFAULT 0,
    bAcLoss bit NULL DEFAULT 0,
    bAlarm bit NULL DEFAULT 0,
    bPanelKeypadPGM bit NULL DEFAULT 0,
    eArmAway tinyint NULL DEFAULT 0,
    eArmHome tinyint NULL DEFAULT 0,
    eDisarm tinyint NULL DEFAULT 0,
    ePanic tinyint NULL DEFAULT 0,
    eTrouble tinyint NULL DEFAULT 0,
    iPulseTime int NULL DEFAULT 0,
    wExitEntryAnnunciation tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxPgmTrigger (
    PanelId int NULL DEFAULT 0,
    PgmId bigint NULL DEFAULT 0,
    PgmNum tinyint NULL DEFAULT 0,
    TriggerNum tinyint NULL DEFAULT 0,
    TriggerType tinyint NULL DEFAULT 0,
    TriggerValue tinyint NULL DEFAULT 0,
    bAcLoss bit NULL DEFAULT 0,
    bAlarm bit NULL DEFAULT 0,
    bPanelKeypadPGM bit NULL DEFAULT 0,
    eArmAway tinyint NULL DEFAULT 0,
    eArmHome tinyint NULL DEFAULT 0,
    eDisarm tinyint NULL DEFAULT 0,
    ePanic tinyint NULL DEFAULT 0,
    eTrouble tinyint NULL DEFAULT 0,
    iPulseTime int NULL DEFAULT 0,
    wExitEntryAnnunciation tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxPrivateReporting (
    PanelId int NULL DEFAULT 0,
    PhoneNumber1 nvarchar(255) NULL,
    PhoneNumber2 nvarchar(255) NULL,
    PhoneNumber3 nvarchar(255) NULL,
    PhoneNumber4 nvarchar(255) NULL,
    eAlarms tinyint NULL DEFAULT 0,
    eAlerts tinyint NULL DEFAULT 0,
    eArmDisarm tinyint NULL DEFAULT 0,
    eBypass tinyint NULL DEFAULT 0,
    eLinkType tinyint NULL DEFAULT 0,
    eRestore tinyint NULL DEFAULT 0,
    eTroubles tinyint NULL DEFAULT 0,
    wDailingAttempts tinyint NULL DEFAULT 0,
    wTypeReporting tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxRFID (
    PanelId int NULL DEFAULT 0,
    RFIDid bigint NULL DEFAULT 0,
    RFIDnum tinyint NULL DEFAULT 0,
    RFIDtype tinyint NULL DEFAULT 0,
    bDetectorState bit NULL DEFAULT 0,
    eDetectorType tinyint NULL DEFAULT 0,
    eHomeButton tinyint NULL DEFAULT 0,
    eOffButton tinyint NULL DEFAULT 0,
    eOnButton tinyint NULL DEFAULT 0,
    ePanicButton tinyint NULL DEFAULT 0,
    eStatusButton tinyint NULL DEFAULT 0,
    iRFID int NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxSirens (
    PanelID int NOT NULL PRIMARY KEY,
    bInternalSiren bit NULL DEFAULT 0,
    bWiredSiren bit NULL DEFAULT 0,
    eSirenMode tinyint NULL DEFAULT 0,
    eSirenRelay tinyint NULL DEFAULT 0,
    iSirenMinutes tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxSources (
    IdInterlink int NULL DEFAULT 0,
    eEvent tinyint NULL DEFAULT 0,
    iHlxID smallint NULL DEFAULT 0
)
GO

CREATE TABLE tblHlxZone (
    PanelId int NULL DEFAULT 0,
    ZoneId bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ZoneNum tinyint NULL DEFAULT 0,
    bAbortWindow bit NULL DEFAULT 0,
    bActivity bit NULL DEFAULT 0,
    bCamera bit NULL DEFAULT 0,
    bCommon bit NULL DEFAULT 0,
    bPartition tinyint NULL DEFAULT 0,
    eChimeType tinyint NULL DEFAULT 0,
    eZoneDesc tinyint NULL DEFAULT 0,
    eZoneType tinyint NULL DEFAULT 0,
    wCrossTime tinyint NULL DEFAULT 0,
    wCrossZone tinyint NULL DEFAULT 0,
    wSwingerTrips tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblHolidays (
    IdHoliday smallint NOT NULL PRIMARY KEY,
    bEnabledHoliday bit NULL DEFAULT 0,
    bEvery bit NULL DEFAULT 0,
    dtDate datetime NULL,
    tDescHoliday nvarchar(255) NULL
)
GO

CREATE TABLE tblInput (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdInput int NULL DEFAULT 0,
    DoorId int NULL DEFAULT 0,
    IdPanel int NULL DEFAULT 0,
    dtDelay datetime NULL,
    eType tinyint NULL DEFAULT 0,
    eTypeFunction tinyint NULL DEFAULT 0,
    tDescInput nvarchar(255) NULL,
    wInStatus tinyint NULL DEFAULT 0,
    wInStatusManual tinyint NULL DEFAULT 0,
    wInputArmed tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblInputGroup (
    IdInputGroup int NOT NULL PRIMARY KEY,
    tDescInputGroup nvarchar(255) NULL
)
GO

CREATE TABLE tblInputPanel (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdInput int NULL DEFAULT 0,
    IdInputGroup int NULL DEFAULT 0,
    IdPanel int NULL DEFAULT 0
)
GO

CREATE TABLE tblInterlinks (
    IdInterlink int NOT NULL PRIMARY KEY,
    bAlarm bit NULL DEFAULT 0,
    eDestinationType tinyint NULL DEFAULT 0,
    eSourceType tinyint NULL DEFAULT 0,
    tDescInterlink nvarchar(255) NULL
)
GO

CREATE TABLE tblInterlockGroup (
    IdInterlockGroup int NOT NULL PRIMARY KEY,
    NetworkGroupID int NULL DEFAULT 0,
    NetworkID int NULL DEFAULT 0,
    dtLockTime datetime NULL,
    tInterlockGroupDescription nvarchar(255) NULL
)
GO

CREATE TABLE tblInterlockGroupDoor (
    IdInterlockGroupDoor int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DoorID int NULL DEFAULT 0,
    IdInterlockGroup int NULL DEFAULT 0,
    IdOutput int NULL DEFAULT 0
)
GO

CREATE TABLE tblLPConversionTables (
    IdConversionTable int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Data nvarchar(255) NULL,
    Description nvarchar(255) NULL,
    IsPadRight bit NULL DEFAULT 0,
    NumberOfBits tinyint NULL DEFAULT 0,
    ValidSeparators nvarchar(255) NULL,
    isEditable bit NULL DEFAULT 0
)
GO

CREATE TABLE tblLPCredential (
    IdCredential int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ACCardId int NULL DEFAULT 0,
    ConversionTableId int NULL DEFAULT 0,
    Description nvarchar(255) NULL,
    UserId int NULL DEFAULT 0
)
GO

CREATE TABLE tblLPROutputs (
    IdLPROutput bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LPRCameraId int NULL DEFAULT 0,
    PanelId int NULL DEFAULT 0,
    wOtputSlot tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblLPReadersConversionTable (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ConversionTableId int NULL DEFAULT 0,
    ReaderId int NULL DEFAULT 0
)
GO

CREATE TABLE tblLinkAlarmPC (
    IdLinkPC int NOT NULL PRIMARY KEY,
    IdLink int NULL DEFAULT 0,
    bCamera bit NULL DEFAULT 0,
    bMessge bit NULL DEFAULT 0,
    bSound bit NULL DEFAULT 0,
    tPCName nvarchar(255) NULL
)
GO

CREATE TABLE tblLinksPanel (
    IdLink smallint NOT NULL PRIMARY KEY,
    DestinationPanelId int NULL DEFAULT 0,
    IdPanel smallint NULL DEFAULT 0,
    IdTimeZone smallint NULL DEFAULT 0,
    bAlarm bit NULL DEFAULT 0,
    bColorA tinyint NULL DEFAULT 0,
    bColorB tinyint NULL DEFAULT 0,
    bColorG tinyint NULL DEFAULT 0,
    bColorR tinyint NULL DEFAULT 0,
    bEnabled bit NULL DEFAULT 0,
    bGlobalOutput bit NULL DEFAULT 0,
    bGlobalOutputManual bit NULL DEFAULT 0,
    bGlobalOutputManualClosed bit NULL DEFAULT 0,
    bSound bit NULL DEFAULT 0,
    dtCameraTimeClose datetime NULL,
    dtTime datetime NULL,
    dtVallafenRecording datetime NULL,
    eCameraCloseWindow tinyint NULL DEFAULT 0,
    eCameraPopupOption tinyint NULL DEFAULT 0,
    eCameraType tinyint NULL DEFAULT 0,
    eDestinationType tinyint NULL DEFAULT 0,
    eEvent tinyint NULL DEFAULT 0,
    eOperation tinyint NULL DEFAULT 0,
    eSourceType tinyint NULL DEFAULT 0,
    iCamera smallint NULL DEFAULT 0,
    iDelayTarget int NULL DEFAULT 0,
    iPriority smallint NULL DEFAULT 0,
    iReport smallint NULL DEFAULT 0,
    tEventDesc nvarchar(255) NULL,
    tHandleMsg nvarchar(255) NULL,
    tPath nvarchar(255) NULL,
    wDestination tinyint NULL DEFAULT 0,
    wPTZPresetPozition tinyint NULL DEFAULT 0,
    wSource tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblLocalRun (
    IdRun int NULL DEFAULT 0,
    bExternalDatabase bit NULL DEFAULT 0,
    bExternalPhotos bit NULL DEFAULT 0,
    bHEXACardsPresentation bit NULL DEFAULT 0,
    bHideForeignMessages bit NULL DEFAULT 0,
    bPopupOnCommunicationLost bit NULL DEFAULT 0,
    bSavePanelFailedMessages bit NULL DEFAULT 0,
    bShowdownloadSucceed bit NULL DEFAULT 0,
    bTimeKeeper bit NULL DEFAULT 0,
    dtValidFromTime datetime NULL,
    dtValidUntilTime datetime NULL,
    iLanguage int NULL DEFAULT 0,
    tPCName nvarchar(255) NULL
)
GO

CREATE TABLE tblLogonServer (
    IdLogon int NULL DEFAULT 0,
    LastInLiveTime datetime NULL,
    LogonTime datetime NULL
)
GO

CREATE TABLE tblLpr (
    IdLpr int NOT NULL PRIMARY KEY,
    IdAccGroup int NULL DEFAULT 0,
    Plate nvarchar(255) NULL,
    date datetime NULL,
    img varbinary(max) NULL
)
GO

CREATE TABLE tblLprInputs (
    IdInput int NOT NULL PRIMARY KEY,
    IdCamera int NULL DEFAULT 0,
    LPRCameraId int NULL DEFAULT 0,
    PanelId int NULL DEFAULT 0,
    wOtputSlot tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblMassDownload (
    IdMassDownload bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdDownload int NULL DEFAULT 0,
    IdInfo int NULL DEFAULT 0,
    bFailed bit NULL DEFAULT 0
)
GO

CREATE TABLE tblMessages (
    IdAutoMsg bigint NULL DEFAULT 0,
    IdOperator int NULL DEFAULT 0,
    IdPanel int NULL DEFAULT 0,
    IdUser int NULL DEFAULT 0,
    bIndex smallint NULL DEFAULT 0,
    bSucceed bit NULL DEFAULT 0,
    dtDate datetime NULL,
    tDetails nvarchar(255) NULL,
    tDetailsEng nvarchar(255) NULL,
    tEvent nvarchar(255) NULL,
    tEventEng nvarchar(255) NULL,
    tLocation nvarchar(255) NULL,
    tOperator nvarchar(255) NULL
)
GO

CREATE TABLE tblNetworks (
    IdNetwork int NOT NULL PRIMARY KEY,
    MACaddress1 tinyint NULL DEFAULT 0,
    MACaddress2 tinyint NULL DEFAULT 0,
    MACaddress3 tinyint NULL DEFAULT 0,
    MACaddress4 tinyint NULL DEFAULT 0,
    MACaddress5 tinyint NULL DEFAULT 0,
    MACaddress6 tinyint NULL DEFAULT 0,
    SiteID int NULL DEFAULT 0,
    bControlModem bit NULL DEFAULT 0,
    bDefDial bit NULL DEFAULT 0,
    bEnabled bit NULL DEFAULT 0,
    bUseDefPC bit NULL DEFAULT 0,
    bUseDefPanel bit NULL DEFAULT 0,
    dtConnected datetime NULL,
    eAcType tinyint NULL DEFAULT 0,
    iComPort tinyint NULL DEFAULT 0,
    iPort int NULL DEFAULT 0,
    iSpeed int NULL DEFAULT 0,
    tDescNetwork nvarchar(255) NULL,
    tInitStrPC nvarchar(255) NULL,
    tInitStrPanel nvarchar(255) NULL,
    tNetModDialStr nvarchar(255) NULL,
    tNumPCModem nvarchar(255) NULL,
    tPassword nvarchar(255) NULL,
    tPhoneNumber nvarchar(255) NULL,
    wCallInit tinyint NULL DEFAULT 0,
    wComPortPanel tinyint NULL DEFAULT 0,
    wDialRetMod tinyint NULL DEFAULT 0,
    wIp1 tinyint NULL DEFAULT 0,
    wIp2 tinyint NULL DEFAULT 0,
    wIp3 tinyint NULL DEFAULT 0,
    wIp4 tinyint NULL DEFAULT 0,
    wModDisc tinyint NULL DEFAULT 0,
    wModRetr tinyint NULL DEFAULT 0,
    wNetRetr tinyint NULL DEFAULT 0,
    wRemoteLan tinyint NULL DEFAULT 0,
    wRetPC tinyint NULL DEFAULT 0,
    wRetPanel tinyint NULL DEFAULT 0,
    wStatus tinyint NULL DEFAULT 0,
    wTimeZone tinyint NULL DEFAULT 0,
    wType tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblNetworksDaylight (
    IdNetwork int NULL DEFAULT 0,
    bCustom bit NULL DEFAULT 0,
    bEveryYear bit NULL DEFAULT 0,
    dtDaylight datetime NULL,
    dtUtcOffset datetime NULL,
    dtValidFrom datetime NULL,
    dtValidUntil datetime NULL,
    iStartDay smallint NULL DEFAULT 0,
    iStartMonth smallint NULL DEFAULT 0,
    iStartWeek smallint NULL DEFAULT 0,
    iStopDay smallint NULL DEFAULT 0,
    iStopMonth smallint NULL DEFAULT 0,
    iStopWeek smallint NULL DEFAULT 0,
    tTimeZoneStandard nvarchar(255) NULL
)
GO

CREATE TABLE tblOperatorLimitMaps (
    OperatorID int NULL DEFAULT 0,
    StatusMapID int NULL DEFAULT 0
)
GO

CREATE TABLE tblOperatorLimitNetworks (
    NetworkID int NULL DEFAULT 0,
    OperatorID int NULL DEFAULT 0
)
GO

CREATE TABLE tblOperatorLimitSites (
    OperatorID int NULL DEFAULT 0,
    SiteID int NULL DEFAULT 0
)
GO

CREATE TABLE tblOperators (
    IdOper smallint NOT NULL PRIMARY KEY,
    AutoLogoutTimeoutInMinutes int NULL DEFAULT 0,
    AxTime tinyint NULL DEFAULT 0,
    Config tinyint NULL DEFAULT 0,
    Events tinyint NULL DEFAULT 0,
    GlobalStatusMaps tinyint NULL DEFAULT 0,
    Groups tinyint NULL DEFAULT 0,
    Limited bit NULL DEFAULT 0,
    LoginName nvarchar(255) NULL,
    Networks tinyint NULL DEFAULT 0,
    Operators tinyint NULL DEFAULT 0,
    Password nvarchar(255) NULL,
    Reports tinyint NULL DEFAULT 0,
    Timing tinyint NULL DEFAULT 0,
    Users tinyint NULL DEFAULT 0,
    Visitors tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblOutput (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdOutput int NULL DEFAULT 0,
    IdPanel int NULL DEFAULT 0,
    bIsNormallyClosed bit NULL DEFAULT 0,
    eType tinyint NULL DEFAULT 0,
    tDescOutput nvarchar(255) NULL,
    wOutStatus tinyint NULL DEFAULT 0,
    wOutStatusManual tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblOutputGroup (
    IdOutputGroup int NOT NULL PRIMARY KEY,
    tDescOutputGroup nvarchar(255) NULL
)
GO

CREATE TABLE tblOutputPanel (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdOutput int NULL DEFAULT 0,
    IdOutputGroup int NULL DEFAULT 0,
    IdPanel int NULL DEFAULT 0
)
GO

CREATE TABLE tblPanel (
    IdPanel int NOT NULL PRIMARY KEY,
    IdHardware int NULL DEFAULT 0,
    IdNetwork int NULL DEFAULT 0,
    IdTimezoneAntipass int NULL DEFAULT 0,
    MCU_Type tinyint NULL DEFAULT 0,
    bAnalog bit NULL DEFAULT 0,
    bAnswerClock bit NULL DEFAULT 0,
    bAntipassSoft bit NULL DEFAULT 0,
    bAuxStatus bit NULL DEFAULT 0,
    bBatteryStatus bit NULL DEFAULT 0,
    bCaseTamper bit NULL DEFAULT 0,
    bCurrentUserCount bit NULL DEFAULT 0,
    bDayLight bit NULL DEFAULT 0,
    bDoublePanel bit NULL DEFAULT 0,
    bEnabled bit NULL DEFAULT 0,
    bPTZpresetCamera1 tinyint NULL DEFAULT 0,
    bPTZpresetCamera2 tinyint NULL DEFAULT 0,
    bProtectEventNum bit NULL DEFAULT 0,
    bReadersVoltage bit NULL DEFAULT 0,
    bTimeZoneManual bit NULL DEFAULT 0,
    bVInStatus bit NULL DEFAULT 0,
    bVOutStatus bit NULL DEFAULT 0,
    bVersionOK bit NULL DEFAULT 0,
    dtCommunicationTimeout datetime NULL,
    dtLastDate datetime NULL,
    dtNotConnectRecord datetime NULL,
    dtPanelClock datetime NULL,
    eAcType tinyint NULL DEFAULT 0,
    iEventNum int NULL DEFAULT 0,
    iFullUploadNum int NULL DEFAULT 0,
    iTimeZoneLocation smallint NULL DEFAULT 0,
    lTimespanTicks bigint NULL DEFAULT 0,
    tBootloader nvarchar(255) NULL,
    tDescPanel nvarchar(255) NULL,
    tFirmware nvarchar(255) NULL,
    wACType tinyint NULL DEFAULT 0,
    wEventFilter tinyint NULL DEFAULT 0,
    wIODOBoardExist tinyint NULL DEFAULT 0,
    wSounder tinyint NULL DEFAULT 0,
    wSounderManual tinyint NULL DEFAULT 0,
    wStatus tinyint NULL DEFAULT 0,
    wUSBAlarmRange tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblPanelsFilter (
    AutoNum int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdFilter int NULL DEFAULT 0,
    BitFilter tinyint NULL DEFAULT 0,
    ByteFilter tinyint NULL DEFAULT 0,
    IdPanel smallint NULL DEFAULT 0
)
GO

CREATE TABLE tblPlateCode (
    plateCodeId int NOT NULL PRIMARY KEY,
    expression nvarchar(255) NULL,
    plateCode nvarchar(255) NULL
)
GO

CREATE TABLE tblReader (
    IdReader int NOT NULL PRIMARY KEY,
    DualAuthenticationIsEnabled bit NULL DEFAULT 0,
    DualAuthenticationSession tinyint NULL DEFAULT 0,
    DualAuthenticationTimeout tinyint NULL DEFAULT 0,
    IdDoor int NULL DEFAULT 0,
    IdPanel int NULL DEFAULT 0,
    IdTimezone tinyint NULL DEFAULT 0,
    IdTimezoneAntipass int NULL DEFAULT 0,
    bAntipassEnabled bit NULL DEFAULT 0,
    bAntipassSoft bit NULL DEFAULT 0,
    bCameraDenied bit NULL DEFAULT 0,
    bCameraGranted bit NULL DEFAULT 0,
    bCameraLogged bit NULL DEFAULT 0,
    bCameraRecorded bit NULL DEFAULT 0,
    bCheckSite bit NULL DEFAULT 0,
    bCounter bit NULL DEFAULT 0,
    bFingerprint bit NULL DEFAULT 0,
    bMuster bit NULL DEFAULT 0,
    bOpenDoor bit NULL DEFAULT 0,
    bRLed bit NULL DEFAULT 0,
    bReaderOut bit NULL DEFAULT 0,
    dTimeAntipDelay decimal(18,2) NULL DEFAULT 0,
    dtVallafenRecording datetime NULL,
    eCameraType tinyint NULL DEFAULT 0,
    eCardAndCardUser tinyint NULL DEFAULT 0,
    eKeypad tinyint NULL DEFAULT 0,
    eOperation tinyint NULL DEFAULT 0,
    eOperationTZ tinyint NULL DEFAULT 0,
    eReader tinyint NULL DEFAULT 0,
    eReader2 tinyint NULL DEFAULT 0,
    iCamera int NULL DEFAULT 0,
    iCameraOption int NULL DEFAULT 0,
    iTimeAntipassMinutes smallint NULL DEFAULT 0,
    tDescReader nvarchar(255) NULL,
    wReader tinyint NULL DEFAULT 0,
    wReaderStatus tinyint NULL DEFAULT 0,
    wReaderStatusManual tinyint NULL DEFAULT 0,
    wTK_AccessControl tinyint NULL DEFAULT 0,
    wTK_TimeAttendance tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblReaderAccess (
    IdReaderAccess int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ReaderId int NULL DEFAULT 0,
    bCloseAccessByTimer bit NULL DEFAULT 0,
    bClosePopupByTimer bit NULL DEFAULT 0,
    bDenied bit NULL DEFAULT 0,
    bGranted bit NULL DEFAULT 0,
    bLogged bit NULL DEFAULT 0,
    bPopupEnabled bit NULL DEFAULT 0,
    bRecorded bit NULL DEFAULT 0,
    dtAccessTimeClose datetime NULL,
    dtPopupTimeClose datetime NULL,
    tPCName nvarchar(255) NULL
)
GO

CREATE TABLE tblReaderFormat (
    IdReaderFormat int NOT NULL PRIMARY KEY,
    bDefault bit NULL DEFAULT 0,
    bFacilitySecond bit NULL DEFAULT 0,
    bFasility bit NULL DEFAULT 0,
    bUnchangeable bit NULL DEFAULT 0,
    eAuxType tinyint NULL DEFAULT 0,
    iMaxCardID nvarchar(255) NULL,
    iMaxFacilitySecond int NULL DEFAULT 0,
    iMaxFasility int NULL DEFAULT 0,
    iMaxIssueNumber int NULL DEFAULT 0,
    tFormatDesc nvarchar(255) NULL,
    wNumberOfBytes tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblReaderFormatRule (
    IdFormatRule int NULL DEFAULT 0,
    iReaderFormatId int NULL DEFAULT 0,
    iRuleNumber int NULL DEFAULT 0,
    tRuleGUI nvarchar(255) NULL
)
GO

CREATE TABLE tblReaderGroup (
    IdReaderGroup int NOT NULL PRIMARY KEY,
    IdNetwork int NULL DEFAULT 0,
    iReaderGroupSlot int NULL DEFAULT 0,
    tDescReaderGroup nvarchar(255) NULL
)
GO

CREATE TABLE tblReaderPanel (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdPanel int NULL DEFAULT 0,
    IdReader int NULL DEFAULT 0,
    IdReaderGroup int NULL DEFAULT 0
)
GO

CREATE TABLE tblReaderRuleData (
    IdRuleData int NOT NULL PRIMARY KEY,
    eRuleType tinyint NULL DEFAULT 0,
    iFormatRuleId int NULL DEFAULT 0,
    wByte1 tinyint NULL DEFAULT 0,
    wByte2 tinyint NULL DEFAULT 0,
    wByte3 tinyint NULL DEFAULT 0,
    wByte4 tinyint NULL DEFAULT 0,
    wByte5 tinyint NULL DEFAULT 0,
    wByte6 tinyint NULL DEFAULT 0,
    wByte7 tinyint NULL DEFAULT 0,
    wByte8 tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblReportAuto (
    IdReport int NULL DEFAULT 0,
    dtLastProduce datetime NULL,
    dtNextProduse datetime NULL,
    dtTimeProduse datetime NULL,
    wInterval tinyint NULL DEFAULT 0,
    wIntervalType tinyint NULL DEFAULT 0
)
GO

CREATE TABLE tblRun (
    IdRun int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    bExternalDatabase bit NULL DEFAULT 0,
    bExternalPhotos bit NULL DEFAULT 0,
    bHEXACardsPresentation bit NULL DEFAULT 0,
    bPopupOnCommunicationLost bit NULL DEFAULT 0,
    bSavePanelFailedMessages bit NULL DEFAULT 0,
    bShowdownloadSucceed bit NULL DEFAULT 0,
    bTimeKeeper bit NULL DEFAULT 0,
    dtValidFromTime datetime NULL,
    dtValidUntilTime datetime NULL,
    iLanguage int NULL DEFAULT 0,
    iVersionDB int NULL DEFAULT 0,
    iVersionServer int NULL DEFAULT 0,
    tDBName nvarchar(255) NULL
)
GO

CREATE TABLE tblServerLpr (
    IdServerLpr int NOT NULL PRIMARY KEY,
    dataPlatePath nvarchar(255) NULL,
    monitorPath nvarchar(255) NULL
)
GO

CREATE TABLE tblSite (
    IdSite int NOT NULL PRIMARY KEY,
    tDescSite nvarchar(255) NULL
)
GO

CREATE TABLE tblSiteCodeNew (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdReader int NULL DEFAULT 0,
    IdSiteCode int NULL DEFAULT 0
)
GO

CREATE TABLE tblSlotCard (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdCardNum int NULL DEFAULT 0,
    IdCardSlot int NULL DEFAULT 0,
    IdPanel int NULL DEFAULT 0
)
GO

CREATE TABLE tblSlotUser (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdPanel int NULL DEFAULT 0,
    IdUserNum int NULL DEFAULT 0,
    IdUserSlot int NULL DEFAULT 0
)
GO

CREATE TABLE tblStatusMapItems (
    ItemMapID int NOT NULL PRIMARY KEY,
    EntityID int NULL DEFAULT 0,
    IconSize int NULL DEFAULT 0,
    StatusMapID int NULL DEFAULT 0,
    bAlarm bit NULL DEFAULT 0,
    bAntipassback bit NULL DEFAULT 0,
    bByMonitor bit NULL DEFAULT 0,
    bStatus bit NULL DEFAULT 0,
    eType int NULL DEFAULT 0,
    iAngle int NULL DEFAULT 0,
    iColor int NULL DEFAULT 0,
    tDesc nvarchar(255) NULL,
    tFont varbinary(max) NULL,
    xLocation int NULL DEFAULT 0,
    yLocation int NULL DEFAULT 0
)
GO

CREATE TABLE tblStatusMaps (
    intMapID int NOT NULL PRIMARY KEY,
    imgMapImage varbinary(max) NULL,
    intParentMapID int NULL DEFAULT 0,
    tMapDesc nvarchar(255) NULL
)
GO

CREATE TABLE tblTABreak (
    IdBreak int NOT NULL PRIMARY KEY,
    IdSchedule int NULL DEFAULT 0,
    bBreak bit NULL DEFAULT 0,
    dtBreakHours datetime NULL,
    dtMaxEnd datetime NULL,
    dtMinStart datetime NULL,
    eLevel tinyint NULL DEFAULT 0,
    iPayValue int NULL DEFAULT 0
)
GO

CREATE TABLE tblTADays (
    IdDay bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdSchedule int NULL DEFAULT 0,
    IdTimegroup int NULL DEFAULT 0,
    eDay smallint NULL DEFAULT 0
)
GO

CREATE TABLE tblTADetail (
    IdPreview int NULL DEFAULT 0
)
GO

CREATE TABLE tblTAPayment (
    IdPayment int NOT NULL PRIMARY KEY,
    IdSchedule int NULL DEFAULT 0,
    bAutoIn bit NULL DEFAULT 0,
    bAutoOut bit NULL DEFAULT 0,
    bHours bit NULL DEFAULT 0,
    bMaxStart bit NULL DEFAULT 0,
    bMinEnd bit NULL DEFAULT 0,
    bMinStart bit NULL DEFAULT 0,
    dtAutoIn datetime NULL,
    dtAutoOut datetime NULL,
    dtEndTime datetime NULL,
    dtMaxStart datetime NULL,
    dtMinEnd datetime NULL,
    dtMinStart datetime NULL,
    dtNeedMinimum datetime NULL,
    dtStartTime datetime NULL,
    dtWorkingHours datetime NULL,
    eLevel tinyint NULL DEFAULT 0,
    iHoursValue int NULL DEFAULT 0
)
GO

CREATE TABLE tblTAPreview (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdLeave int NULL DEFAULT 0,
    IdOperator int NULL DEFAULT 0,
    IdReport int NULL DEFAULT 0,
    IdSchedule int NULL DEFAULT 0,
    IdUser int NULL DEFAULT 0,
    bLeaveDay bit NULL DEFAULT 0,
    bMissingDay bit NULL DEFAULT 0,
    dtDatePreview datetime NULL,
    dtDayLate datetime NULL,
    dtDayLeave datetime NULL,
    dtDayPay datetime NULL,
    eDay smallint NULL DEFAULT 0,
    eShiftType tinyint NULL DEFAULT 0,
    iDayLate int NULL DEFAULT 0,
    iDayLeave int NULL DEFAULT 0,
    iDayPay int NULL DEFAULT 0,
    iLate int NULL DEFAULT 0,
    iLeave int NULL DEFAULT 0,
    iLeavePay int NULL DEFAULT 0,
    iOrderLine int NULL DEFAULT 0,
    iPay int NULL DEFAULT 0,
    iTotalExtraTime int NULL DEFAULT 0,
    iTotalOverTime int NULL DEFAULT 0,
    iTotalRegHours int NULL DEFAULT 0,
    tComments nvarchar(255) NULL,
    tDay nvarchar(255) NULL
)
GO

CREATE TABLE tblTAReaders (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdReader int NULL DEFAULT 0,
    IdTimegroup int NULL DEFAULT 0,
    bReaderOut bit NULL DEFAULT 0
)
GO

CREATE TABLE tblTAReport (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    dtFrom datetime NULL,
    dtMofidied datetime NULL,
    dtTo datetime NULL,
    eReportType tinyint NULL DEFAULT 0,
    eSortReport tinyint NULL DEFAULT 0,
    eTADates tinyint NULL DEFAULT 0,
    eViewReport tinyint NULL DEFAULT 0,
    iDays smallint NULL DEFAULT 0,
    iMonths smallint NULL DEFAULT 0,
    tDescReport nvarchar(255) NULL
)
GO

CREATE TABLE tblTAReportFilter (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdDep int NULL DEFAULT 0,
    IdReport int NULL DEFAULT 0,
    IdUser int NULL DEFAULT 0
)
GO

CREATE TABLE tblTASchedule (
    IdSchedule int NOT NULL PRIMARY KEY,
    bOverNight bit NULL DEFAULT 0,
    dtNotWorkAutoPay datetime NULL,
    eReadCard tinyint NULL DEFAULT 0,
    eShiftType tinyint NULL DEFAULT 0,
    iNotWorkSchedule int NULL DEFAULT 0,
    tDescSchedule nvarchar(255) NULL
)
GO

CREATE TABLE tblTATimegroup (
    IdTimegroup int NULL DEFAULT 0,
    tDescTimegroup nvarchar(255) NULL
)
GO

CREATE TABLE tblTATotalReport (
    IdReport int NULL DEFAULT 0,
    IdUser int NULL DEFAULT 0,
    iPeriodLate int NULL DEFAULT 0,
    iPeriodLeave int NULL DEFAULT 0,
    iPeriodLeaveDay int NULL DEFAULT 0,
    iPeriodMissingDay int NULL DEFAULT 0,
    iPeriodPay int NULL DEFAULT 0,
    tPeriodLate nvarchar(255) NULL,
    tPeriodLeave nvarchar(255) NULL,
    tPeriodPay nvarchar(255) NULL,
    tTotalAverage nvarchar(255) NULL,
    tTotalExtraTime nvarchar(255) NULL,
    tTotalOverTime nvarchar(255) NULL,
    tTotalRegHours nvarchar(255) NULL
)
GO

CREATE TABLE tblTZPeriod (
    IdHourRange bigint NULL DEFAULT 0,
    IdTimezone smallint NULL DEFAULT 0,
    eDay smallint NULL DEFAULT 0,
    tEnd datetime NULL,
    tStart datetime NULL
)
GO

CREATE TABLE tblTZPeriodFull (
    IdTimeZone smallint NULL DEFAULT 0,
    eDay smallint NULL DEFAULT 0,
    tEnd datetime NULL,
    tStart datetime NULL
)
GO

CREATE TABLE tblTimeReader (
    IdReader int NULL DEFAULT 0,
    IdTimeGroup int NULL DEFAULT 0,
    bReaderOut bit NULL DEFAULT 0
)
GO

CREATE TABLE tblTimeSchedule (
    IdDay smallint NULL DEFAULT 0,
    IdSchedule int NULL DEFAULT 0,
    IdTimeGroup int NULL DEFAULT 0
)
GO

CREATE TABLE tblTimezone (
    IdTimeZone smallint NOT NULL PRIMARY KEY,
    tDescTimezone nvarchar(255) NULL
)
GO

CREATE TABLE tblUserCardAndCardGroup (
    UccgDesc nvarchar(255) NULL,
    UccgID int NULL DEFAULT 0
)
GO

CREATE TABLE tblUserField (
    IdField int NOT NULL PRIMARY KEY,
    eUserFieldType int NULL DEFAULT 0,
    tDescription nvarchar(255) NULL
)
GO

CREATE TABLE tblUserFieldList (
    IdList bigint NOT NULL PRIMARY KEY,
    FieldId int NULL DEFAULT 0,
    tListItem nvarchar(255) NULL
)
GO

CREATE TABLE tblUserGroupCarParking (
    IdUserGroup int NULL DEFAULT 0,
    iAccessAreaId int NULL DEFAULT 0,
    iCarParkingCurrCount int NULL DEFAULT 0,
    iCarParkingMaxCount int NULL DEFAULT 0,
    tUserGroupDesc nvarchar(255) NULL
)
GO

CREATE TABLE tblUserSettings (
    IdUserSetting int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(255) NULL,
    Settings nvarchar(255) NULL,
    SettingsType int NULL DEFAULT 0
)
GO

CREATE TABLE tblUserStatus (
    IdEmp int NULL DEFAULT 0,
    PanelId int NULL DEFAULT 0,
    iCounter int NULL DEFAULT 0
)
GO

CREATE TABLE tblVallaFenServer (
    IdServer int NOT NULL PRIMARY KEY,
    tVallaFenIPAdress nvarchar(255) NULL,
    tVallaFenPassword nvarchar(255) NULL,
    tVallaFenUserName nvarchar(255) NULL
)
GO

CREATE TABLE tblVallafenDestinations (
    Action tinyint NULL DEFAULT 0,
    IdInterlink int NULL DEFAULT 0,
    dtRecordPeriod datetime NULL,
    iCameraID int NULL DEFAULT 0,
    iVallafenServerID int NULL DEFAULT 0
)
GO

CREATE TABLE tblVallafenSources (
    IdInterlink int NULL DEFAULT 0,
    eEvent tinyint NULL DEFAULT 0,
    iCameraID int NULL DEFAULT 0,
    iVallafenServerID int NULL DEFAULT 0
)
GO

CREATE TABLE tblVehiclManufactor (
    IdManufactor int NOT NULL PRIMARY KEY,
    ManufactorName nvarchar(255) NULL,
    ModelName nvarchar(255) NULL
)
GO

CREATE TABLE tblVehiclType (
    IdVehiclTYpe int NOT NULL PRIMARY KEY,
    tdesVehiclTYpe nvarchar(255) NULL
)
GO

CREATE TABLE tblVehicle (
    IdVehicle int NOT NULL PRIMARY KEY,
    ColorVehicle nvarchar(255) NULL,
    IdAccGroup int NULL DEFAULT 0,
    MakerVehicle nvarchar(255) NULL,
    ModelVehicle nvarchar(255) NULL,
    PlateVehicle nvarchar(255) NULL,
    TypeVehicle nvarchar(255) NULL,
    UserId int NULL DEFAULT 0,
    VehicleTypeId int NULL DEFAULT 0,
    vehicleYear int NULL DEFAULT 0
)
GO

CREATE TABLE tblVehicleAccessGroup (
    IdVehicleAccessGroup int NOT NULL PRIMARY KEY,
    tDescVehicleAccessGroup nvarchar(255) NULL
)
GO

CREATE TABLE tblVehicleAccessTimeLPR (
    ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdLPRCamera int NULL DEFAULT 0,
    IdTimeZone int NULL DEFAULT 0,
    IdVehicleAccessGroup int NULL DEFAULT 0
)
GO
-- Views (each lists the columns the DB classes read from it)

CREATE VIEW ViewAccReaderTZ AS
SELECT a.ID, a.IdAccessGroup, r.IdPanel, a.IdReader, a.IdTimeZone, r.tDescReader
FROM tblAccessTimeReader a INNER JOIN tblReader r ON r.IdReader = a.IdReader
GO

CREATE VIEW ViewAntipReader AS
SELECT NULLIF(r.IdTimezoneAntipass, 0) AS IdTimezoneAntipass, (SELECT COUNT(*) FROM tblGlobalAntipReader g WHERE g.IdReader = r.IdReader) AS GlobalAntipCounter, r.IdReader, r.bAntipassEnabled
FROM tblReader r
GO

CREATE VIEW ViewAreaReaders AS
SELECT CAST(ar.IdAccessArea * 100000 + ar.IdReader AS bigint) AS ID, ar.IdAccessArea, aa.IdLevel, r.IdPanel, aa.IdParent, ar.IdReader, aa.bCarParkingByGroup, ar.bExit, aa.iCarParkingCurrCounter, aa.iCarParkingMaxCounter, aa.tDescAccessArea, aa.tDescCarParking, r.tDescReader, p.wACType
FROM tblAreaReaders ar INNER JOIN tblAccessArea aa ON aa.IdAccessArea = ar.IdAccessArea INNER JOIN tblReader r ON r.IdReader = ar.IdReader INNER JOIN tblPanel p ON p.IdPanel = r.IdPanel
GO

CREATE VIEW ViewAvailableAreas AS
SELECT aa.*
FROM tblAccessArea aa
WHERE NOT EXISTS (SELECT 1 FROM tblAccessArea c WHERE c.IdParent = aa.IdAccessArea)
GO

CREATE VIEW ViewCarParkingGroupByUser AS
SELECT ug.iAccessAreaId AS IdAccessArea, e.iEmployeeNum AS iEmployeeNum, ug.IdUserGroup AS IdUserGroup
FROM tblUserGroupCarParking ug INNER JOIN tblEmployees e ON e.wParkingSubGroup = ug.IdUserGroup
GO

CREATE VIEW ViewDepartmentsWithCards AS
SELECT e.IdDepartment
FROM tblEmployees e INNER JOIN tblCard c ON c.IdEmpNum = e.iEmployeeNum
GROUP BY e.IdDepartment
GO

CREATE VIEW ViewDoorAvailable AS
SELECT d.*
FROM tblDoor d
WHERE NOT EXISTS (SELECT 1 FROM tblInterlockGroupDoor i WHERE i.DoorID = d.IdDoor)
GO

CREATE VIEW ViewDoorAvailableByOperator AS
SELECT d.*, l.OperatorID
FROM tblDoor d INNER JOIN tblPanel p ON p.IdPanel = d.IdPanel INNER JOIN tblOperatorLimitNetworks l ON l.NetworkID = p.IdNetwork
GO

CREATE VIEW ViewDoorAvailableByOperatorRenewed AS
SELECT d.*, l.OperatorID
FROM tblDoor d INNER JOIN tblPanel p ON p.IdPanel = d.IdPanel INNER JOIN tblOperatorLimitNetworks l ON l.NetworkID = p.IdNetwork
GO

CREATE VIEW ViewDoorByInputMonitor AS
SELECT i.*, d.IdDoor AS IdDoor
FROM tblInput i INNER JOIN tblDoor d ON d.IdDoor = i.DoorId
GO

CREATE VIEW ViewDoorLinksCount AS
SELECT COUNT(l.IdLink) AS LinksCount, d.IdDoor AS IdDoor
FROM tblDoor d LEFT JOIN tblLinksPanel l ON l.IdPanel = d.IdPanel AND l.wSource = d.wDoorNumber
GROUP BY d.IdDoor
GO

CREATE VIEW ViewDoorOutputByReader AS
SELECT d.IdOutput AS IdOutput, r.IdReader
FROM tblReader r INNER JOIN tblDoor d ON d.IdDoor = r.IdDoor
GO

CREATE VIEW ViewDownloadsUnattached AS
SELECT dl.IdDownload
FROM tblDownload dl
WHERE dl.eCommand IN (22, 23, 24, 25) AND NOT EXISTS (SELECT 1 FROM tblMassDownload m WHERE m.IdDownload = dl.IdDownload)
GO

CREATE VIEW ViewDuplicateDownloads AS
SELECT m.IdDownload, m.IdMassDownload
FROM tblMassDownload m
WHERE m.IdMassDownload NOT IN (SELECT MIN(IdMassDownload) FROM tblMassDownload GROUP BY IdDownload, IdInfo, bFailed)
GO

CREATE VIEW ViewEmployeeByReaderRights AS
SELECT e.*, a.IdReader, a.IdTimeZone
FROM tblEmployees e INNER JOIN tblAccessTimeReader a ON a.IdAccessGroup = e.IdAccessGroup
GO

CREATE VIEW ViewEmployeeColor AS
SELECT e.bColorA, e.bColorB, e.bColorG, e.bColorR, e.iEmployeeNum
FROM tblEmployees e
GO

CREATE VIEW ViewEmployeesByPanel AS
SELECT e.*, s.IdPanel AS IdPanel, s.IdUserSlot AS IdUserSlot
FROM tblSlotUser s INNER JOIN tblEmployees e ON e.iEmployeeNum = s.IdUserNum LEFT JOIN tblDepartment dp ON dp.IdDepartment = e.IdDepartment LEFT JOIN tblAccessGroup g ON g.IdAccessGroup = e.IdAccessGroup
GO

CREATE VIEW ViewEmployeesExport_EmpNum AS
SELECT e.*
FROM tblEmployees e LEFT JOIN tblDepartment dp ON dp.IdDepartment = e.IdDepartment LEFT JOIN tblAccessGroup g ON g.IdAccessGroup = e.IdAccessGroup
GO

CREATE VIEW ViewEventNetworks AS
SELECT e.*, e.iSiteCodeInt AS iSiteCode, p.IdNetwork, n.tDescNetwork
FROM tblEvents e LEFT JOIN tblPanel p ON p.IdPanel = e.IdPanel LEFT JOIN tblNetworks n ON n.IdNetwork = p.IdNetwork
GO

CREATE VIEW ViewEventsBioTerminalSnapshot AS
SELECT e.*, e.iSiteCodeInt AS iSiteCode, p.IdNetwork
FROM tblEvents e INNER JOIN tblBioTerminal b ON b.IdTerminal = e.TerminalId LEFT JOIN tblPanel p ON p.IdPanel = e.IdPanel
GO

CREATE VIEW ViewEventsCameras AS
SELECT e.*, e.iSiteCodeInt AS iSiteCode, p.IdNetwork
FROM tblEvents e INNER JOIN tblCameraVallaFen c ON c.IdCamera = e.CameraId LEFT JOIN tblPanel p ON p.IdPanel = e.IdPanel
GO

CREATE VIEW ViewEventsCamerasDahua AS
SELECT e.*, e.iSiteCodeInt AS iSiteCode, p.IdNetwork
FROM tblEvents e INNER JOIN tblDahuaCameras c ON c.dahuaCameraid = e.CameraId LEFT JOIN tblPanel p ON p.IdPanel = e.IdPanel
GO

CREATE VIEW ViewEventsCamerasHikVision AS
SELECT e.*, e.iSiteCodeInt AS iSiteCode, p.IdNetwork
FROM tblEvents e INNER JOIN tblHikVisionCameras c ON c.IdHikVisionCamera = e.CameraId LEFT JOIN tblPanel p ON p.IdPanel = e.IdPanel
GO

CREATE VIEW ViewExtraSlotCard AS
SELECT s.IdCardNum, s.IdCardSlot, s.IdPanel, s.ID
FROM tblSlotCard s
WHERE NOT EXISTS (SELECT 1 FROM tblCard c WHERE c.IdCardNum = s.IdCardNum) OR s.ID NOT IN (SELECT MIN(ID) FROM tblSlotCard GROUP BY IdPanel, IdCardNum)
GO

CREATE VIEW ViewExtraSlotInactiveCard AS
SELECT s.IdCardNum, s.IdCardSlot, s.IdPanel, s.ID
FROM tblSlotCard s INNER JOIN tblCard c ON c.IdCardNum = s.IdCardNum
WHERE c.eCardStatus = 2
GO

CREATE VIEW ViewExtraSlotUser AS
SELECT s.ID, s.IdPanel, s.IdUserNum, s.IdUserSlot
FROM tblSlotUser s
WHERE NOT EXISTS (SELECT 1 FROM tblEmployees e WHERE e.iEmployeeNum = s.IdUserNum) OR s.ID NOT IN (SELECT MIN(ID) FROM tblSlotUser GROUP BY IdPanel, IdUserNum)
GO

CREATE VIEW ViewFreePanel AS
SELECT p.*, g.IdAccessGroup AS IdAccessGroup, g.IdReader AS IdReader
FROM tblPanel p LEFT JOIN (SELECT DISTINCT r.IdPanel, r.IdReader, a.IdAccessGroup FROM tblAccessTimeReader a INNER JOIN tblReader r ON r.IdReader = a.IdReader) g ON g.IdPanel = p.IdPanel
GO

CREATE VIEW ViewGlobalAntipReaders AS
SELECT gr.IdAntipGroup, p.IdHardware, p.IdNetwork, gr.IdPanel, gr.IdReader, g.IdTimeZone, s.IdUserNum, s.IdUserSlot, g.bSoft, gr.wBlock, r.wReader
FROM tblGlobalAntipReader gr INNER JOIN tblGlobalAntipGroup g ON g.IdGlobalAntip = gr.IdAntipGroup INNER JOIN tblReader r ON r.IdReader = gr.IdReader INNER JOIN tblPanel p ON p.IdPanel = r.IdPanel LEFT JOIN tblSlotUser s ON s.IdPanel = r.IdPanel
GO

CREATE VIEW ViewGlobalAntipUserSlots AS
SELECT gr.IdAntipGroup, p.IdHardware, p.IdNetwork, gr.IdReader, g.IdTimeZone, s.IdUserNum, s.IdUserSlot, gr.wBlock, r.wReader
FROM tblGlobalAntipReader gr INNER JOIN tblGlobalAntipGroup g ON g.IdGlobalAntip = gr.IdAntipGroup INNER JOIN tblReader r ON r.IdReader = gr.IdReader INNER JOIN tblPanel p ON p.IdPanel = r.IdPanel INNER JOIN tblSlotUser s ON s.IdPanel = r.IdPanel
GO

CREATE VIEW ViewHLXACLink AS
SELECT l.*
FROM tblHLXACLink l
WHERE l.eHLXACLinkDestinType <> 2
GO

CREATE VIEW ViewHLXCameraLink AS
SELECT l.*
FROM tblHLXACLink l
WHERE l.eHLXACLinkDestinType = 2 AND l.eCameraType = 0
GO

CREATE VIEW ViewHLXDoorFirstPersonByPanels AS
SELECT d.IdPanel AS IdPanel, f.DoorID, f.HLXId, f.IdRow, f.eRemoteActivation, h.tDesc, d.tDescDoor, d.wDoorNumber
FROM tblHLXDoorFirstPerson f INNER JOIN tblDoor d ON d.IdDoor = f.DoorID INNER JOIN tblHlxPanel h ON h.PanelId = f.HLXId
GO

CREATE VIEW ViewHLXReaderAccessByPanels AS
SELECT r.IdPanel AS IdPanel, ra.HLXId, ra.IdRowAcc, ra.ReaderID, ra.eRemoteActivation, h.tDesc, r.tDescReader, r.wReader
FROM tblHLXReaderAccess ra INNER JOIN tblReader r ON r.IdReader = ra.ReaderID INNER JOIN tblHlxPanel h ON h.PanelId = ra.HLXId
GO

CREATE VIEW ViewHlxPanel AS
SELECT h.AuthCode, x2.EntryDelay, x2.EntryDelay1, x2.EntryDelay2, x7.HouseName, h.PanelId, h.SiteId, x0.bAbortAnnunciation, x1.bAccessArmInstant, x1.bAccessMemory, x1.bAccessSystemStatus, cs.bBitmapFullDuplex, x0.bCPO1Enabled, x0.bCancelAnnunciation, en.bDetectorState, x1.bDialerFail, h.bEnabled, x6.bFaxDefeat, x0.bFireAlert, x0.bFireVerification, x0.bHideDisplay, x0.bInstantArm, x3.bInternalSiren, x0.bKeyBeeps, x1.bLineFail, x1.bLowBattery, x0.bMedicalAlert, x7.bPanelKeypadMute, au.bPanelKeypadPGM, x0.bPanelTamper, x1.bPanic, h.bPooling, x1.bPowerFail, x0.bQuickArm, x0.bRestartExit, x0.bSQUAWKbuzzer, x0.bSQUAWKsiren, x0.bSilentExitEntry, x1.bStandardCEN, x1.bSupervision, x1.bTamper, x4.bTwoWayVoice, x0.bUnvacatedPremises, x7.bVoiceMute, x0.bWireSounder, x3.bWiredSiren, h.bWithCP01, cs.dtLineTest, x0.eBacklightTime, x0.eBypassOption, cs.eCSConnection, x6.eCountryRegion, h.eDateFormat, x4.eDialingMethod, h.eHLXPanelType, x0.eJammingDetection, x0.eLanguage, x0.eNoActivityTimer, x0.ePanicButton, cs.eProtocol, x3.eSirenMode, x3.eSirenRelay, x0.eSupervisionTime, h.eTimeFormat, x0.eTroubleBeeps, x6.eTwoWayMode, x4.eVoiceTimeout, h.fDBVersion, x0.iAlarmAbortSeconds, x0.iAlarmCancelMinutes, x1.iEventFilterCount, x5.iListenPort, x0.iPartitionNumber, h.iPort, x5.iServerPort, x3.iSirenMinutes, h.iSpeed, x5.tAPN, h.tDesc, x0.tDuressCode, h.tFWVersion, h.tInstallerCode, h.tInstallerCodeOld, h.tOwnerAddress, h.tOwnerMobile, h.tOwnerName, h.tOwnerPhone, x4.tPanelPhone, x5.tPassword, x5.tUserName, cs.wACFailMinutes, cs.wDaysLineTest, cs.wDialingAttempts, x2.wExitDelay, x5.wGprsIp1, x5.wGprsIp2, x5.wGprsIp3, x5.wGprsIp4, x6.wNumberOfRings, x0.wRecentCloseTime, h.wStatus, x0.wSwingerShutdownTime, h.wType, h.wIp1, h.wIp2, h.wIp3, h.wIp4, x7.CustomDescription1, x7.CustomDescription2, x7.CustomDescription3, x7.CustomDescription4, x7.CustomDescription5
FROM tblHlxPanel h LEFT JOIN tblHlxGeneralSecurity x0 ON x0.PanelId = h.PanelId LEFT JOIN tblHlxExtendedOptions x1 ON x1.PanelId = h.PanelId LEFT JOIN tblHlxDelays x2 ON x2.PanelId = h.PanelId LEFT JOIN tblHlxSirens x3 ON x3.PanelId = h.PanelId LEFT JOIN tblHlxCommunication x4 ON x4.PanelId = h.PanelId LEFT JOIN tblHlxGprs x5 ON x5.PanelId = h.PanelId LEFT JOIN tblHlxMiscellaneous x6 ON x6.PanelId = h.PanelId LEFT JOIN tblHlxMessage x7 ON x7.PanelId = h.PanelId LEFT JOIN (SELECT * FROM tblHlxCentralStation WHERE IsPrimary = 1) cs ON cs.PanelId = h.PanelId LEFT JOIN tblHlxEnrollment en ON en.PanelId = h.PanelId LEFT JOIN tblHlxAutomationSettings au ON au.PanelId = h.PanelId
GO

CREATE VIEW ViewHlxSnapshotByDateAndCamera AS
SELECT s.IdCamera AS CameraId, e.EventDate AS dtEventReal, e.EventType AS iEventSource, e.EventDate, s.IdAccessEvent, s.IdAutoSnap, s.IdCamera, s.IdEvent, s.IdHlxEvent, s.tCompName, s.tSnapLocation
FROM tblCameraSnapshot s INNER JOIN tblHlxEvents e ON e.EventId = s.IdHlxEvent
GO

CREATE VIEW ViewHlxZone AS
SELECT z.*, h.eHLXPanelType AS eHlxPanelType
FROM tblHlxZone z INNER JOIN tblHlxPanel h ON h.PanelId = z.PanelId
GO

CREATE VIEW ViewIdNumbers AS
SELECT d1.n + 10 * d2.n + 100 * d3.n + 1000 * d4.n + 10000 * d5.n + 1 AS Number
FROM (SELECT 0 AS n UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) d1 CROSS JOIN (SELECT 0 AS n UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) d2 CROSS JOIN (SELECT 0 AS n UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) d3 CROSS JOIN (SELECT 0 AS n UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) d4 CROSS JOIN (SELECT 0 AS n UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) d5
GO

CREATE VIEW ViewInputLinksCount AS
SELECT COUNT(l.IdLink) AS LinksCount, i.ID AS Id
FROM tblInput i LEFT JOIN tblLinksPanel l ON l.IdPanel = i.IdPanel AND l.wSource = i.IdInput
GROUP BY i.ID
GO

CREATE VIEW ViewInputPanel AS
SELECT i.*
FROM tblInput i INNER JOIN tblPanel p ON p.IdPanel = i.IdPanel
GO

CREATE VIEW ViewInputPanelByNetwork AS
SELECT ip.*, p.IdNetwork
FROM tblInputPanel ip INNER JOIN tblPanel p ON p.IdPanel = ip.IdPanel
GO

CREATE VIEW ViewInputs425Monitor AS
SELECT i.IdInput, i.IdPanel
FROM tblInput i INNER JOIN tblPanel p ON p.IdPanel = i.IdPanel
WHERE i.eTypeFunction <> 0
GO

CREATE VIEW ViewMissingSlotCard AS
SELECT s.IdPanel AS IdPanel, c.IdCardNum AS IdCardNum
FROM tblCard c INNER JOIN tblSlotUser s ON s.IdUserNum = c.IdEmpNum
WHERE NOT EXISTS (SELECT 1 FROM tblSlotCard sc WHERE sc.IdPanel = s.IdPanel AND sc.IdCardNum = c.IdCardNum) GROUP BY s.IdPanel, c.IdCardNum
GO

CREATE VIEW ViewMissingSlotUser AS
SELECT r.IdPanel AS IdPanel, e.iEmployeeNum AS iEmployeeNum
FROM tblEmployees e INNER JOIN tblAccessTimeReader a ON a.IdAccessGroup = e.IdAccessGroup INNER JOIN tblReader r ON r.IdReader = a.IdReader
WHERE NOT EXISTS (SELECT 1 FROM tblSlotUser s WHERE s.IdPanel = r.IdPanel AND s.IdUserNum = e.iEmployeeNum) GROUP BY r.IdPanel, e.iEmployeeNum
GO

CREATE VIEW ViewNetworkByCamera AS
SELECT n.*, c.IdCamera
FROM tblNetworks n INNER JOIN tblPanel p ON p.IdNetwork = n.IdNetwork INNER JOIN tblCameraVallaFen c ON c.PanelId = p.IdPanel
GO

CREATE VIEW ViewNetworkReader AS
SELECT d.DoorStatus, r.DualAuthenticationIsEnabled, r.DualAuthenticationSession, r.DualAuthenticationTimeout, r.IdDoor, p.IdNetwork, d.IdOutput, r.IdPanel, r.IdReader, r.IdTimezone, r.IdTimezoneAntipass, d.bAnswerStatus, r.bAntipassEnabled, r.bAntipassSoft, r.bCameraDenied, r.bCameraGranted, r.bCameraLogged, r.bCameraRecorded, r.bCheckSite, r.bCounter, r.bFingerprint, d.bFirstDelay, d.bForced, d.bHeldAlert, d.bInterlock, d.bMonitor, r.bMuster, d.bOnline, r.bOpenDoor, d.bPolarity, r.bRLed, r.bReaderOut, d.bRex, d.bSetRecordCameraA, d.bSetRecordCameraB, r.dTimeAntipDelay, d.dtForced, d.dtHeldAlert, d.dtStrike, d.dtStrikeExtended, r.dtVallafenRecording, r.eCameraType, r.eCardAndCardUser, r.eKeypad, r.eOperation, r.eOperationTZ, r.eReader, r.eReader2, r.iCamera, r.iCameraOption, d.tDescDoor, r.tDescReader, d.wAutoRelock, d.wDoorNumber, d.wDoorStatus, d.wDoorStatusCamera, d.wDoorStatusManual, r.wReader, r.wReaderStatus, r.wReaderStatusManual, r.wTK_AccessControl, r.wTK_TimeAttendance
FROM tblReader r INNER JOIN tblPanel p ON p.IdPanel = r.IdPanel LEFT JOIN tblDoor d ON d.IdDoor = r.IdDoor
GO

CREATE VIEW ViewOutputByNetwork AS
SELECT o.*, p.IdNetwork
FROM tblOutput o INNER JOIN tblPanel p ON p.IdPanel = o.IdPanel
GO

CREATE VIEW ViewOutputLinksCount AS
SELECT COUNT(l.IdLink) AS LinksCount, o.ID AS Id
FROM tblOutput o LEFT JOIN tblLinksPanel l ON l.IdPanel = o.IdPanel AND l.wSource = o.IdOutput
GROUP BY o.ID
GO

CREATE VIEW ViewOutputPanel AS
SELECT o.*, op.IdOutputGroup
FROM tblOutput o LEFT JOIN tblOutputPanel op ON op.IdOutput = o.IdOutput AND op.IdPanel = o.IdPanel
GO

CREATE VIEW ViewOutputPanelByNetwork AS
SELECT op.*, p.IdNetwork
FROM tblOutputPanel op INNER JOIN tblPanel p ON p.IdPanel = op.IdPanel
GO

CREATE VIEW ViewPanelByCardOnly AS
SELECT p.*, s.IdCardNum
FROM tblSlotCard s INNER JOIN tblPanel p ON p.IdPanel = s.IdPanel
GO

CREATE VIEW ViewPanelByUserOnly AS
SELECT p.*, s.IdUserNum
FROM tblSlotUser s INNER JOIN tblPanel p ON p.IdPanel = s.IdPanel
GO

CREATE VIEW ViewPanelCardSlot AS
SELECT c.*, s.IdPanel AS IdPanel, s.IdCardSlot, u.IdUserSlot
FROM tblSlotCard s INNER JOIN tblCard c ON c.IdCardNum = s.IdCardNum LEFT JOIN tblSlotUser u ON u.IdPanel = s.IdPanel AND u.IdUserNum = c.IdEmpNum
GO

CREATE VIEW ViewPanelLinksByNetwork AS
SELECT l.*, p.IdNetwork
FROM tblLinksPanel l INNER JOIN tblPanel p ON p.IdPanel = l.IdPanel
GO

CREATE VIEW ViewPanelUserSlot AS
SELECT e.*, s.IdPanel AS IdPanel, s.IdUserSlot, g.tDescAccessGroup, dp.tDescDepartment
FROM tblSlotUser s INNER JOIN tblEmployees e ON e.iEmployeeNum = s.IdUserNum LEFT JOIN tblDepartment dp ON dp.IdDepartment = e.IdDepartment LEFT JOIN tblAccessGroup g ON g.IdAccessGroup = e.IdAccessGroup
GO

CREATE VIEW ViewReaderByPanelType AS
SELECT r.DualAuthenticationIsEnabled, r.DualAuthenticationSession, r.DualAuthenticationTimeout, r.IdDoor, r.IdPanel, r.IdReader, r.IdTimezone, r.IdTimezoneAntipass, r.bAntipassEnabled, r.bAntipassSoft, r.bCameraDenied, r.bCameraGranted, r.bCameraLogged, r.bCameraRecorded, r.bCheckSite, r.bCounter, r.bFingerprint, r.bMuster, r.bOpenDoor, r.bRLed, r.bReaderOut, r.dTimeAntipDelay, r.dtVallafenRecording, r.eCameraType, r.eCardAndCardUser, r.eKeypad, r.eOperation, r.eOperationTZ, r.eReader, r.eReader2, r.iCamera, r.iCameraOption, r.tDescReader, p.wACType, r.wReader, r.wReaderStatus, r.wReaderStatusManual, r.wTK_AccessControl, r.wTK_TimeAttendance
FROM tblReader r INNER JOIN tblPanel p ON p.IdPanel = r.IdPanel
GO

CREATE VIEW ViewReaderLinksCount AS
SELECT COUNT(l.IdLink) AS LinksCount, r.IdReader AS IdReader
FROM tblReader r LEFT JOIN tblLinksPanel l ON l.IdPanel = r.IdPanel AND l.wSource = r.wReader
GROUP BY r.IdReader
GO

CREATE VIEW ViewSiteIdByPanel AS
SELECT p.IdPanel AS IDPanel, n.SiteID AS SiteID
FROM tblPanel p INNER JOIN tblNetworks n ON n.IdNetwork = p.IdNetwork
GO

CREATE VIEW ViewSnapshotByDateAndCamera AS
SELECT s.IdCamera AS CameraId, e.dtEventReal AS EventDate, s.IdAccessEvent, s.IdAutoSnap, s.IdCamera, s.IdEvent, s.IdHlxEvent, e.dtEventReal, e.iEventSource, s.tCompName, s.tSnapLocation
FROM tblCameraSnapshot s INNER JOIN tblEvents e ON e.IdAutoEvents = s.IdEvent
GO

CREATE VIEW ViewStatusMapByOperator AS
SELECT m.*, l.OperatorID
FROM tblStatusMaps m INNER JOIN tblOperatorLimitMaps l ON l.StatusMapID = m.intMapID
GO

CREATE VIEW ViewStatusMapByOperatorRenewed AS
SELECT m.*, l.OperatorID
FROM tblStatusMaps m INNER JOIN tblOperatorLimitMaps l ON l.StatusMapID = m.intMapID
GO

CREATE VIEW ViewTAPreview AS
SELECT t.*
FROM tblTAPreview t
GO

CREATE VIEW ViewTAUsersGroup AS
SELECT e.*, tg.tDescTimegroup, dp.tDescDepartment
FROM tblEmployees e LEFT JOIN tblTATimegroup tg ON tg.IdTimegroup = e.IdTimeGroup LEFT JOIN tblDepartment dp ON dp.IdDepartment = e.IdDepartment
GO

CREATE VIEW ViewTimezoneReader AS
SELECT r.IdPanel AS IdPanel, a.IdTimeZone AS IdTimeZone, e.IdAccessGroup, e.iEmployeeNum, r.wReader, a.IdReader
FROM tblEmployees e INNER JOIN tblAccessTimeReader a ON a.IdAccessGroup = e.IdAccessGroup INNER JOIN tblReader r ON r.IdReader = a.IdReader
GO

CREATE VIEW ViewUserCounterPanels AS
SELECT u.IdEmp, u.PanelId, u.iCounter
FROM tblUserStatus u
GO

CREATE VIEW ViewUserDetails AS
SELECT e.*, g.tDescAccessGroup, dp.tDescDepartment
FROM tblEmployees e LEFT JOIN tblDepartment dp ON dp.IdDepartment = e.IdDepartment LEFT JOIN tblAccessGroup g ON g.IdAccessGroup = e.IdAccessGroup
GO

CREATE VIEW ViewVallaFenServerCameraPanelNetwork AS
SELECT c.IdCamera, p.IdNetwork, c.PanelId, c.ServerVallafenId, c.bAudioEnabledCamera, c.bChanelB, c.bContinuous, c.bLPREnabled, c.bMotionDetector, c.bMotionSnapshot, c.bRecordMotion, c.bTimelapse, c.dOpenDelay, c.dTimelapseRecordingFrameRate, c.dtRecordMotionTime, c.tCameraIdent, p.tDescPanel, c.tDescription, s.tVallaFenIPAdress, c.wAudioVolumeCamera, c.wStatus
FROM tblCameraVallaFen c INNER JOIN tblPanel p ON p.IdPanel = c.PanelId LEFT JOIN tblVallaFenServer s ON s.IdServer = c.ServerVallafenId
GO

CREATE VIEW ViewVallaFenServerCameraPanelNetworkByOperator AS
SELECT c.IdCamera, p.IdNetwork, l.OperatorID, c.PanelId, c.ServerVallafenId, c.bAudioEnabledCamera, c.bChanelB, c.bContinuous, c.bLPREnabled, c.bMotionDetector, c.bMotionSnapshot, c.bRecordMotion, c.bTimelapse, c.dOpenDelay, c.dTimelapseRecordingFrameRate, c.dtRecordMotionTime, c.tCameraIdent, p.tDescPanel, c.tDescription, s.tVallaFenIPAdress, c.wAudioVolumeCamera, c.wStatus
FROM tblCameraVallaFen c INNER JOIN tblPanel p ON p.IdPanel = c.PanelId LEFT JOIN tblVallaFenServer s ON s.IdServer = c.ServerVallafenId INNER JOIN tblOperatorLimitNetworks l ON l.NetworkID = p.IdNetwork
GO

CREATE VIEW ViewVallaFenServerCameraPanelNetworkByOperatorRenewed AS
SELECT c.IdCamera, p.IdNetwork, l.OperatorID, c.PanelId, c.ServerVallafenId, c.bAudioEnabledCamera, c.bChanelB, c.bContinuous, c.bLPREnabled, c.bMotionDetector, c.bMotionSnapshot, c.bRecordMotion, c.bTimelapse, c.dOpenDelay, c.dTimelapseRecordingFrameRate, c.dtRecordMotionTime, c.tCameraIdent, p.tDescPanel, c.tDescription, s.tVallaFenIPAdress, c.wAudioVolumeCamera, c.wStatus
FROM tblCameraVallaFen c INNER JOIN tblPanel p ON p.IdPanel = c.PanelId LEFT JOIN tblVallaFenServer s ON s.IdServer = c.ServerVallafenId INNER JOIN tblOperatorLimitNetworks l ON l.NetworkID = p.IdNetwork
GO

CREATE VIEW ViewVehicleAccTimeLPRCamera AS
SELECT v.ID, v.IdLPRCamera, v.IdTimeZone, v.IdVehicleAccessGroup, c.tDescription
FROM tblVehicleAccessTimeLPR v INNER JOIN tblCameraVallaFen c ON c.IdCamera = v.IdLPRCamera
GO

CREATE VIEW ViewVehicleAccessGrpCameraTZ AS
SELECT v.*
FROM tblVehicleAccessTimeLPR v INNER JOIN tblVehicleAccessGroup g ON g.IdVehicleAccessGroup = v.IdVehicleAccessGroup
GO

CREATE VIEW ViewlReaderFormatRuleData AS
SELECT d.*, r.iReaderFormatId AS IdReaderFormat
FROM tblReaderRuleData d INNER JOIN tblReaderFormatRule r ON r.IdFormatRule = d.iFormatRuleId
GO

CREATE VIEW qryRptDepartment AS
SELECT dp.IdDepartment, dp.tDescDepartment
FROM tblDepartment dp
GO

CREATE VIEW qryRptEmployees AS
SELECT e.iEmployeeNum, e.tFirstName, e.tLastName
FROM tblEmployees e
GO

CREATE VIEW qryRptUnknownUsers AS
SELECT ev.IdEmpNum AS IdEmpNum, MAX(ev.tFullName) AS tFullName
FROM tblEvents ev
WHERE ev.IdEmpNum > 0 AND ev.IdEmpNum NOT IN (SELECT iEmployeeNum FROM tblEmployees) GROUP BY ev.IdEmpNum
GO
-- Functions and stored procedures the DB classes call

CREATE FUNCTION dbo.SplitArrayIDs (@list nvarchar(max))
RETURNS @ids TABLE (ArrayID int)
AS
BEGIN
    DECLARE @pos int = CHARINDEX(',', @list)
    WHILE @pos > 0
    BEGIN
        INSERT INTO @ids VALUES (CAST(LEFT(@list, @pos - 1) AS int))
        SET @list = SUBSTRING(@list, @pos + 1, LEN(@list))
        SET @pos = CHARINDEX(',', @list)
    END
    IF LEN(@list) > 0
        INSERT INTO @ids VALUES (CAST(@list AS int))
    RETURN
END
GO

CREATE PROCEDURE spUpdateNetworkStatus @IdNetwork int, @wStatus tinyint
AS
UPDATE tblNetworks SET wStatus = @wStatus WHERE IdNetwork = @IdNetwork
GO

CREATE PROCEDURE spUpdatePanelStatus @IdPanel int, @wStatus tinyint, @wSounder tinyint, @wSounderManual tinyint, @bEnabled bit,
    @bAuxStatus bit, @bBatteryStatus bit, @bCaseTamper bit, @bVInStatus bit, @bVOutStatus bit, @bReadersVoltage bit
AS
UPDATE tblPanel SET wStatus = @wStatus, wSounder = @wSounder, wSounderManual = @wSounderManual, bEnabled = @bEnabled,
    bAuxStatus = @bAuxStatus, bBatteryStatus = @bBatteryStatus, bCaseTamper = @bCaseTamper, bVInStatus = @bVInStatus,
    bVOutStatus = @bVOutStatus, bReadersVoltage = @bReadersVoltage
WHERE IdPanel = @IdPanel
GO

CREATE PROCEDURE spUpdatePanelCurrentUserCount @IdPanel int, @bCurrentUserCount bit
AS
UPDATE tblPanel SET bCurrentUserCount = @bCurrentUserCount WHERE IdPanel = @IdPanel
GO

CREATE PROCEDURE spUpdatePanelEventNum @IdPanel int, @iEventNum int, @iFullUpload int
AS
UPDATE tblPanel SET iEventNum = @iEventNum, iFullUploadNum = CASE WHEN @iFullUpload > 0 THEN @iFullUpload ELSE iFullUploadNum END
WHERE IdPanel = @IdPanel
GO

CREATE PROCEDURE spStatusMapImageUpdate @intMapID int, @imgMapImage varbinary(max)
AS
UPDATE tblStatusMaps SET imgMapImage = @imgMapImage WHERE intMapID = @intMapID
GO

CREATE PROCEDURE spGetReadersFreeByAcc @AccGroup int
AS
SELECT r.* FROM tblReader r
WHERE r.IdReader NOT IN (SELECT a.IdReader FROM tblAccessTimeReader a WHERE a.IdAccessGroup = @AccGroup)
ORDER BY r.IdReader
GO

CREATE PROCEDURE spCardsByPanelDownloadIds @bFailed bit, @IdPanel int
AS
SELECT m.IdDownload, m.IdMassDownload, c.*, sc.IdCardSlot, su.IdUserSlot, e.tFirstName, e.tLastName
FROM tblDownload d
INNER JOIN tblMassDownload m ON m.IdDownload = d.IdDownload AND m.bFailed = @bFailed
INNER JOIN tblCard c ON c.IdCardNum = m.IdInfo
LEFT JOIN tblSlotCard sc ON sc.IdCardNum = c.IdCardNum AND sc.IdPanel = d.IdPanel
LEFT JOIN tblSlotUser su ON su.IdUserNum = c.IdEmpNum AND su.IdPanel = d.IdPanel
LEFT JOIN tblEmployees e ON e.iEmployeeNum = c.IdEmpNum
WHERE d.IdPanel = @IdPanel
ORDER BY m.IdDownload, c.IdCardNum
GO

CREATE PROCEDURE spCardsByDownloadId @bFailed bit, @IdDownload int, @IdPanel int
AS
SELECT m.IdDownload, m.IdMassDownload, c.*, sc.IdCardSlot, su.IdUserSlot, e.tFirstName, e.tLastName
FROM tblMassDownload m
INNER JOIN tblCard c ON c.IdCardNum = m.IdInfo
LEFT JOIN tblSlotCard sc ON sc.IdCardNum = c.IdCardNum AND sc.IdPanel = @IdPanel
LEFT JOIN tblSlotUser su ON su.IdUserNum = c.IdEmpNum AND su.IdPanel = @IdPanel
LEFT JOIN tblEmployees e ON e.iEmployeeNum = c.IdEmpNum
WHERE m.IdDownload = @IdDownload AND m.bFailed = @bFailed
ORDER BY c.IdCardNum
GO

CREATE PROCEDURE spEmployeesByPanelDownloadIds @bFailed bit, @IdPanel int
AS
SELECT m.IdDownload, m.IdMassDownload, su.IdUserSlot, e.*
FROM tblDownload d
INNER JOIN tblMassDownload m ON m.IdDownload = d.IdDownload AND m.bFailed = @bFailed
INNER JOIN tblEmployees e ON e.iEmployeeNum = m.IdInfo
LEFT JOIN tblSlotUser su ON su.IdUserNum = e.iEmployeeNum AND su.IdPanel = d.IdPanel
WHERE d.IdPanel = @IdPanel
ORDER BY m.IdDownload, e.iEmployeeNum
GO

CREATE PROCEDURE spEmployeesByDownloadId @bFailed bit, @IdDownload int, @IdPanel int
AS
SELECT m.IdDownload, m.IdMassDownload, su.IdUserSlot, e.*
FROM tblMassDownload m
INNER JOIN tblEmployees e ON e.iEmployeeNum = m.IdInfo
LEFT JOIN tblSlotUser su ON su.IdUserNum = e.iEmployeeNum AND su.IdPanel = @IdPanel
WHERE m.IdDownload = @IdDownload AND m.bFailed = @bFailed
ORDER BY e.iEmployeeNum
GO

CREATE PROCEDURE spReportAttendanceEvents @listUserId nvarchar(max), @listReadersId nvarchar(max), @dateFrom datetime, @dateTo datetime
AS
SELECT e.dtEventReal, e.IdEmpNum, e.IdReader, r.tDescReader, r.bReaderOut
FROM tblEvents e INNER JOIN tblReader r ON r.IdReader = e.IdReader
WHERE e.IdEmpNum IN (SELECT ArrayID FROM dbo.SplitArrayIDs(@listUserId))
    AND e.IdReader IN (SELECT ArrayID FROM dbo.SplitArrayIDs(@listReadersId))
    AND e.dtEventReal >= @dateFrom AND e.dtEventReal <= @dateTo
ORDER BY e.dtEventReal
GO

CREATE PROCEDURE spReportUsersByIDs @listUserId nvarchar(max)
AS
SELECT e.iEmployeeNum, dp.tDescDepartment, e.IdDepartment, e.tFirstName, e.tLastName, e.EmpNumCompany
FROM tblEmployees e LEFT JOIN tblDepartment dp ON dp.IdDepartment = e.IdDepartment
WHERE e.iEmployeeNum IN (SELECT ArrayID FROM dbo.SplitArrayIDs(@listUserId))
GO

-- Rows the server needs to start: the run settings (one row, IdRun = 1), the first department and
-- access group (the ones whose members a deleted department or group falls back to), the
-- visitors' department (10000, where the visitors are kept),
-- the Master operator for the first logon (all rights, Modify = 2) with the password "master",
-- stored as the server's SimpleEncryptor stores passwords (SHA-256 in Base64).

INSERT INTO tblRun (IdRun, iVersionDB, iVersionServer, iLanguage, dtValidFromTime, dtValidUntilTime)
VALUES (1, 0, 1800, 0, '1900-01-01 00:00:00', '1900-01-01 23:59:59')
GO
INSERT INTO tblDepartment (IdDepartment, tDescDepartment) VALUES (1, N'General')
GO
INSERT INTO tblDepartment (IdDepartment, tDescDepartment) VALUES (10000, N'Visitors')
GO
INSERT INTO tblAccessGroup (IdAccessGroup, tDescAccessGroup, bEnabledAccessGroup) VALUES (1, N'General', 1)
GO
INSERT INTO tblOperators (IdOper, LoginName, Password, Config, Events, Networks, Operators, Users, AxTime, Reports, Visitors, Timing, Groups, GlobalStatusMaps, Limited, AutoLogoutTimeoutInMinutes)
VALUES (1, N'Master', N'/GE7Tf1nNqe9JoyKDnTtDRwEqVn1nddO8odJg/1EP8k=', 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 0, 0)
GO

-- The other rows the code takes as given: time zones 1 (Never) and 2 (Always), which no panel is
-- sent; the first access area (1), whose name stays and under which the areas are added; vehicle
-- type 1, where the vehicles of a deleted type go; vehicle access group 1, a new vehicle's group
-- (all LPR cameras, always); the one colours row (IdColor 1) that the options window reads and
-- saves, with red for the alarms, a failed network or panel and an unknown user; the one company
-- details row (IdCompany 1) that the options window reads and saves, with the reader's defaults.
INSERT INTO tblTimezone (IdTimeZone, tDescTimezone) VALUES (1, N'Never')
GO
INSERT INTO tblTimezone (IdTimeZone, tDescTimezone) VALUES (2, N'Always')
GO
INSERT INTO tblAccessArea (IdAccessArea, IdLevel, IdParent, tDescAccessArea) VALUES (1, 0, 0, N'Access Area 1')
GO
INSERT INTO tblVehiclType (IdVehiclTYpe, tdesVehiclTYpe) VALUES (1, N'Car')
GO
INSERT INTO tblVehicleAccessGroup (IdVehicleAccessGroup, tDescVehicleAccessGroup) VALUES (1, N'General')
GO
INSERT INTO tblColor (IdColor, eAlarmColor, eUserKnown, wAlarmColorA, wAlarmColorR, wNetworkFailedColorA, wNetworkFailedColorR,
    wPanelFailedColorA, wPanelFailedColorR, wUserKnownColorA, wUserUnknownColorA, wUserUnknownColorR)
VALUES (1, 0, 1, 255, 255, 255, 255, 255, 255, 255, 255, 255)
GO
INSERT INTO tblCompanyDetails (IdCompany, bShow, fSize, iImmediateReportsHoursLimit, wColorA) VALUES (1, 1, 12, 24, 255)
GO

-- The reader formats the code names by id (the time-attendance card types, stored one lower,
-- eCardType, eCardTypeMD08, the UHF window's FormatInfoEnum), with the bit count their names
-- give; 1 (26-bit Wiegand) is the default. The code holds no rule strings for them, so they
-- carry no rules (tblReaderFormatRule) until one is written in the reader formats window.
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (1, N'Wiegand 26 Bits', 26, 1)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, bDefault) VALUES (2, N'Clock and Data', 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (3, N'Wiegand 35 Bits', 35, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (4, N'Wiegand 37 Bits', 37, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (5, N'Wiegand 32 Bits', 32, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (6, N'Wiegand 32 Bits Reversed', 32, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (7, N'Wiegand 34 Bits', 34, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (8, N'Wiegand 40 Bits', 40, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (9, N'Wiegand 40 PCSC Bits', 40, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (10, N'Wiegand 64 Bits', 64, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (11, N'Wiegand 37 Bits 10bit FC 16bit ID', 37, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, bDefault) VALUES (12, N'Clock and Data 6 digits', 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (13, N'Wiegand 37 long ID 16bit FC 19bit ID', 37, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (14, N'Wiegand 37 Brarenix', 37, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (15, N'Wiegand 37 AWID', 37, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (101, N'Wiegand 38 Bit Brarenix', 38, 0)
GO
INSERT INTO tblReaderFormat (IdReaderFormat, tFormatDesc, wNumberOfBytes, bDefault) VALUES (103, N'Wiegand 38 Bit Brarenix Proprietary', 38, 0)
GO
