/*
 * REX is 0 here, while eInOutType.REX is 1, so a value cannot be cast between the two enums.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eInputType
    {
        [EnumMember]
        REX = 0x00,
        [EnumMember]
        Monitor = 0x01
    }
}
