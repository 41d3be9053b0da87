/*
 * Supervision time choices whose values are positions, M20 0 through H48 8, not the time in the
 * name, so (int)H4 is 3.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eSupervisionTime
    {
        [EnumMember]
        M20,

        [EnumMember]
        H1,

        [EnumMember]
        H2,

        [EnumMember]
        H4,

        [EnumMember]
        H6,

        [EnumMember]
        H8,

        [EnumMember]
        H16,

        [EnumMember]
        H24,

        [EnumMember]
        H48
    }
}
