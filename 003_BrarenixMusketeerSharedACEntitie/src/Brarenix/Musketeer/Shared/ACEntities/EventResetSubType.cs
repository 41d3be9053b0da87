using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// The cause of a panel reset, sent as the subtype of the system-reset event.
    /// </summary>
    [DataContract, Serializable]
    public enum EventResetSubType
    {
        [EnumMember] PowerOn = 1,
        [EnumMember] IWDG,
        [EnumMember] PIN,
        [EnumMember] LPWR,
        [EnumMember] WWDG,
        [EnumMember] Soft,
    }
}
