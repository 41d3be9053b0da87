/*
 * Clock display format HH_MM 0x00 or AM_PM 0x01; an unset field means HH_MM.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eTimeFormat
    {
        [EnumMember]
        HH_MM = 0x00,

        [EnumMember]
        AM_PM = 0x01
    }
}
