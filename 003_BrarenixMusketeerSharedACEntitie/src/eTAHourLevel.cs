/*
 * Hour levels None 0 through ExtraTime 3, given explicitly so that reordering the members keeps
 * their values.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eTAHourLevel
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        RegularHours = 1,

        [EnumMember]
        OverTime = 2,

        [EnumMember]
        ExtraTime = 3
    }
}
