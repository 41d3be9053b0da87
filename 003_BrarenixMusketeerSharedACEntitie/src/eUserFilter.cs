/*
 * Filters All 0, UserOnly 1 and VisitOnly 2; the aliases share these values, so None is the same
 * as All.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eUserFilter
    {
        [EnumMember]
        All,

        [EnumMember]
        UserOnly,

        [EnumMember]
        VisitOnly,
        None = All,
        NoVisitor = UserOnly,
        OnlyVisitor = VisitOnly,
    }
}
