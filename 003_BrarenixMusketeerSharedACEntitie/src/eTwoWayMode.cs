/*
 * Duplex mode HalfDuplex 0 or FullDuplex 1; HalfDuplex is the default.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eTwoWayMode
    {
        [EnumMember]
        HalfDuplex,

        [EnumMember]
        FullDuplex
    }
}
