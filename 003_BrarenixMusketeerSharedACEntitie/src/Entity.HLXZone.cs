/*
 * Holds the HLX zone bypass and response-time sets, plus eClassEntityHlxZone, which names fourteen
 * zone settings numbered implicitly from BypassOption (0) to ZonesEchoResendingInterval (13).
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Values 0 to 2 match eHLXZoneBypass member for member.
    /// </summary>
    [DataContract]
    public enum eEnumHLXZoneBypassOption
    {
        [EnumMember]
        ZoneBypassOn = 0,
        [EnumMember]
        ZoneBypassOff = 1,
        [EnumMember]
        ZoneBypassMono = 2,
    }

    /// <summary>
    /// Every value equals the eHLXZoneResponse member with the same name minus the ZoneRspTime_
    /// prefix; for example, ZoneRspTime_UnSupervised_NC_3k and UnSupervised_NC_3k are both 194.
    /// </summary>
    [DataContract]
    public enum eEnumHLXZoneResponseTime
    {
        [EnumMember]
        ZoneRspTime_Supervised_4k7_Normal = 0,
        [EnumMember]
        ZoneRspTime_Supervised_4k7_Intrusion = 2,
        [EnumMember]
        ZoneRspTime_Supervised_1k_Normal = 4,
        [EnumMember]
        ZoneRspTime_Supervised_1k_Intrusion = 6,
        [EnumMember]
        ZoneRspTime_Supervised_2k2_Normal = 8,
        [EnumMember]
        ZoneRspTime_Supervised_2k2_Intrusion = 10,

        [EnumMember]
        ZoneRspTime_UnSupervised_NO_3RESISTORS = 128,
        [EnumMember]
        ZoneRspTime_UnSupervised_NO_3k = 130,
        [EnumMember]
        ZoneRspTime_UnSupervised_NO_Normal = 132,
        [EnumMember]
        ZoneRspTime_UnSupervised_NO_Intrusion = 134,

        [EnumMember]
        ZoneRspTime_UnSupervised_NC_3RESISTORS = 192,
        [EnumMember]
        ZoneRspTime_UnSupervised_NC_3k = 194,
        [EnumMember]
        ZoneRspTime_UnSupervised_NC_Normal = 196,
        [EnumMember]
        ZoneRspTime_UnSupervised_NC_Intrusion = 198,
    }

    /// <summary>
    /// The implicit numbering gives ZoneResponse 6, ZonesMasksArming 10 and ZoneType 11, and these
    /// shift if a name is inserted above them.
    /// </summary>
    [DataContract]
    public enum eClassEntityHlxZone
    {
        [EnumMember]
        BypassOption,
        [EnumMember]
        FirstLevelSirenDelayTimeInSec,
        [EnumMember]
        PredefinedZone,
        [EnumMember]
        ResponseTime,
        [EnumMember]
        SecondLevelSirenDelayTime,
        [EnumMember]
        SelectableZone,
        [EnumMember]
        ZoneResponse,
        [EnumMember]
        ZonesForArmExitNormalMode,
        [EnumMember]
        ZonesForArmExitSafeMode,
        [EnumMember]
        ZonesForEntry,
        [EnumMember]
        ZonesMasksArming,
        [EnumMember]
        ZoneType,
        [EnumMember]
        ZonesEchoResponse,
        [EnumMember]
        ZonesEchoResendingInterval,
    }

}
