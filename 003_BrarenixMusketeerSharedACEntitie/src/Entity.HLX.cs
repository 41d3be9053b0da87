/*
 * Declares the HLX-side value sets: security system models, expansion boards, keypads, zones,
 * arming settings, PG responses and output triggers. Many values are spaced as powers of two or
 * fixed offsets rather than counted, so each number has to stay exactly as written. Several sets
 * have twins with the same values in the HLXPGResponse and HLXZone files.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract]
    public enum eGenericSecuritySystemsEnum
    {
        /// <summary>
        /// The models are numbered 0 to 5 and None is 255, outside that run, so an unset field of
        /// this type reads as the first model (0) rather than None.
        /// </summary>
        [EnumMember]
        PA85 = 0,

        [EnumMember]
        CP01 = 1,

        [EnumMember]
        CP01_GPRS = 2,
        
        [EnumMember]
        CP01_PSTN_BTW = 3,

        [EnumMember]
        UHS = 4,

		[EnumMember]
        HYA104 = 5,

        /// <summary>
        /// None carries EnumMember like the other members, so a DataContract serializer accepts it.
        /// </summary>
        [EnumMember]
        None = 255
    }

    /// <summary>
    /// The board values 1, 2, 4 and 8 are distinct powers of two, but the enum has no Flags
    /// attribute; None is 0.
    /// </summary>
    [DataContract]
    public enum eGenericSecuritySystems_BoardExisting
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        HLX_8EUR = 1,

        [EnumMember]
        HLX_20EUR = 2,

        [EnumMember]
        ADC_8EURn = 4,

        [EnumMember]
        ADC_12US_WL = 8,
    }

    [DataContract]
    public enum eHLXLinkKeypadType
    {
        //---!!! each element depend on eKeypadType!!!

        [EnumMember]
        None = 255,

        /// <summary>
        /// The keypads start at 0 while None is 255, so the default 0 is HKLX1, not None.
        /// </summary>
        [EnumMember]
        HKLX1 = 0,

        [EnumMember]
        HKLX2 = 1
    }

    /// <summary>
    /// Disable is 0 and the two output kinds are 4 and 8; the values 1 to 3 have no name.
    /// </summary>
    [DataContract]
    public enum eHLXOperationalAlarmsOutput
    {
        [EnumMember]
        Disable = 0,
        [EnumMember]
        PulsedOutput = 4,
        [EnumMember]
        ContinuesOutput = 8,
    }

    [DataContract]
    public enum eHLXSelectableZone
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        DisableAllZones = 1,

        [EnumMember]
        OutputIsZone1 = 2,
    }

    /// <summary>
    /// Each zone ZN is 1 shifted left by N (Z1 = 2, Z3 = 8, Z7 = 128), so bit 0 is never used and
    /// None (0) has no bits set.
    /// </summary>
    [DataContract]
    public enum eHLXPredefinedZone
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Z1 = 2,
        [EnumMember]
        Z2 = 4,
        [EnumMember]
        Z3 = 8,
        [EnumMember]
        Z4 = 16,
        [EnumMember]
        Z5 = 32,
        [EnumMember]
        Z6 = 64,
        [EnumMember]
        Z7 = 128
    }

    [DataContract]
    public enum eHLXZoneType
    {
        [EnumMember]
        DelayedZone = 0,
        [EnumMember]
        FirstInDelayedZone = 1,
        [EnumMember]
        Intruder = 2,
        [EnumMember]
        Panic24H = 3,
        [EnumMember]
        Assistance24H = 4,
        [EnumMember]
        PerimeterZone = 5,
        [EnumMember]
        FireZone = 6
    }

    /// <summary>
    /// The settings are 2, 4, 8 and 16, one bit each above bit 0, with NoSupervisory at 0; there is
    /// no Flags attribute.
    /// </summary>
    [DataContract]
    public enum eHLXArmModuleSettings
    {
        [EnumMember]
        NoSupervisory = 0,
        [EnumMember]
        SupervisedArm = 2,
        [EnumMember]
        SupervisedDisarm = 4,
        [EnumMember]
        SingleKeyArmDisarm = 8,
        [EnumMember]
        ForceArm = 16
    }

    /// <summary>
    /// Z1 is 8192 and Z2 to Z7 add 4, 8, 16, 32, 64 and 128 to it; AllEntryExitZones stays 0.
    /// </summary>
    [DataContract]
    public enum eHLXZonesForArmExitNormalMode
    {
        [EnumMember]
        AllEntryExitZones = 0,
        [EnumMember]
        Z1 = 8192,
        [EnumMember]
        Z2 = 8196,
        [EnumMember]
        Z3 = 8200,
        [EnumMember]
        Z4 = 8208,
        [EnumMember]
        Z5 = 8224,
        [EnumMember]
        Z6 = 8256,
        [EnumMember]
        Z7 = 8320
    }

    /// <summary>
    /// Z1 is 1024 and Z2 to Z7 add 1, 2, 4, 8, 16 and 32 to it, a different base and spacing from
    /// the normal-mode set.
    /// </summary>
    [DataContract]
    public enum eHLXZonesForArmExitSafeMode
    {
        [EnumMember]
        AllEntryExitZones = 0,
        [EnumMember]
        Z1 = 1024,
        [EnumMember]
        Z2 = 1025,
        [EnumMember]
        Z3 = 1026,
        [EnumMember]
        Z4 = 1028,
        [EnumMember]
        Z5 = 1032,
        [EnumMember]
        Z6 = 1040,
        [EnumMember]
        Z7 = 1056
    }

    /// <summary>
    /// The values run 64, 66, 67, 68, 72, 80, 96 and are not evenly spaced, so none can be worked
    /// out from its zone number.
    /// </summary>
    [DataContract]
    public enum eHLXZonesForEntry
    {
        [EnumMember]
        AllEntryExitZones = 0,
        [EnumMember]
        Z1 = 64,
        [EnumMember]
        Z2 = 66,
        [EnumMember]
        Z3 = 67,
        [EnumMember]
        Z4 = 68,
        [EnumMember]
        Z5 = 72,
        [EnumMember]
        Z6 = 80,
        [EnumMember]
        Z7 = 96
    }

    /// <summary>
    /// Every value after the first is 1048576 plus an offset, and the values are not ascending: _9
    /// (1049024) is below _8 (1049088), so ordering by value does not follow the suffix.
    /// </summary>
    [DataContract]
    public enum eHLXZonesMasksArming
    {
        [EnumMember]
        AllEntryExitZones = 0,
        [EnumMember]
        AllEntryExitZones_2 = 1048576,
        [EnumMember]
        AllEntryExitZones_3 = 1048704,
        [EnumMember]
        AllEntryExitZones_4 = 1048768,
        [EnumMember]
        AllEntryExitZones_5 = 1048832,
        [EnumMember]
        AllEntryExitZones_6 = 1048896,
        [EnumMember]
        AllEntryExitZones_7 = 1048960,
        [EnumMember]
        AllEntryExitZones_8 = 1049088,
        [EnumMember]
        AllEntryExitZones_9 = 1049024
    }

    /// <summary>
    /// PG outputs step by 2, so PGn is 2 × (n - 1) and PG4 is 6.
    /// </summary>
    [DataContract]
    public enum eHLXPGResponse
    {
        [EnumMember]
        PG1 = 0,
        [EnumMember]
        PG2 = 2,
        [EnumMember]
        PG3 = 4,
        [EnumMember]
        PG4 = 6
    }

    /// <summary>
    /// Same names and values 0 to 8 as eEnumHLXPGResponseAction. They are separate types, so a
    /// change to one is not seen by the other.
    /// </summary>
    [DataContract]
    public enum eHLXPGResponseAction
    {
        [EnumMember]
        TurnInactive = 0,
        [EnumMember]
        GoIDLE = 1,
        [EnumMember]
        Ignore = 2,
        [EnumMember]
        TurnActive = 3,
        [EnumMember]
        TurnOnDelayed = 4,
        [EnumMember]
        TurnOff = 5,
        [EnumMember]
        Disarm = 6,
        [EnumMember]
        Arm = 7,
        [EnumMember]
        Arm_Instant = 8
    }

    /// <summary>
    /// Same values 0 to 2 as eEnumHLXZoneBypassOption, whose members carry a ZoneBypass prefix.
    /// </summary>
    [DataContract]
    public enum eHLXZoneBypass
    {
        [EnumMember]
        BypassOn = 0,
        [EnumMember]
        BypassOff = 1,
        [EnumMember]
        BypassMono = 2
    }

    /// <summary>
    /// The supervised values are the even numbers 0 to 10. The unsupervised NO group starts at 128,
    /// and each NC member is its NO counterpart plus 64, for example 194 = 130 + 64.
    /// </summary>
    [DataContract]
    public enum eHLXZoneResponse
    {
        [EnumMember]
        Supervised_4k7_Normal = 0,
        [EnumMember]
        Supervised_4k7_Intrusion = 2,
        [EnumMember]
        Supervised_1k_Normal = 4,
        [EnumMember]
        Supervised_1k_Intrusion = 6,
        [EnumMember]
        Supervised_2k2_Normal = 8,
        [EnumMember]
        Supervised_2k2_Intrusion = 10,

        [EnumMember]
        UnSupervised_NO_3RESISTORS = 128,
        [EnumMember]
        UnSupervised_NO_3k = 130,
        [EnumMember]
        UnSupervised_NO_Normal = 132,
        [EnumMember]
        UnSupervised_NO_Intrusion = 134,

        [EnumMember]
        UnSupervised_NC_3RESISTORS = 192,
        [EnumMember]
        UnSupervised_NC_3k = 194,
        [EnumMember]
        UnSupervised_NC_Normal = 196,
        [EnumMember]
        UnSupervised_NC_Intrusion = 198
    }

    /// <summary>
    /// Zn is 2 × (n - 1), the same spacing as eHLXPGResponse, so Z7 is 12.
    /// </summary>
    [DataContract]
    public enum eHLXZonesEchoResponse
    {
        [EnumMember]
        Z1 = 0,
        [EnumMember]
        Z2 = 2,
        [EnumMember]
        Z3 = 4,
        [EnumMember]
        Z4 = 6,
        [EnumMember]
        Z5 = 8,
        [EnumMember]
        Z6 = 10,
        [EnumMember]
        Z7 = 12
    }

    /// <summary>
    /// The values are positions 0 to 7, not durations: FifteenSec is 1 and FiveMin is 7, so they
    /// have to be mapped to seconds rather than used as counts.
    /// </summary>
    [DataContract]
    public enum eHLXZonesEchoResendingInterval
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        FifteenSec = 1,
        [EnumMember]
        ThirtySec = 2,
        [EnumMember]
        FortyFiveSec = 3,
        [EnumMember]
        OneMin = 4,
        [EnumMember]
        TwoMin = 5,
        [EnumMember]
        ThreeMin = 6,
        [EnumMember]
        FiveMin = 7
    }

    /// <summary>
    /// OutputActive is 0, so an unset field reads as active; eHLXOutputActiveOn has the same two
    /// values.
    /// </summary>
    [DataContract]
    public enum eHLXOutputResponseActive
    {
        [EnumMember]
        OutputActive = 0,
        [EnumMember]
        OutputInactive = 1
    }

    /// <summary>
    /// The triggers are 0, 8, 48 and 56, where PG4 equals PG3 (48) plus PG2 (8);
    /// eOutputResponse_TriggerBy uses the same numbers.
    /// </summary>
    [DataContract]
    public enum eHLXOutputResponseTrigger
    {
        [EnumMember]
        PG1 = 0,
        [EnumMember]
        PG2 = 8,
        [EnumMember]
        PG3 = 48,
        [EnumMember]
        PG4 = 56
    }
}
