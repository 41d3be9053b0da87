/*
 * Voice timeout choices whose values are positions, S30 0 through S240 4, so (int)S120 is 2.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eVoiceTimeout
    {
        [EnumMember]
        S30,

        [EnumMember]
        S60,

        [EnumMember]
        S120,

        [EnumMember]
        S180,

        [EnumMember]
        S240
    }
}
