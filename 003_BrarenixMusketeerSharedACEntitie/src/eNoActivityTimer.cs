/*
 * Selects an inactivity timer setting; the values are positions 0 to 6, not the number in the
 * name, so (int)M15 is 5.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eNoActivityTimer
    {
        [EnumMember]
        Disabled,

        [EnumMember]
        M1,

        [EnumMember]
        M2,

        [EnumMember]
        M5,

        [EnumMember]
        M10,

        [EnumMember]
        M15,

        [EnumMember]
        M30
    }
}
