using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// How often a patrol repeats; stored as an int in IdDTPatrolRoutine.
    /// </summary>
    [DataContract, Serializable]
    public enum DTPatrolingRoutine
    {
        [EnumMember] Once = 1,
        [EnumMember] Daily,
        [EnumMember] Weekly,
        [EnumMember] EveryTwoWeeks,
        [EnumMember] Monthly,
        [EnumMember] Yearly,
    }
}
