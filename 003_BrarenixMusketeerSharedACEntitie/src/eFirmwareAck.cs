/*
 * Byte-sized firmware acknowledgement codes 0x00 to 0x06, one name each. ProgrammedOK is 0, so a
 * zeroed or unset value cannot be told apart from that result.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eFirmwareAck : byte
    {
        [EnumMember]
        ProgrammedOK = 0x00,
        [EnumMember]
        ProgrammingCompleted = 0x01,
        [EnumMember]
        ProgrammingFailed = 0x02,
        [EnumMember]
        WrongChecksum = 0x03,
        [EnumMember]
        AddressNotValid = 0x04,
        [EnumMember]
        DataBlockExceeded = 0x05,
        [EnumMember]
        SettingFlagFailed = 0x06,
    }
}
