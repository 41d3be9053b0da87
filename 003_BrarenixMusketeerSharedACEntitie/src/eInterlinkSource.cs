/*
 * Interlink source codes 0 to 3. AcPanel is 0 and so the default, and each code matches the same
 * name in eInterlinkDestination.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eInterlinkSource
    {
        [EnumMember]
        AcPanel = 0x00,
        [EnumMember]
        Vallafen = 0x01,
        [EnumMember]
        HLX = 0x02,
        [EnumMember]
        HikVision = 0x03
    }
}
