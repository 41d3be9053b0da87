using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Where a guard-tour user or track is in use: in patrol reports, in patrolling plans, in
    /// both, or in neither.
    /// </summary>
    [DataContract, Serializable]
    public enum DTEntityStatus
    {
        [EnumMember]
        NONE,
        [EnumMember]
        InNoMode,
        [EnumMember]
        InReportMode,
        [EnumMember]
        InPlanMode,
        [EnumMember]
        InBothMode
    }
}
