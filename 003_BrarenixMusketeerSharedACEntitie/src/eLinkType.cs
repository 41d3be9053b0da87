/*
 * Link type codes: PSTN is 0 and the default, and GSM is 1.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLinkType
    {
        [EnumMember]
        PSTN = 0x00,
        [EnumMember]
        GSM = 0x01,
    }
}
