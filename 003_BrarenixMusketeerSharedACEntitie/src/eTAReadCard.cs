/*
 * Card reading choices AllMovements 0, TwiceADay 1 and OnceADay 2; AllMovements is the default.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eTAReadCard
    {
        [EnumMember]
        AllMovements,

        [EnumMember]
        TwiceADay,

        [EnumMember]
        OnceADay
    }
}
