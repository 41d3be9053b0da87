/*
 * Bit values 0x01, 0x02 and 0x04, with ALL = 0x07 as their OR; a two-bit mix such as 0x03 has no
 * name.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eTechnologyType
    {
        [EnumMember]
        None = 0x00,

        [EnumMember]
        RFID = 0x01,

        [EnumMember]
        BLE = 0x02,

        [EnumMember]
        UHF = 0x04,

        [EnumMember]
        ALL = 0x07
    }
}
