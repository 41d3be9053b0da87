/*
 * Link source codes for readers 1 to 10 are 0x40 plus the reader number, stored in a byte. For
 * example, Reader10 is 0x4A, and 74 minus 64 gives 10.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLinkSorceReader : byte
    {
        [EnumMember]
        Reader1 = 0x41,
        [EnumMember]
        Reader2 = 0x42,
        [EnumMember]
        Reader3 = 0x43,
        [EnumMember]
        Reader4 = 0x44,
        [EnumMember]
        Reader5 = 0x45,
        [EnumMember]
        Reader6 = 0x46,
        [EnumMember]
        Reader7 = 0x47,
        [EnumMember]
        Reader8 = 0x48,
        [EnumMember]
        Reader9 = 0x49,
        [EnumMember]
        Reader10 = 0x4A,
    }
}
