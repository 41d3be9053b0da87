/*
 * Trouble beep setting Disabled 0, Day 1 or DayNight 2; an unset field means Disabled.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eTroubleBeeps
    {
        [EnumMember]
        Disabled,

        [EnumMember]
        Day,

        [EnumMember]
        DayNight
    }
}
