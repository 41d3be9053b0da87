using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{ 
    /// <summary>
    /// Represent the card design's subtype
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eCardDesignSubType
    {
        /// <summary>
        /// Numbered by position from 0; appending keeps existing values, inserting shifts later
        /// ones.
        /// </summary>
        [EnumMember]
        NoSubType = 0,
        [EnumMember]
        CardNumber,
        [EnumMember]
        UserNumber,
        [EnumMember]
        LastName,
        [EnumMember]
        FirstName,
        [EnumMember]
        Department,
        [EnumMember]
        Title,
        [EnumMember]
        Barcode,
        CardCode = CardNumber,
        USER_NUMBER = UserNumber,
        LAST_NAME = LastName,
        FIRST_NAME = FirstName,
        DEPARTMENT = Department,
        TITLE = Title,
        BARCODE = Barcode,
        /// <summary>
        /// The user's photo; OTHER is a field with no data of its own; the company number is the
        /// user number, the position the title; the card image is drawn from the card code.
        /// </summary>
        [EnumMember]
        PICTURE = 8,
        OTHER = NoSubType,
        CompanyNumber = UserNumber,
        Position = Title,
        Cst_Photo_BGPhoto1 = Barcode,
    }

    /// <summary>
    /// Represent the card design's type
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eCardDesignType
    {
        [EnumMember]
        DBType = 0,
        [EnumMember]
        StaticType,
        /// <summary>
        /// Fields filled from the user or card record (text or picture), and fixed text.
        /// </summary>
        TEXTFIELD = DBType,
        Picture = DBType,
        Ctf_Image = DBType,
        Field = StaticType,
    }

    [DataContract]
    [Serializable]
    public enum eCardStatus
    {
        [EnumMember]
        Available = 0,
        [EnumMember]
        Active,
        [EnumMember]
        Inactive,
        [EnumMember]
        Expired,
        /// <summary>
        /// A card given to a user.
        /// </summary>
        ActiveUser = Active,
        /// <summary>
        /// A status of its own: the cards grid keeps it as it stands, while it turns an Active or
        /// Expired card into one or the other by its holder's dates.
        /// </summary>
        [EnumMember]
        Assigned = 4,
    }

    /// <summary>
    /// The panel's card type.
    /// If the committed value is different from the panel's initialization, 
    /// The panel should initialize (after the commit to the panel persistence).
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eCardType
    {
        // values from 0 to 100 are reserved to Musketeer panel cards
        [EnumMember]
        None = 0,
        [EnumMember]
        ClockAndData = 2,
        /// <summary>
        /// The gaps (2, 12) are deliberate panel codes, not positions; values here are sent as they
        /// stand.
        /// </summary>
        [EnumMember]
        ClockandData6Digits = 12,

        // values that begin from 101 are reserved to 300 Series cards
        [EnumMember]
        Wiegand38BitBrarenix = 101,
        [EnumMember]
        Wiegand38BitBrarenixProprietary = 103
    }

    /// <summary>
    /// The type of card to be used by MD08
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eCardTypeMD08
    {
        [EnumMember]
        None = 0,

        /// <summary>
        /// Values 1, 5, 6, 7, 8, 10 are explicit codes with gaps; do not fill them by position.
        /// </summary>
        [EnumMember]
        Wiegand26Bits = 1,

        [EnumMember]
        Wiegand32Bits = 5,

        [EnumMember]
        Wiegand32BitsReversed = 6,

        [EnumMember]
        Wiegand34Bits = 7,

        [EnumMember]
        Wiegand40Bits = 8,

        [EnumMember]
        Wiegand64Bits = 10
    }

    /// <summary>
    /// Chime type
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eChimeType
    {
        [EnumMember]
        ChimeType1 = 0,
        [EnumMember]
        ChimeType2,
        [EnumMember]
        ChimeType3,

        /// <summary>
        /// NoChime takes 3 only because it comes right after ChimeType3 (2). Moving it below the
        /// aliases would make it Buzzer + 1, which is still 3, but inserting a new member above it
        /// would shift it.
        /// </summary>
        [EnumMember]
        NoChime,

        //Must be last
        [EnumMember]
        Piezo = ChimeType2,
        [EnumMember]
        Buzzer = ChimeType3,


    }



    /// <summary>
    /// The available uses country
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eCountryRegion
    {
        /// <summary>
        /// Numbered by position from 0 and not alphabetical in every place (CHINA before CHILE);
        /// add new countries only before OTHER or at the end to keep stored values stable, knowing
        /// OTHER moves if inserted before it.
        /// </summary>
        [EnumMember]
        ARGENTINA = 0,
        [EnumMember]
        AUSTRALIA,
        [EnumMember]
        AUSTRIA,
        [EnumMember]
        BELGIUM,
        [EnumMember]
        BRAZIL,
        [EnumMember]
        BULGRIA,
        [EnumMember]
        CANADA,
        [EnumMember]
        CHINA,
        [EnumMember]
        CHILE,
        [EnumMember]
        COLOMBIA,
        [EnumMember]
        COSTA_RICA,
        [EnumMember]
        CROATIA,
        [EnumMember]
        CYPRUS,
        [EnumMember]
        FINLAND,
        [EnumMember]
        FRANCE,
        [EnumMember]
        GERMANY,
        [EnumMember]
        GREECE,
        [EnumMember]
        HONG_KONG,
        [EnumMember]
        HUNGARY,
        [EnumMember]
        INDIA,
        [EnumMember]
        ISRAEL,
        [EnumMember]
        ITALY,
        [EnumMember]
        JAPAN,
        [EnumMember]
        KOREA,
        [EnumMember]
        LATVIA,
        [EnumMember]
        MALAYSIA,
        [EnumMember]
        MEXICO,
        [EnumMember]
        NETHERLANDS,
        [EnumMember]
        NEW_ZEALAND,
        [EnumMember]
        NORWAY,
        [EnumMember]
        PARAGUAY,
        [EnumMember]
        PHILIPINES,
        [EnumMember]
        POLAND,
        [EnumMember]
        PERU,
        [EnumMember]
        PORTUGAL,
        [EnumMember]
        RUSSIA,
        [EnumMember]
        SINGAPORE,
        [EnumMember]
        SLOVAKIA,
        [EnumMember]
        SLOVENIA,
        [EnumMember]
        SOUHT_AFRICA,
        [EnumMember]
        SPAIN,
        [EnumMember]
        SWEDEN,
        [EnumMember]
        SWITZERLAND,
        [EnumMember]
        TAIWAN,
        [EnumMember]
        THAILAND,
        [EnumMember]
        TURKY,
        [EnumMember]
        USA,
        [EnumMember]
        UKRIANA,
        [EnumMember]
        UK,
        [EnumMember]
        URUGUAY,
        [EnumMember]
        VENEZUELA,
        [EnumMember]
        OTHER
    }

    [DataContract]
    public enum eDTGeneralCommunicationStatus
    {
        [EnumMember]
        UnknownStatus = 0,
        [EnumMember]
        NoComPort,
        [EnumMember]
        OpenFailed,
        [EnumMember]
        OpenEmpty,
        [EnumMember]
        OpenWithDocking,
        [EnumMember]
        OpenWithReaderWrongPCCode,
        [EnumMember]
        OpenWithReaderOK,
        [EnumMember]
        OpenWithReaderOKIncomplete,
        /// <summary>
        /// The explicit 9 skips 8, so no member holds 8; values between 10 and 15 are also unused
        /// before NoNetwork at 16.
        /// </summary>
        [EnumMember]
        OpenWithReaderOKWrongReaderID = 9,
        [EnumMember]
        NoNetwork = 16
    }

    [DataContract]
    [Serializable]
    public enum eDahuaCommand
    {
        /// <summary>
        /// No explicit values: each command's number is its position from 0, so inserting or
        /// reordering members changes what the other side receives.
        /// </summary>
        [EnumMember]
        StartMotionDetection,
        [EnumMember]
        StopMotionDetection,
        [EnumMember]
        StartRecording,
        [EnumMember]
        StopRecording,
        [EnumMember]
        StartPlayBack,
        [EnumMember]
        PauseAndResumePlayBack,
        [EnumMember]
        StopPlayBack


    }

    /// <summary>
    /// Dahua DH status
    /// </summary>
    public enum eDahuaStatus
    {
        /// <summary>
        /// Without DataContract or EnumMember this enum is not part of the data contract, and its
        /// values are positions from 0.
        /// </summary>
        InitializatonFailed,
        LoginFailed,
        Connected,
        Disconnected,
        Stopped 
    }

    /// <summary>
    /// Represent the possible database actions 
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eDataBaseAction
    {
        [EnumMember]
        BackupNow = 0,

        [EnumMember]
        PeriodicBackup = 1,

        [EnumMember]
        ExportConfigurationsEvents = 2,

        [EnumMember]
        ImportConfigurations = 3,

        [EnumMember]
        ImportConfigurationsEvents = 4,

        [EnumMember]
        EraseConfigurationsEvents = 5,

        [EnumMember]
        LimitPanelEventsPeriod = 6,

        [EnumMember]
        ErasePanelEvents = 7,

        [EnumMember]
        EraseNow = 8,

        [EnumMember]
        ImportEarlierDBAS525 = 9,

        [EnumMember]
        RestartServer = 10,

        [EnumMember]
        ImportEarlierDBAxTraxNG = 11,

        [EnumMember]
        CopyDB = 12,

        [EnumMember]
        ShrinkDB = 13,

        [EnumMember]
        ExportAccessEvents = 14,

        /// <summary>
        /// Disconnects from the SQL syncronal, erets all connection pools.
        /// </summary>
        [EnumMember]
        DBDisconnect = 15,

        /// <summary>
        /// -1 marks the absence of an action while all real actions are 0 or higher; keep real
        /// actions non-negative so they never collide with it.
        /// </summary>
        [EnumMember]
        NoDbWork = -1,

        /// <summary>
        /// The server lost its database connection: the client's name for DBDisconnect.
        /// </summary>
        LostConnection = DBDisconnect,
    }
    
    [DataContract]
    [Serializable]
    public enum eDateFormat
    {
        [EnumMember]
        DD_MM_YY = 0,
        [EnumMember]
        MM_DD_YY
    }

    /// <summary>
    /// The panel's debug code.
    /// If the committed value is different from the panel's initialization, 
    /// The panel should initialize (after the commit to the panel persistence).
    /// </summary>
    [DataContract]
    public enum eDebugCode
    {
        [EnumMember]
        On = 0,
        [EnumMember]
        Off,
        // The HLX20 const is equal to the default value. The MD initializing when there 
        // is a dbDefault changing.
        [EnumMember]
        HLX20,
        /// <summary>
        /// 100 sits far above the implicit values, so new codes added after HLX20 (3, 4, ...) stay
        /// clear of it.
        /// </summary>
        [EnumMember]
        Wrong = 100
    }

    /// <summary>
    /// The debugged panel's debug commands
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eDebugCommand
    {
        [EnumMember]
        NetworkStatus = 0
    }

    /// <summary>
    /// The panel's detector type 
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eDetectorType
    {
        /// <summary>
        /// None is 255 rather than 0, because 0 is taken by WirelessPir; a default-initialized
        /// value of this enum therefore reads as WirelessPir, not None.
        /// </summary>
        [EnumMember]
        None = 255,

        [EnumMember]
        WirelessPir = 0,

        [EnumMember]
        HeatSmoke = 2,

        [EnumMember]
        DoorWindow = 8,

        [EnumMember]
        GlassBreak = 10,

        [EnumMember]
        PIR_Camera = 64,

        [EnumMember]
        PIR_CameraPro = 128
    }

    [DataContract]
    [Serializable]
    public enum eDeviceType
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Outputs = 16,

        [EnumMember]
        Inputs = 32,

        [EnumMember]
        Readers = 64,

        /// <summary>
        /// 96 equals Outputs | Readers (16 + 32 + 48 is not it; 32 + 64 = 96 is Inputs | Readers),
        /// so bitwise tests against these values can match Doors for Inputs or Readers; compare
        /// with equality.
        /// </summary>
        [EnumMember]
        Doors   = 96,

        /// <summary>
        /// 113 is 0x71; the types are grouped by their high nibble, for example OutputGroup 0xA0
        /// and UserOutputGroup 0xA1.
        /// </summary>
        [EnumMember]
        Panel = 113,

        [EnumMember]
        Sounder = 128,

        [EnumMember]
        OutputGroup = 160,

        [EnumMember]
        UserOutputGroup = 161,

        [EnumMember]
        InputGroup = 176,

        [EnumMember]
        LocalRecording = 192, 

        [EnumMember]
        DVRRecording = 208,

        [EnumMember]
        PTZCameraPreset = 210, 

        [EnumMember]
        BuzzerControl = 224,
        /// <summary>
        /// Destination kinds under the names of the alarm screen; a function group is a user output
        /// group.
        /// </summary>
        eDTNone = None,
        eDTRelay = Outputs,
        eDTInput = Inputs,
        eDTReader = Readers,
        eDTSounder = Sounder,
        eDTOutputGroup = OutputGroup,
        eDTOutputFunGroup = UserOutputGroup,
        eDTInputGroup = InputGroup,
    }

    /// <summary>
    /// The panel's DHCP option
    /// </summary>
    [DataContract]
    public enum eDhcpOption
    {
        [EnumMember]
        Off = 0,
        [EnumMember]
        On,
        StaticIP = Off,
        DHCPEnable = On,
    }

    /// <summary>
    /// The possible status of the firmware download  
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eDownloadFirmwareStatus
    {
        [EnumMember]
        Started = 0,
        [EnumMember]
        Finished,
        [EnumMember]
        Failed
    }

    [DataContract]
    [Serializable]
    [Flags]
    public enum eEmbeddedLogDestination : byte
    {
        [EnumMember]
        Log = 0b0001,
        [EnumMember]
        Event = 0b0010
    }

    [DataContract]
    [Serializable]
    public enum eEmbeddedLogSeverity : byte
    {
        [EnumMember]
        Trace = 0x00,
        [EnumMember]
        Debug,
        [EnumMember]
        Info,
        [EnumMember]
        Warning,
        [EnumMember]
        Error,
        [EnumMember]
        Fatal,
        [EnumMember]
        Disable,
        [EnumMember]
        NotAvailable,
        NA = NotAvailable,
    }

    /// <summary>
    /// Represent the object associate with the entity 
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eEntityType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        SmItemNetwork,
        [EnumMember]
        SmItemPanel,
        [EnumMember]
        SmItemDoor,
        [EnumMember]
        SmItemReader,
        [EnumMember]
        SmItemInput,
        [EnumMember]
        SmItemOutput,
        [EnumMember]
        SmItemStatusMap,
        [EnumMember]
        SmItemCamera,
        /// <summary>
        /// The status-map item kinds under the names of the map screens.
        /// </summary>
        etCAMERA = SmItemCamera,
        etDOOR = SmItemDoor,
        etINPUT = SmItemInput,
        etOUTPUT = SmItemOutput,
        etPANEL = SmItemPanel,
        etREADER = SmItemReader,
        etSTATUS_MAP = SmItemStatusMap,
        eCamera = SmItemCamera,
        eInOutDoor = SmItemDoor,
        eInOutInput = SmItemInput,
        eInOutOutput = SmItemOutput,
        eInOutReader = SmItemReader,
        ePanel = SmItemPanel,
    }
    
    /// <summary>
    /// The panel's event.
    /// The source of the definitions is the Panel's "RoutineGeneralDefines.h"
    /// file.
    /// </summary>
    [DataContract] 
    [Serializable]
    public enum eEventCategory : byte
    {
        #region DVR Events
        [EnumMember]
        RecordingStarted = 0x01,
        /// <summary>
        /// Implicit members count on from the previous one: RecordingStopped is 0x02 and
        /// TerminalRecordingSnapshot is 0x08. Inserting a member in a group shifts every later one
        /// in that group.
        /// </summary>
        [EnumMember]
        RecordingStopped,
        [EnumMember]
        RecordingSnapshot,
        [EnumMember]
        MotionDetectionStarted,
        [EnumMember]
        MotionDetectionStopped,
        [EnumMember]
        VehicleAccessGranted,
        [EnumMember]
        VehicleAccessDenied,
        [EnumMember]
        TerminalRecordingSnapshot,
        #endregion
        #region Code accepted access events
        [EnumMember]
        AccessGrantedCodeWithFacility = 0x11,
        [EnumMember]
        AccessGrantedCode,
        [EnumMember]
        AccessGrantedPINCode,
        #endregion
        #region Recording Access
        [EnumMember]
        AccessRecorded = 0x19,
        #endregion
        #region Code rejected access events
        [EnumMember]
        AccessDeniedCodeWithFacility = 0x21,
        [EnumMember]
        AccessDeniedCode,
        [EnumMember]
        AccessDeniedPINCode,
        #endregion
        #region Inputs/Ouputs events
        [EnumMember]
        OutputOpen = 0x31,
        [EnumMember]
        OutputClosed,
        [EnumMember]
        InputOpen,
        [EnumMember]
        InputClose,
        [EnumMember]
        SirenStarted,
        [EnumMember]
        SirenStopped,
        [EnumMember]
        InputArmrd,
        [EnumMember]
        InputDisarmed,
        #endregion
        #region TCP reader events
        [EnumMember]
        ReaderModeCahnged = 0x3A,
        /// <summary>
        /// 0x3B is skipped, and DoorInterlock in the next region follows at 0x3D.
        /// </summary>
        [EnumMember]
        ReaderBell = 0x3C,
        #endregion
        #region Security events
        [EnumMember]
        DoorInterlock = 0x3D,
        #endregion
        #region TimeZone events
        [EnumMember]
        ReaderModeChangedTimezone = 0x43,
        [EnumMember]
        ReaderModeReturnedDefaultTimezone = 0x44,

        [EnumMember]
        TimedAntipassbackForgiveAllUsersTimezone = 0x47,  
        [EnumMember]
        DoorAntipassbackForgiveAllUsersTimezone,
        [EnumMember]
        GlobaldAntipassbackForgiveAllUsersTimezone,
        #endregion
        #region PC events
        [EnumMember]
        OutputUnlockedPCManual = 0x51,
        [EnumMember]
        OutputRelockedPCManual,
        [EnumMember]
        ReaderModeChangedPCManual,
        [EnumMember]
        ReaderModeReturnedDefaultPCManual,
        [EnumMember]
        InputDisarmedPCManual,
        [EnumMember]
        InputReturnedDefaultPCManual,
        #endregion
        #region Siren Events
        [EnumMember]
        WarnningConditionStarted = 0x61,
        /// <summary>
        /// 0x62 is skipped, so AlarmStarted does not follow WarnningConditionStarted by one.
        /// </summary>
        [EnumMember]
        AlarmStarted = 0x63,
        #endregion
        #region DVR Recording
        [EnumMember]
        RecordingCameraA = 0x65,
        [EnumMember]
        RecordingCameraB,
        #endregion
        #region Intermediate Authority ID Code Setting Accepted Events
        [EnumMember]
        IntermediateIdCodeWithFacilityOrSite = 0x71,
        [EnumMember]
        IntermediateIdCobe,
        [EnumMember]
        IntermediatePINOnly,
        #endregion
        #region system Events
        [EnumMember]
        SystemResetOccurred = 0x81,
        [EnumMember]
        SystemLoadsFactorySettings,
        [EnumMember]
        SystemFirmwareDownloadSucceeded,
        [EnumMember]
        ManualSystemResetFactorySettingsLoaded,
        [EnumMember]
        NetworkModemAnsweredPCModem,
        [EnumMember]
        NetworkModemDisconnected,
        [EnumMember]
        CommunicationFailed,
        [EnumMember]
        CommunicationRestored,
        [EnumMember]
        EventMemoryFull,
        [EnumMember]
        EventMemoryLowLewel,
        /// <summary>
        /// EventMemoryLowLewel ends at 0x8A; the explicit 0x8C leaves 0x8B unused.
        /// </summary>
        [EnumMember]
        ACpowerFail = 0x8C,
        [EnumMember]
        ACpowerRestored,
        [EnumMember]
        LowBattery,
        [EnumMember]
        BatteryOK,
        #endregion
        #region configuration mode code accepted events
        [EnumMember]
        CodeAcceptedWithFacility = 0x91,
        [EnumMember]
        CodeAccepteCode,
        [EnumMember]
        CodeAcceptePINCode,
        #endregion
        #region SD Card events
        /// <summary>
        /// This region begins at 0xA0 rather than at 0x?1 like the others.
        /// </summary>
        [EnumMember]
        SDCardAlert = 0xA0,
        [EnumMember]
        DiskOnKeyDisconnected,
        [EnumMember]
        DiskOnKeyConnected,
        [EnumMember]
        DiskOnKeyLowLevel,
        [EnumMember]
        DiskOnKeyNormalLevel,
        [EnumMember]
        DiskOnKeyError,
        #endregion
        #region Anti-passback events
        [EnumMember]
        AreaIsFull = 0xB0,
        [EnumMember]
        AreaIsNotFull,
        #endregion
        #region Configuration mode access events
        [EnumMember]
        ConfigurationModeCardWithFacility = 0xC1,
        [EnumMember]
        ConfigurationModeCard,
        [EnumMember]
        ConfigurationModePIN,
        #endregion
        #region Case Tamper events
        [EnumMember]
        CaseTamper = 0xC5,
        #endregion
        #region Warnnings
        [EnumMember]
        PanelsDBIsEmpty = 0xC6,
        #endregion
        #region Battery monitor events
        /// <summary>
        /// 0xCc is the same as 0xCC; LowVoltage is 0xCE and VoltageOK is 0xCF.
        /// </summary>
        [EnumMember]
        BatteryCannotCharging = 0xCc,
        [EnumMember]
        BatteryCharging,
        [EnumMember]
        LowVoltage,
        [EnumMember]
        VoltageOK,
        #endregion
        #region Access groups read by EventPanelInfo (granted/denied name the panel's own codes)
        AccessGranted_Card = AccessGrantedCodeWithFacility,
        AccessGranted_Card_Pin = AccessGrantedCode,
        AccessGranted_Pin = AccessGrantedPINCode,
        AccessDenied_Unrecognized = AccessDeniedCodeWithFacility,
        AccessDenied_Anti_Passback = AccessDeniedCode,
        AccessDenied_InterlockMode = AccessDeniedPINCode,
        [EnumMember]
        AccessGranted_Manual = 0x14,
        [EnumMember]
        AccessGranted_Manual_By_Input = 0x15,
        [EnumMember]
        AccessGranted_Manual_By_Reader = 0x16,
        #endregion
        #region Access groups read by the client's access popups
        /// <summary>
        /// Granted: the three accepted-code events; logged: the three intermediate-authority
        /// events; a regular request: a recorded access; denied: the first two rejected-code
        /// events.
        /// </summary>
        AccessGranted = AccessGrantedCodeWithFacility,
        LiveCheckGranted = AccessGrantedCode,
        EscortingGranted = AccessGrantedPINCode,
        AccessLogged = IntermediateIdCodeWithFacilityOrSite,
        LiveCheckLogged = IntermediateIdCobe,
        EscortingLogged = IntermediatePINOnly,
        RegularAccessRequest = AccessRecorded,
        AccessDenied = AccessDeniedCodeWithFacility,
        LiveCheckDenied = AccessDeniedCode,
        #endregion

    }

    /// <summary>
    /// A list of the event category's SD_Card_Alert detailed event,
    /// The source of the definitions is the Panel's "RoutineGeneralDefines.h"
    /// file.
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eEventDetailedSDCardAlert
    {
        /// <summary>
        /// Not byte-sized like the other detail enums, so its underlying type is int.
        /// </summary>
        [EnumMember]
        SD_Card_Removed = 0x01,
        [EnumMember]
        SD_Card_Failed
    }

    /// <summary>
    /// A list of the event category's AccessDenied..-PIN detailed events,
    /// The source of the definitions is the Panel's "RoutineGeneralDefines.h"
    /// file.
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eEventDetailsAccessDenied : byte
    {
        #region Access denied events
        [EnumMember]
        UnknownCodePrimaryFormat = 0x01,
        /// <summary>
        /// WrongFacilityCode is 0x02 implicitly, and the next member repeats the count explicitly
        /// at 0x03.
        /// </summary>
        [EnumMember]
        WrongFacilityCode,
        [EnumMember]
        UnknownCodeSecondaryFormat = 0x03,
        [EnumMember]
        WrongTimezone = 0x11,
        [EnumMember]
        InvalidDateForCode,
        [EnumMember]
        UserCounterZero,
        /// <summary>
        /// Shares 0x19 with eEventCategory.AccessRecorded.
        /// </summary>
        [EnumMember]
        AccessRecorded = 0x19,
        [EnumMember]
        ReaderModeCardAndPINWrongPIN = 0x21,
        [EnumMember]
        ReaderModeCardandPINNoPIN = 0x22,
        [EnumMember]
        ReaderModeCardandPINNotAllowed = 0x23,
        [EnumMember]
        ReaderDesctopModePrimaryFormat = 0x26,
        [EnumMember]
        ReaderDesctopModeSecondaryFormat,
        [EnumMember]
        ReaderDisabled,
        [EnumMember]
        CodeTypeInvalid = 0x2A,
        [EnumMember]
        TimedAntipassbackHard = 0x31,
        [EnumMember]
        DoorAntipassbackHard,
        [EnumMember]
        GlobalAntipassbackHard,
        /// <summary>
        /// This DoorInterlock is 0x34 here, not the 0x3D of eEventCategory.DoorInterlock; the two
        /// enums number independently.
        /// </summary>
        [EnumMember]
        DoorInterlock,
        [EnumMember]
        WrorngCardNoValidIDSentUnknownUserID,
        [EnumMember]
        FingerprintReadingFailedAtReaderKnownUserID,
        [EnumMember]
        FingerprintReadingFailedAtReaderUnknownUserID,
        [EnumMember]
        FingerprintVerificationFailedAtReaderKnownUserID,
        [EnumMember]
        FingerprintVerificationFailedAtReaderUnknownUserID,
        [EnumMember]
        DuressCodeFromFingerprintReaderKnownUserID,
        [EnumMember]
        GroupsNotEqualInCardCardMode,
        /// <summary>
        /// ConfigurationMode is 0x3E from counting on from 0x31.
        /// </summary>
        [EnumMember]
        ConfigurationMode,
        [EnumMember]
        InterlockCondition = 0x41,
        [EnumMember]
        FullAreaParking = 0x80,
        [EnumMember]
        NoAccessRights = 0xFD,
        /// <summary>
        /// UnknownInPanel and CardInactive are 0xFE and 0xFF, the top of the byte range, so nothing
        /// can be added after CardInactive.
        /// </summary>
        [EnumMember]
        UnknownInPanel,
        [EnumMember]
        CardInactive,
        #endregion
        /// <summary>
        /// The antipassback denials under the client's names.
        /// </summary>
        ApbDenied = TimedAntipassbackHard,
        HardwareAntipassback = DoorAntipassbackHard,
        SoftwareAntipassback = GlobalAntipassbackHard,
    }

	/// <summary>
    /// A list of the event category's AccessGranted..-PIN detailed events.
    /// The source of the definitions is the Panel"s "RoutineGeneralDefines.h" file.
	/// </summary>
	[DataContract]
	[Serializable]
	public enum eEventDetailsAccessGranted : byte
	{
        #region Access granted events
        [EnumMember]
        CodeValid = 0x01,
        [EnumMember]
        TimedAntipassbackSoft,   
        [EnumMember]
        DoorAntipassbackSoft,
        [EnumMember]
        GlobalAntipassbackSoft,  
        [EnumMember]
        OnlyFacilityCode,      
        [EnumMember]
        FirstPersonInNewDay = 0x07,
        [EnumMember]
        FirstPersonInCard,
        [EnumMember]
        SecondPersonInCard,
        [EnumMember]
        ThirdPersonInCard,
        /// <summary>
        /// 0xF1 stands apart from the panel's low range; ThirdPersonInCard ends the implicit run at
        /// 0x0A.
        /// </summary>
        [EnumMember]
        ServerOverridePanelDecision = 0xF1
        #endregion
	}

}
