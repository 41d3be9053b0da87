/*
 * Jamming detection setting: Disabled is 0 and the default, and EN and UL are 1 and 2.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eJammingDetection
    {
        [EnumMember]
        Disabled = 0x00,
        [EnumMember]
        EN = 0x01,
        [EnumMember]
        UL = 0x02
    }
}
