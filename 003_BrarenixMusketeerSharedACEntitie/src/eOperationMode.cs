/*
 * Lists the reader operation modes as explicit codes 0x00 to 0x07; Inactive is 0 and therefore
 * what an unset field holds, and CardAndCard is the highest, 0x07.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eOperationMode
    {
        [EnumMember]
        Inactive = 0x00,

        [EnumMember]
        CardOnly = 0x01,

        [EnumMember]
        PinOnly = 0x02,

        [EnumMember]
        CardOrPin = 0x03,

        [EnumMember]
        Desktop = 0x04,

        [EnumMember]
        DualAuthentication = 0x05,

        [EnumMember]
        NoAccess = 0x06,

        [EnumMember]
        CardAndCard = 0x07
    }
}
