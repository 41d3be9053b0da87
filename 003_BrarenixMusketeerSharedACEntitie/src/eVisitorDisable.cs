/*
 * The values are explicit, so UnassignedCard is 1 and UnauthorizedUser is 2 despite the order they
 * are listed in.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eVisitorDisable
    {
        [EnumMember]
        InactiveCard = 0,

        [EnumMember]
        UnauthorizedUser = 2,

        [EnumMember]
        UnassignedCard = 1
    }
}
