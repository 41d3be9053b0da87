/*
 * Values equal the bit count, so (int)Size8Bit is 8, with Defualt as 0.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract]
    public enum eSerialDataSize
    {
        [EnumMember]
        Defualt = 0,
        [EnumMember]
        Size7Bit = 7,
        [EnumMember]
        Size8Bit = 8
    }
}
