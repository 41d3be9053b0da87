/*
 * Point kinds: General is 0 and the default, REX is 1 and Door is 2.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eInOutType
    {
        [EnumMember]
        General = 0,
        [EnumMember]
        REX = 1,
        [EnumMember]
        Door = 2
    }
}
