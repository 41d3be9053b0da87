using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// The kind of a guard-tour tag; stored as an int in IdDTTagType.
    /// </summary>
    [DataContract, Serializable]
    public enum DTTagType
    {
        [EnumMember] Card = 1,
    }
}
