/*
 * Uses the same targets and codes as eInterlinkSource, plus None at -1. A source value can be cast
 * straight to a destination, but None has no source counterpart.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eInterlinkDestination
    {
        [EnumMember]
        None = -1,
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
