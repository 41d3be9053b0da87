/*
 * Names the HLX panel event codes. Each member holds its numeric code, so a received code can be
 * cast to the enum and back. Most alarm or trouble events have their restore at the next code, for
 * example Burglar 0x02 and BurglarRestore 0x03. The codes run from 0x00 to 0x5F, with no member at
 * 0x01, 0x1C, 0x1F or 0x20; casting one of those codes gives an unnamed value, and Enum.IsDefined
 * returns false for it.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;


    /// <summary>
    /// With [DataContract] on an enum, only members marked [EnumMember] belong to the contract.
    /// Every member here carries the attribute, so each listed code serializes by its name.
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eHlxEventType
    {
        /// <summary>
        /// NotUsed is 0, the enum's default value, so a field that was never set reads as NotUsed
        /// rather than as a real event.
        /// </summary>
        [EnumMember]
        NotUsed = 0x00, //00

        [EnumMember]
        Burglar = 0x02, //02
        [EnumMember]
        BurglarRestore = 0x03, //03
        [EnumMember]
        Fire = 0x04, //04
        [EnumMember]
        FireRestore = 0x05, //05
        [EnumMember]
        Supervised = 0x06, //06
        [EnumMember]
        SupervisedRestore = 0x07, //07
        [EnumMember]
        Tamper = 0x08, //08
        [EnumMember]
        TamperRestore = 0x09, //09
        [EnumMember]
        LowBattery = 0x0A, //0A
        [EnumMember]
        LowBatteryRestore = 0x0B, //0B
        [EnumMember]
        Hour24 = 0x0C, //0C
        [EnumMember]
        Hour24Restore = 0x0D, //0D
        [EnumMember]
        Bypass = 0x0E, //0E
        [EnumMember]
        BypassRestore = 0x0F, //0F
        [EnumMember]
        Silent = 0x10, //10
        [EnumMember]
        SilentRestore = 0x11, //11
        /// <summary>
        /// EmergencyFromRFPanic pairs with EmergencyRestore at the next code. Panic and SilentPanic
        /// have separate pairs at 0x2B to 0x2E.
        /// </summary>
        [EnumMember]
        EmergencyFromRFPanic = 0x12, //12
        [EnumMember]
        EmergencyRestore = 0x13, //13
        /// <summary>
        /// Duress has no restore; the next code, 0x15, is Disarm. A code plus one is a restore only
        /// where the names pair up.
        /// </summary>
        [EnumMember]
        Duress = 0x14, //14
        [EnumMember]
        Disarm = 0x15, //15
        [EnumMember]
        ArmAway = 0x16, //16
        [EnumMember]
        ArmHome = 0x17, //17
        [EnumMember]
        AlarmRestore = 0x18, //18
        [EnumMember]
        QuickArmAway = 0x19, //19
        [EnumMember]
        ForceArm = 0x1A, //1A
        /// <summary>
        /// NoActivity1 at 0x1B and NoActivity at 0x38 are separate codes, so a check for one does
        /// not match the other.
        /// </summary>
        [EnumMember]
        NoActivity1 = 0x1B, //1B
        /// <summary>
        /// ZoneOpen comes after the unnamed 0x1C, and RFJam comes after the unnamed 0x1F and 0x20.
        /// </summary>
        [EnumMember]
        ZoneOpen = 0x1D, //1D
        [EnumMember]
        ZoneClose = 0x1E, //1E
        [EnumMember]
        RFJam = 0x21, //21
        [EnumMember]
        RFJamRestore = 0x22, //22

        /// <summary>
        /// From here the restore pairs start on odd codes, for example PanelLowBattery 0x23 and
        /// PanelLowBatteryRestore 0x24, so a restore code is not always odd.
        /// </summary>
        [EnumMember]
        PanelLowBattery = 0x23, //23
        [EnumMember]
        PanelLowBatteryRestore = 0x24, //24
        [EnumMember]
        PanelACFailure = 0x25, // 25
        [EnumMember]
        PanelACRestore = 0x26, //26
        [EnumMember]
        PanelTamper = 0x27, //27
        [EnumMember]
        PanelTamperRestore = 0x28, //28
        [EnumMember]
        WireTamper = 0x29, //29
        [EnumMember]
        WireTamperRestore = 0x2A, //2A
        [EnumMember]
        Panic = 0x2B, //2B
        [EnumMember]
        PanicRestore = 0x2C, //2C
        [EnumMember]
        SilentPanic = 0x2D, //2D
        [EnumMember]
        SilentPanicRestore = 0x2E, //2E
        [EnumMember]
        DialerCommunicateFailure = 0x2F, //2F
        [EnumMember]
        AutomaticTest = 0x30, //30
        [EnumMember]
        ManualTest = 0x31, //31

        [EnumMember]
        PanelProgramming = 0x32, //32

        [EnumMember]
        RemoteProgramming = 0x33, //33
        [EnumMember]
        FireSupervise = 0x34, // 34
        [EnumMember]
        FireSuperviseRestore = 0x35, //35
        [EnumMember]
        AlarmCancelTime = 0x36, //36
        [EnumMember]
        TelephoneLineFail = 0x37, //37
        [EnumMember]
        NoActivity = 0x38, //38
        [EnumMember]
        DialerCommunicateRestore = 0x39, //39
        [EnumMember]
        TelephoneLineRestore = 0x3A, //3A
        [EnumMember]
        WiredZoneShorted = 0x3B, //3B
        [EnumMember]
        WiredZoneOK = 0x3C, //3c
        [EnumMember]
        UPDATETIME = 0x3D, // 3d
        [EnumMember]
        RealTimeClockUpdated = 0x3E, //3e
        [EnumMember]
        AuxiliaryOverCurrent = 0x3F, //3f
        [EnumMember]
        AuxiliaryOverCurrentRestore = 0x40, //40
        [EnumMember]
        BatteryMissing = 0x41, //41

        /// <summary>
        /// From 0x42 the members have no trailing hex comments, but the codes keep running without
        /// a gap up to 0x5F.
        /// </summary>
        [EnumMember]
        ExitProgram = 0x42,
        [EnumMember]
        PanelShutdown = 0x43,
        [EnumMember]
        QuickArmHome = 0x44,
        [EnumMember]
        IllegalDisarmingCode = 0x45,
        [EnumMember]
        UpgradeFirmware = 0x46,
        [EnumMember]
        WrongCode = 0x47,
        /// <summary>
        /// In the Add/Remove pairs from 0x48 to 0x53, the add is always the even code and the
        /// remove is the odd code that follows it.
        /// </summary>
        [EnumMember]
        AddUserCode = 0x48,
        [EnumMember]
        RemoveUserCode = 0x49,
        [EnumMember]
        AddZone = 0x4A,
        [EnumMember]
        RemoveZone = 0x4B,
        [EnumMember]
        AddKeypad = 0x4C,
        [EnumMember]
        RemoveKeypad = 0x4D,
        [EnumMember]
        AddSiren = 0x4E,
        [EnumMember]
        RemoveSiren = 0x4F,
        [EnumMember]
        AddRepeater = 0x50,
        [EnumMember]
        RemoveRepeater = 0x51,
        [EnumMember]
        AddRemoteControl = 0x52,
        [EnumMember]
        RemoveRemoteControl = 0x53,
        [EnumMember]
        UserCodePartitionChanged = 0x54,
        [EnumMember]
        MedicalAlert = 0x55,
        [EnumMember]
        InstantArmAway = 0x56,
        [EnumMember]
        InstantArmHome = 0x57,
        [EnumMember]
        RecentToClose = 0x58,
        [EnumMember]
        SwingerZoneShutdown = 0x59,
        [EnumMember]
        SwingerZoneShutdownRestore = 0x5A,
        [EnumMember]
        CrossZoneTrouble = 0x5B,
        [EnumMember]
        ExitError = 0x5C,
        [EnumMember]
        EnterTestMode = 0x5D,
        [EnumMember]
        ExitTestMode = 0x5E,
        [EnumMember]
        WalkZoneTested = 0x5F,
    }
}
