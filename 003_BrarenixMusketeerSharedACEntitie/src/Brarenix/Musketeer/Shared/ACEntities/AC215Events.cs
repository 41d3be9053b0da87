using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Panel event numbers that a panel event filter is set for (stored as a byte).
    /// </summary>
    [DataContract, Serializable]
    public enum AC215Events
    {
        [EnumMember] evInput = 1,
        [EnumMember] evInputArmed = 2,
    }
}
