/*
 * Holds the shared value sets for reports, networks, alarms, doors, cameras, card designs and
 * panel boards, each an enum marked for DataContract serialization. Most members carry EnumMember,
 * and the extra names declared as plain aliases reuse an existing member's number, so they add
 * names without adding values. Explicit values should be left exactly as written. In enums with
 * implicit numbering, a member inserted before the last one shifts every later value.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Report kinds are numbered explicitly and without gaps from None (0) to FaceReport (21), so a
    /// new kind takes 22.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum PanelReportType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        AttendanceReport = 1,
        [EnumMember]
        PanelsReport = 2,
        [EnumMember]
        AccessReport = 3,
        [EnumMember]
        AreasReport = 4,
        [EnumMember]
        ReadersReport = 5,
        [EnumMember]
        FingerprintReport = 6,
        [EnumMember]
        VisitorsReport = 7,
        [EnumMember]
        SystemReport = 8,
        [EnumMember]
        OperatorsReport = 9,
        [EnumMember]
        AlarmAndAntipassbackHandlerReport = 10,
        [EnumMember]
        UserDetailsReport = 11,
        [EnumMember]
        VisitorDetailsReport = 12,
        [EnumMember]
        UserAccessRightsReport = 13,
        [EnumMember]
        NotRespondingUsersReport = 14,
        [EnumMember]
        ACPanelLinks = 15,
        [EnumMember]
        UsersByAccessGroup = 16,
        [EnumMember]
        UsersByDepartment = 17,
        [EnumMember]
        HLXPanelsReport = 18,
        [EnumMember]
        AttendanceDAT = 19,
        [EnumMember]
        AttendanceDATManual = 20,
        [EnumMember]
        FaceReport = 21
    }

    /// <summary>
    /// The network kinds are AC (0), AC825 (1) and DigiTool (2), with All at -1, below every real
    /// kind. All, AcNone and None share -1 and AC325 shares 0, so Enum.ToString on those numbers
    /// may return any of the names that share them.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eAcNetType
    {
        [EnumMember]
        All = -1,
        [EnumMember]
        AC = 0,
        [EnumMember]
        AC825 = 1,
        [EnumMember]
        DigiTool = 2,
        /// <summary>
        /// AcNone and None ask for every network; AC325 is a legacy AC network.
        /// </summary>
        AC325 = AC,
        AcNone = All,
        None = All,
    }

    /// <summary>
    /// None is 0, so an unset field of this type reads as None rather than as any access outcome.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eAccessList
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        AccessGranted = 1,
        [EnumMember]
        AccessDenied = 2,
        [EnumMember]
        AccessRecorded = 3,
    }

    /// <summary>
    /// The numbers are implicit, from None (0) to AlertingStopped (12): Connected is 4,
    /// Disconnected 5, Timeout 10 and RemoteDisconnected 11. Inserting a member renumbers
    /// everything after it.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum TransportResponse
    {
        [EnumMember]
        None,
        [EnumMember]
        CommandAccepted,
        [EnumMember]
        CommandRejected,
        [EnumMember]
        Alerting,
        [EnumMember]
        Connected,
        [EnumMember]
        Disconnected,
        [EnumMember]
        LineBusy,
        [EnumMember]
        NoDialtone,
        [EnumMember]
        CmdError,
        [EnumMember]
        Connecting,
        [EnumMember]
        Timeout,
        [EnumMember]
        RemoteDisconnected,
        [EnumMember]
        AlertingStopped
    }

    [Serializable]
    [DataContract]
    public enum eAlarmColor
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        SelectedAlarm = 1,
        [EnumMember]
        AllAlarms = 2
    }

    /// <summary>
    /// The values start at 20 rather than 0, so default(eAlarmAndAntipassbackEventList) is 0, a
    /// value that has no name here.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eAlarmAndAntipassbackEventList
    {
        [EnumMember]
        Alarm = 20,
        [EnumMember]
        Antipassback = 21
    }

    [Serializable]
    [DataContract]
    public enum eAlarmHandler
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Handle = 1,
        [EnumMember]
        ClearAlarm = 2,
        [EnumMember]
        ForgiveAntipassback = 3,
        /// <summary>
        /// AckItem is a second name for Handle (1) and has no EnumMember of its own. Comparing
        /// values cannot tell the two apart.
        /// </summary>
        AckItem = Handle,
    }

    /// <summary>
    /// The enum is backed by a byte, so an unchecked cast from an int keeps only the low byte;
    /// casting 257 gives 1, which is LAN.
    /// </summary>
    [DataContract]
    public enum eType : byte
    {
        Serial = 0,
        LAN = 1
    }
    /// <summary>
    /// Connecting (2) is numbered after Connected (1), so a test such as value &gt; Disconnected is
    /// true for both.
    /// </summary>
    [DataContract]
    public enum eConnect
    {
        [EnumMember]
        Disconnected = 0,
        [EnumMember]
        Connected = 1,
        [EnumMember]
        Connecting = 2
    }

    /// <summary>
    /// PrimaryOnly is 0 and therefore the default, while Disabled sits last at 4 rather than at 0.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eCSConnection
    {
        [EnumMember]
        PrimaryOnly = 0,
        [EnumMember]
        Alternate = 1,
        [EnumMember]
        SecondaryOnly = 2,
        [EnumMember]
        Both = 3,
        [EnumMember]
        Disabled = 4
    }

    [Serializable]
    [DataContract]
    public enum eBaudrateSearchStatus
    {
        [EnumMember]
        Started = 0,
        [EnumMember]
        Finished = 1,
        [EnumMember]
        Failed = 2,
        /// <summary>
        /// NOT_FIND is the same value as Failed (2) and SUCCESSFUL the same as Finished (1), so
        /// within this enum a finished search and a successful one are one state.
        /// </summary>
        NOT_FIND = Failed,
        SUCCESSFUL = Finished,
    }
    [Serializable]
    [DataContract]
    public enum eAuxTypeReaderFormat
    {
        /// <summary>
        /// ConstDes_ReaderFormat.AuxTypeReaderFormatValue holds this type, and None (0) is what
        /// that property reads until it is set.
        /// </summary>
        [EnumMember]
        None = 0,
        [EnumMember]
        Byte = 1,
        [EnumMember]
        Nibble = 2
    }
    [Serializable]
    [DataContract]
    public enum eAutoRelock
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        DoorClosed = 1,
        [EnumMember]
        DoorOpened = 2

    }
    [Serializable]
    [DataContract]
    public enum eBReaderOut
    {
        [EnumMember]
        In = 0,
        [EnumMember]
        Out = 1
    }
    [DataContract]
    public enum eDoorStatus : int
    {
        /// <summary>
        /// The numbers are implicit from DoorOpen (0): DoorClose is 1, DoorForced 3, DoorHeldOpen
        /// 4, DoorIgnore 8, RemoteUnlock 9 and RemoteLock 10. A new state has to go at the end to
        /// keep these numbers.
        /// </summary>
        [EnumMember]
        DoorOpen = 0,
        [EnumMember]
        DoorClose,
        [EnumMember]
        DoorLocked,
        [EnumMember]
        DoorForced,
        [EnumMember]
        DoorHeldOpen,
        [EnumMember]
        DoorAccessCodeOn,
        [EnumMember]
        DoorBypass,
        [EnumMember]
        DoorSuppress,
        [EnumMember]
        DoorIgnore,
        [EnumMember]
        RemoteUnlock,
        [EnumMember]
        RemoteLock,
    }
    [DataContract]
    public enum eDoorMode
    {
        /// <summary>
        /// Implicit numbering gives Unlocked 1, UnlockedCard 2, UnlockedCardAndPin 3 and Shunt 4.
        /// </summary>
        [EnumMember]
        Normal = 0,
        [EnumMember]
        Unlocked,
        [EnumMember]
        UnlockedCard,
        [EnumMember]
        UnlockedCardAndPin,
        [EnumMember]
        Shunt

    }
    /// <summary>
    /// No member has an explicit value, so Armed is 0 and HP_Away is 3, and reordering the list
    /// changes every number.
    /// </summary>
    [DataContract]
    public enum eTimeModes
    {
        [EnumMember]
        Armed,
        [EnumMember]
        Disarmed,
        [EnumMember]
        HP_Home,
        [EnumMember]
        HP_Away
    }

    /// <summary>
    /// DoIntervalTest is 0, so an unset field of this type reads as DoIntervalTest.
    /// </summary>
    [DataContract]
    public enum eWatchDog
    {
        [EnumMember]
        DoIntervalTest = 0,
        [EnumMember]
        NoIntervalTest = 1
    }
    [Serializable]
    [DataContract]
    public enum eArmMode
    {
        [EnumMember]
        Disabled = 0,
        [EnumMember]
        Home = 1,
        [EnumMember]
        Away = 2
    }
    /// <summary>
    /// Success is 0 and Fail is 1, the reverse of a bool-style reading where 0 means false.
    /// </summary>
    [DataContract]
    public enum eDoorDownload
    {
        [EnumMember]
        Success = 0,
        [EnumMember]
        Fail = 1
    }
    [DataContract]
    public enum eUpdateLedMethod
    {
        [EnumMember]
        NoChange = 0,
        [EnumMember]
        PossiblyChanged = 1,
        [EnumMember]
        AddedToDB = 2,
        [EnumMember]
        RemovedFromDB = 3
    }
    /// <summary>
    /// The finished state is 0 and BusyDownloading is 1, so an unset field reads as finished.
    /// </summary>
    [DataContract]
    public enum eIOListDownload
    {
        [EnumMember]
        DownloadFinishedSuccessfully = 0,
        [EnumMember]
        BusyDownloading = 1
    }

    [DataContract]
    public enum eSpoolerStatus : byte
    {
        DataArrived = 0,
        SpoolerNotSending = 1
    }
    [DataContract]
    public enum eDataEntity
    {
        Action = 0,
        IOList = 1
    }

    [Serializable]
    [DataContract]
    public enum eAutomationOption
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        DeleteAutomatically = 1,
        [EnumMember]
        DeleteByRequest = 2,
        [EnumMember]
        NotifyByEmail = 3,
        [EnumMember]
        WriteToLogOnly = 4,
        /// <summary>
        /// Delete, ShowReturnConfirmation, SendMail and SaveToMessageLog are second names for the
        /// values 1 to 4 and carry no EnumMember of their own.
        /// </summary>
        Delete = DeleteAutomatically,
        ShowReturnConfirmation = DeleteByRequest,
        SendMail = NotifyByEmail,
        SaveToMessageLog = WriteToLogOnly,
    }
    [Serializable]
    [DataContract]
    public enum eAlarmReporting
    {
        [EnumMember]
        Disabled = 0,
        [EnumMember]
        VoiceAlert = 1,
        [EnumMember]
        TextAlert = 2,
        [EnumMember]
        VoiceTextAlert = 3
    }

    /// <summary>
    /// Vallafen is 0 while the other makes sit at 228 to 230; the gap is part of the value set and
    /// must be kept as is.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eCameraType
    {
        /// <summary>
        /// An unset field of this type is 0, the first camera make, not NonSelectedCamera (255).
        /// </summary>
        [EnumMember]
        Vallafen = 0,
        [EnumMember]
        HikVision = 228,
        [EnumMember]
        Dahua = 229,
        [EnumMember]
        LuxLpr = 230,
        /// <summary>
        /// No camera chosen.
        /// </summary>
        [EnumMember]
        NonSelectedCamera = 255,
        /// <summary>
        /// The aliases below reuse 255, 0, 229 and 228; no alias points at 230.
        /// </summary>
        eNone = NonSelectedCamera,
        CameraVallaFen = Vallafen,
        DahuaCamera = Dahua,
        HikVisionCamera = HikVision,
        eDahua = Dahua,
        eHikVision = HikVision,
    }

    [Serializable]
    [DataContract]
    public enum eCameraCloseWindow
    {
        [EnumMember]
        Manualy = 0,
        [EnumMember]
        Timer = 1,
        /// <summary>
        /// Manually and Closable share 0 with Manualy, and Automatic and TimeClose share 1 with
        /// Timer.
        /// </summary>
        Manually = Manualy,
        Closable = Manualy,
        Automatic = Timer,
        TimeClose = Timer,
    }
    [Serializable]
    [DataContract]
    public enum eCameraPopupOption
    {
        [EnumMember]
        PopupLiveWideo = 0,
        [EnumMember]
        ShowSnapshotAndSave = 1,
        [EnumMember]
        Recording = 2,
        /// <summary>
        /// The popup kinds under the names of the reader, door and link screens: live video, a
        /// snapshot, or live video that is also recorded.
        /// </summary>
        LiveView = PopupLiveWideo,
        /// <summary>
        /// Four names sit on 0, four on 1 and five on 2, so Enum.GetName or ToString of these
        /// numbers may return any name that shares the value.
        /// </summary>
        One_Alarm_Camera = PopupLiveWideo,
        VallafenPictures = PopupLiveWideo,
        SnapshotAndSaveToArchive = ShowSnapshotAndSave,
        Static = ShowSnapshotAndSave,
        EntranceSnapshot = ShowSnapshotAndSave,
        LiveViewAndSaveToArchive = Recording,
        Multiple_Alarm_Cameras = Recording,
        VallafenVideo = Recording,
        StartRecord = Recording,
    }

    [Serializable]
    [DataContract]
    public enum eBypassOption
    {
        /// <summary>
        /// Each Force variant is its base value plus 1: Off 0 and OffForce 1, Manual 2 and
        /// ManualForce 3.
        /// </summary>
        [EnumMember]
        Off = 0,
        [EnumMember]
        OffForce = 1,
        [EnumMember]
        Manual = 2,
        [EnumMember]
        ManualForce = 3
    }

    /// <summary>
    /// Unknown takes the implicit value 1, after the first member at 0, so the default value is not
    /// Unknown.
    /// </summary>
    [DataContract]
    public enum eIDType
    {
        [EnumMember]
        iPhoneUniqueIdentifier = 0,
        [EnumMember]
        Unknown
    }

    [Serializable]
    [DataContract]
    public enum eBacklightTime
    {
        [EnumMember]
        Always = 0,
        [EnumMember]
        S15 = 1
    }

    [Serializable]
    [DataContract]
    public enum eCardDesignOrientation
    {
        [EnumMember]
        Landscape = 0,
        [EnumMember]
        Portrait = 1,
        /// <summary>
        /// Vertical designs are drawn with width and height swapped.
        /// </summary>
        Horizontal = Landscape,
        /// <summary>
        /// rcdoLandscape and eDesign_Orient_Landscape are also 0, and Vertical is 1 like Portrait.
        /// </summary>
        rcdoLandscape = Landscape,
        eDesign_Orient_Landscape = Landscape,
        Vertical = Portrait,
    }

    [Serializable]
    [DataContract]
    public enum eCardDesignSize
    {
        [EnumMember]
        IDCard = 0,
        [EnumMember]
        ISOCard = 1,
        [EnumMember]
        CustomSize = 2
    }

    [Serializable]
    [DataContract]
    public enum eCardDesignScale
    {
        [EnumMember]
        Inches = 0,
        [EnumMember]
        Centimeters = 1
    }

    [Serializable]
    [DataContract]
    public enum eCardDesignBackgroud
    {
        [EnumMember]
        BackgroudColor = 0,
        [EnumMember]
        BackgroudTransparent = 1,
        [EnumMember]
        BackgroudImage = 2,
        Color = BackgroudColor,
        /// <summary>
        /// None is the transparent value 1, not 0. An unset field of this type reads as
        /// BackgroudColor.
        /// </summary>
        None = BackgroudTransparent,
        Image = BackgroudImage,
    }

    [Serializable]
    [DataContract]
    public enum eCardDesignAlignment
    {
        [EnumMember]
        LeftAlignment = 0,
        [EnumMember]
        CenterAlignment = 1,
        [EnumMember]
        RightAlignment = 2,
        Left = LeftAlignment,
        Center = CenterAlignment,
        Right = RightAlignment,
    }
    /// <summary>
    /// No member has the value 1. None is 0 and the counts start at Two (2), so each non-zero value
    /// equals the number in its name.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eCardAndCardUsers
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Two = 2,
        [EnumMember]
        Three = 3
    }
    /// <summary>
    /// Door and Reader are aliases for 0 and 1. They line up with eACHLXLinlsSourceType, where Door
    /// is 0 and Reader is 1, so a cast between the two keeps the name.
    /// </summary>
    [DataContract]
    public enum eACHLXLinkType
    {
        [EnumMember]
        DoorRemoteActivation = 0,
        [EnumMember]
        ReaderRemoteActivation = 1,
        Door = DoorRemoteActivation,
        Reader = ReaderRemoteActivation,
    }
    [Serializable]
    [DataContract]
    public enum eACHLXLinlsSourceType
    {
        [EnumMember]
        Door = 0,
        [EnumMember]
        Reader = 1
    }
    /// <summary>
    /// The values are listed out of numeric order (32, 64, 128, 1, 16, 17, 18). S805 (17) equals
    /// R805 (16) | D805 (1), so a bit test for D805 is also true for S805.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eACIODOBoardExist
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        MDIO84 = 32,
        [EnumMember]
        MDD02 = 64,
        [EnumMember]
        MDD04 = 128,
        [EnumMember]
        D805 = 1,
        [EnumMember]
        R805 = 16,
        [EnumMember]
        S805 = 17,
        [EnumMember]
        P805 = 18
    }

    /// <summary>
    /// The enum is byte-backed and starts at 1, so 0 is not a named forgive type; the members count
    /// up 1, 2, 3.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eAntipassbackForgiveType : byte
    {
        [EnumMember]
        TimedAntipassback = 0x01,
        [EnumMember]
        DoorAntipassback = 0x02,
        [EnumMember]
        GlobalAntipassback = 0x03,
    }
}
