/*
 * Numbers the operator screens from None 0 through Visitors 6, so an unset field means None.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eOperatorScreen
    {
        [EnumMember] None = 0,
        [EnumMember] Events = 1,
        [EnumMember] Networks = 2,
        [EnumMember] Configuration = 3,
        [EnumMember] Operators = 4,
        [EnumMember] Reports = 5,
        [EnumMember] Visitors = 6
    }
}
