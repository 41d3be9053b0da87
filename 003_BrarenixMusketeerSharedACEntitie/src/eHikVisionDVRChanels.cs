/*
 * Channel-count choices in which each non-zero value equals the count in its name, for example
 * Sixteen is 0x10 = 16 and SixtyFour is 0x40 = 64. None at 0 is the default.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eHikVisionDVRChanels
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        One = 0x01,
        [EnumMember]
        Four = 0x04,
        [EnumMember]
        Eight = 0x08,
        [EnumMember]
        Sixteen = 0x10,
        [EnumMember]
        ThirtyTwo = 0x20,
        [EnumMember]
        SixtyFour = 0x40,
    }

}
