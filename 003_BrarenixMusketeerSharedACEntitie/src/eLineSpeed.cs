/*
 * Each member's value is the speed number itself, so casting a member to int gives 9600 or 115200
 * directly.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLineSpeed
    {
        [EnumMember]
        ModemSpeed9600 = 9600,
        [EnumMember]
        ModemSpeed19200 = 19200,
        [EnumMember]
        ModemSpeed57600 = 57600,
        [EnumMember]
        ModemSpeed115200 = 115200
    }
}
