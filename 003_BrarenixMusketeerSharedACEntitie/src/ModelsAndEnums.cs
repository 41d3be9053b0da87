/*
 * Collects shared enums and constants: entity kinds, week days, HLX model and language,
 * old-database import steps, report kinds, query operators, notification flags, MCU types, PDU
 * header offsets and network defaults. Most are DataContract enums whose members carry EnumMember.
 * OperatorsEnum and RelationsEnum are plain enums, and the static classes hold compile-time
 * constants. In the implicitly numbered enums, EntityType above all, inserting a member renumbers
 * every later one.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// This entity defines a specific EntityType that relates to a specific Entities that defined by the developer 
    /// </summary>
    [DataContract, Serializable]
    public enum EntityType
    {
        /// <summary>
        /// The values are implicit: Panel is 1, Camera 6, StatusMap 8, Run 42, Timezone 60, Network
        /// 82 and SubNetwork 89, so new kinds belong at the end.
        /// </summary>
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Panel,
        [EnumMember]
        Input,
        [EnumMember]
        Output,
        [EnumMember]
        Reader,
        [EnumMember]
        Door,
        [EnumMember]
        Camera,
        [EnumMember]
        VallafenServer,
        [EnumMember]
        StatusMap,
        [EnumMember]
        InputGroup,
        [EnumMember]
        OutputGroup,
        [EnumMember]
        AccessArea,
        [EnumMember]
        AccessGroup,
        [EnumMember]
        HlxPanel,
        [EnumMember]
        HlxAutomationSettings,
        [EnumMember]
        HlxMessage,
        [EnumMember]
        HlxZone,
        [EnumMember]
        HlxEnrollment,
        [EnumMember]
        HlxDelays,
        [EnumMember]
        HlxAutoArming,
        [EnumMember]
        HlxSirens,
        [EnumMember]
        HlxGeneralSecurity,
        [EnumMember]
        HlxExtendedOption,
        [EnumMember]
        HlxCommunication,
        [EnumMember]
        HlxGprs,
        [EnumMember]
        HlxPrivateReporting,
        [EnumMember]
        HlxCentralStation,
        [EnumMember]
        HlxMiscellaneous,
        [EnumMember]
        HlxSecurity,
        [EnumMember]
        HlxAcLink,
        [EnumMember]
        HLXACLinkVideoPopup, 
        [EnumMember]
        HLXDoorRemoteActivationInfo,
        [EnumMember]
        HLXReaderRemoteActivationInfo,
        [EnumMember]
        UserGroupCarParking,    
        [EnumMember]
        ExtraAction,
        [EnumMember]
        AccessAreaCounter,    
        [EnumMember]
        UserGroupCarParkingCounter,    
        [EnumMember]
        ReaderFormat,    
        [EnumMember]
        ReaderFormatRule, 
        [EnumMember]
        HikVisionCamera, 
        [EnumMember]
        HikVisionServer,
        [EnumMember]
        Interlink,
        [EnumMember]
        Run,
        [EnumMember]
        LinksPanel,
        [EnumMember]
        Site,
        [EnumMember]
        Department,
        [EnumMember]
        ReaderAccess,
        [EnumMember]
        CardClubDesign, 
        [EnumMember]
        EventNum,
        [EnumMember]
        LprCamera,
        [EnumMember]
        LprServer,
        [EnumMember]
        Card,
        [EnumMember]
        User,
        [EnumMember]
        DahuaCamera,
        [EnumMember]
        DahuaServer,
        [EnumMember]
        VehicleAccessGroup,
        [EnumMember]
        VehicleAccessGrpCameraTZ,
        [EnumMember]
        InputLpr,
        [EnumMember]
        CardDesignField,
        [EnumMember]
        PlateData,
        [EnumMember]
        Timezone,
        [EnumMember]
        Holiday,    
        [EnumMember]
        UserCardAndCardGroup,
        [EnumMember]
        Backup,
        [EnumMember]
        ReaderGroup,
        [EnumMember]
        ReaderPanel,
        [EnumMember]
        DTInteralSchedule,    
        [EnumMember]
        DTInterval,    
        [EnumMember]
        DTOperator,    
        [EnumMember]
        DTPatrolData,    
        [EnumMember]
        DTPatrollingPlan,    
        [EnumMember]
        DTRoute,
        [EnumMember]
        DTTag,
        [EnumMember]
        DTTrack,
        [EnumMember]
        DTTrackTag,    
        [EnumMember]
        DTGlobals,    
        [EnumMember]
        DTHoliday,
        [EnumMember]
        DTWallet,
        [EnumMember]
        DTReader,
        [EnumMember]
        DTNetworks,    
        [EnumMember]
        InterlockGroup,
        [EnumMember]
        InterlockGroupDoor,
        [EnumMember]
        Network,
        /// <summary>
        /// Kinds the client's refresh switch tells apart from Panel, Reader, AccessArea and
        /// Network.
        /// </summary>
        [EnumMember]
        BasePanel,
        [EnumMember]
        ControlCenter,
        [EnumMember]
        GroupLink,
        [EnumMember]
        Keypad,
        [EnumMember]
        Lock,
        [EnumMember]
        NetworkHierarchyMap,
        [EnumMember]
        SubNetwork,
        /// <summary>
        /// The same kinds under the names the client uses.
        /// </summary>
        Map = StatusMap,
        /// <summary>
        /// RunInfo (42) and the next two names reuse Run, the server kind (7) and Camera (6)
        /// without EnumMember, so ToString on those numbers may give either name.
        /// </summary>
        RunInfo = Run,
        ServerVallafen = VallafenServer,
        CameraVallaFen = Camera,
    }
    /// <summary>
    /// Sun (0) to Sat (6) match the numbers of System.DayOfWeek, so a cast from DayOfWeek lands on
    /// the same day. Hol (7) has no DayOfWeek counterpart.
    /// </summary>
    [DataContract, Serializable]
    public enum Week
    {
        [EnumMember]
        Sun,
        [EnumMember]
        Mon,
        [EnumMember]
        Tue,
        [EnumMember]
        Wed,
        [EnumMember]
        Thu,
        [EnumMember]
        Fri,
        [EnumMember]
        Sat,
        [EnumMember]
        Hol
    }
    [DataContract, Serializable]
    public enum HLXType
    {
        [EnumMember]
        HLX40 = 0,
        [EnumMember]
        HLX20 = 1
    }
    /// <summary>
    /// English is 0, the same number as eHLXLanguage.ENG.
    /// </summary>
    [DataContract, Serializable]
    public enum HLXLanguage
    {
        [EnumMember]
        English = 0,
    }
    /// <summary>
    /// The steps are numbered explicitly from 0 to 21 without gaps, None first and ImportOperators
    /// last.
    /// </summary>
    [DataContract, Serializable]
    public enum ImportOldDbStep
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        RestoreOldDB = 1,
        [EnumMember]
        ClearCurrentDB = 2,
        [EnumMember]
        ImportNetworks = 3,
        [EnumMember]
        ImportPanels = 4,
        [EnumMember]
        ImportDepartments = 5,
        [EnumMember]
        ImportEmployees = 6,
        [EnumMember]
        ImportAccessEvents = 7,
        [EnumMember]
        ImportTimeZones = 8,
        [EnumMember]
        ImportHolidys = 9,
        [EnumMember]
        ImportAccessGroups = 10,
        [EnumMember]
        ImportAccessAreass = 11,
        [EnumMember]
        ImportGlobalAntips = 12,
        [EnumMember]
        ImportTimeZonePeriods = 13,
        [EnumMember]
        ImportAccessAreassReaders = 14,
        [EnumMember]
        ImportInputGroups = 15,
        [EnumMember]
        ImportOutputGroups = 16,
        [EnumMember]
        ImportInputGroupsInputs = 17,
        [EnumMember]
        ImportOutputGroupsOutputs = 18,
        [EnumMember]
        ImportVallafenServers = 19,
        [EnumMember]
        ImportCameras = 20,
        [EnumMember]
        ImportOperators = 21,
    }
    [DataContract, Serializable]
    public enum ReportType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        PanelReport = 1,
        [EnumMember]
        SystemReports = 2,
        [EnumMember]
        InteractiveReports = 3,
    }

    /// <summary>
    /// The values start at 1, so the default 0 is not a named report type.
    /// </summary>
    [DataContract, Serializable]
    public enum NodeReportType
    {
        [EnumMember]
        ArchiveReports = 1,
        [EnumMember]
        ImmediateReports = 2,
    }

    [DataContract, Serializable]
    public enum CriteriaMode
    {
        None,
        Date,
        Text,
        ComboBox
    }

    [DataContract, Serializable]
    public enum ShowOnMapStatus
    {
        [EnumMember]
        Disable = 0,
        [EnumMember]
        Visible = 1,
        [EnumMember]
        Checked = 2,
        /// <summary>
        /// None: not shown; Off: shown and not set; On and eStatusFull: shown and set.
        /// </summary>
        None = Disable,
        Off = Visible,
        On = Checked,
        eStatusFull = Checked,
    }

    /// <summary>
    /// The values start at 1 with no 0 member, so an unset field has no name.
    /// </summary>
    [DataContract, Serializable]
    public enum UserSettingsType
    {
        [EnumMember]
        Other = 1,
        [EnumMember]
        Path = 2,
        [EnumMember]
        Email = 3
    }

    /// <summary>
    /// known keys in UserSettings Table that are found inside 'string XML'
    /// </summary>
    public static class UserSettingsKnownKeys
    {
        /// <summary>
        /// Keys are grouped by area in nested static classes. EmailSettings is the key under which
        /// EmailSettings objects are stored.
        /// </summary>
        public static class Email
        {
            /// <summary>
            /// As a const, the string is copied into every assembly that reads it at compile time,
            /// so changing it needs those assemblies rebuilt.
            /// </summary>
            public const string EmailSettings = "SmtpSettings";
        }
    }

    /// <summary>
    /// Comparison operators with None at 0 and Equal to NotIn at 1 to 9. Unlike most enums here, it
    /// has no DataContract attribute.
    /// </summary>
    public enum OperatorsEnum
    {
        None,

        Equal,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        NotEqual,
        Like,
        In,
        NotIn
    }

    /// <summary>
    /// None is 0, And is 1 and Or is 2; like OperatorsEnum it is a plain enum.
    /// </summary>
    public enum RelationsEnum
    {
        None,

        And,
        Or
    }

    [DataContract, Serializable]
    public enum StyleType
    {
        [EnumMember]        
        None = 0,
        [EnumMember]
        DetailReport = 1,
        [EnumMember]
        SummaryReport = 2,
    }

    /// <summary>
    /// Each member is its own bit, from 0x01 to 0x20, so values combine with |:
    /// AccessGrantedAnyUser | Alarms is 0x11 (17). PanelIssues is another name for the 0x20 bit.
    /// There is no zero member, so an empty combination has no name.
    /// </summary>
    [DataContract, Serializable]
    [Flags]
    public enum EventsNotificationType
    {
        [EnumMember]
        AccessGrantedAnyUser = 0x00000001,
        [EnumMember]
        AccessGrantedSelectedUser = 0x00000002,
        [EnumMember]
        AccessDeniedAnyUser = 0x00000004,
        [EnumMember]
        AccessDeniedSelectedUser = 0x00000008,
        [EnumMember]
        Alarms = 0x00000010,
        [EnumMember]
        PanelConnectionIssues = 0x00000020,
        PanelIssues = PanelConnectionIssues,
    }

    /// <summary>
    /// ST_VC is 0 and ST_VG is 1, with Unknown at 255, so an unset field reads as ST_VC rather than
    /// Unknown.
    /// </summary>
    [DataContract]
    public enum MCU_Type_AC825
    {
        [EnumMember]
        ST_VC = 0,
        [EnumMember]
        ST_VG = 1,
        [EnumMember]
        Unknown = 255
    }



    /// <summary>
    /// Byte positions of the header fields in a PDU. The offsets rise by 1, so each field before
    /// Command is one byte, and the payload begins at byte 11. Bytes 0 to 3 come before DestSys and
    /// are not named here.
    /// </summary>
    [DataContract, Serializable]
    public enum PDUOffsets
    {
        [EnumMember]
        DestSys = 4,
        [EnumMember]
        DestId = 5,
        [EnumMember]
        SourceSys = 6,
        [EnumMember]
        SourceId = 7,
        [EnumMember]
        Version = 8,
        [EnumMember]
        Size = 9,
        [EnumMember]
        Command = 10,
        [EnumMember]
        PDUPayload = 11
    }
    /// <summary>
    /// Same fields as PDUOffsets, but Size moves to byte 4 and pushes DestSys, DestId, SourceSys,
    /// SourceId and Version one byte later, to 5 to 9. Command (10) and the payload (11) keep their
    /// positions, and MaxMessagePotentialSize (466) shares the enum while lying far past the
    /// header.
    /// </summary>
    [DataContract, Serializable]
    public enum PDU825Offsets
    {
        [EnumMember]
        Size = 4,
        [EnumMember]
        DestSys = 5,
        [EnumMember]
        DestId = 6,
        [EnumMember]
        SourceSys = 7,
        [EnumMember]
        SourceId = 8,
        [EnumMember]
        Version = 9,
        [EnumMember]
        Command = 10,
        [EnumMember]
        PDUPayload = 11,
        [EnumMember]
        MaxMessagePotentialSize = 466
    }
    /// <summary>
    /// Compile-time constants; as const fields their values are copied into every assembly that
    /// uses them.
    /// </summary>
    public static class NonDBNetworkInfo_Consts
    {
        /// <summary>
        /// 600 is larger than PDU825Offsets.MaxMessagePotentialSize (466) by 134.
        /// </summary>
        public const int BUFFER_SIZE = 600;

        public const string SETT_STRING = "SETT";

        public const byte STOP_BIT = 1;
        public const byte DELIMITER_CHAR = 0;

        /// <summary>
        /// These three are shorts while DELIMITER_CHAR is a byte. DELIMITER_IDLE_TIME has the same
        /// 600 as BUFFER_SIZE but is a separate constant.
        /// </summary>
        public const short DELIMITER_SIZE = 0;
        public const short DELIMITER_TIME = 1;
        public const short DELIMITER_IDLE_TIME = 600;

        public const byte UDP_OPTION = 0;   // connection option: UDP

        public const byte CONNECT = 255;   // this message comes from Manager
    }
}
