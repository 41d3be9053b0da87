/*
 * Shift day types WorkingDay 0 and NonWorkingDay 1; an unset field means WorkingDay.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eTAShiftType
    {
        [EnumMember]
        WorkingDay = 0,

        [EnumMember]
        NonWorkingDay = 1
    }
}
