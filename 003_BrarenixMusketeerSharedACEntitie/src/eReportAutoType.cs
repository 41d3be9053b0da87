/*
 * Automatic report period None 0, Day 1, Week 2 or Month 3; None is the default.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eReportAutoType
    {
        [EnumMember]
        None,

        [EnumMember]
        Day,

        [EnumMember]
        Week,

        [EnumMember]
        Month
    }
}
