/*
 * Overall HLX system state. Values 0 to 5 cover ready, not ready, arming and armed. From 6 on the
 * values come in pairs: each even code is a Ready form and the odd code after it is the matching
 * NotReady form, up to 11.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eHlxSystemStatus
    {
        [EnumMember]
        Ready = 0,
        [EnumMember]
        NotReady = 1,
        [EnumMember]
        ArmingAway = 2,
        [EnumMember]
        ArmingHome = 3,
        [EnumMember]
        ArmedAway = 4,
        [EnumMember]
        ArmedHome = 5,
        [EnumMember]
        ReadyWithTrouble = 6,
        [EnumMember]
        NotReadyWithTrouble = 7,
        [EnumMember]
        ReadyWithAlarmMemory = 8,
        [EnumMember]
        NotReadyWithAlarmMemory = 9,
        [EnumMember]
        ReadyWithMessage = 10,
        [EnumMember]
        NotReadyWithMessage = 11
    }
}
