/*
 * Date-range modes ByDays 1, ByMonths 2 and BetweenDates 3; an unset field (0) has no name.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eTADates
    {
        [EnumMember]
        ByDays = 1,

        [EnumMember]
        ByMonths = 2,

        [EnumMember]
        BetweenDates = 3

    }
}
