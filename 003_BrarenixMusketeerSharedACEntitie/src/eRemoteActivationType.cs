/*
 * Names remote activation actions, NoAction 0 through TurnOffPGM2 9; each PGM has separate on and
 * off members, so TurnOnPGM1 is 6 and TurnOffPGM1 is 8.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eRemoteActivationType
    {
        [EnumMember]
        NoAction,

        [EnumMember]
        ArmingAway,

        [EnumMember]
        ArmingHome,

        [EnumMember]
        Disarm,

        [EnumMember]
        BypassZone,

        [EnumMember]
        UnbypassZone,

        [EnumMember]
        TurnOnPGM1,

        [EnumMember]
        TurnOnPGM2,

        [EnumMember]
        TurnOffPGM1,

        [EnumMember]
        TurnOffPGM2,
    }
}
