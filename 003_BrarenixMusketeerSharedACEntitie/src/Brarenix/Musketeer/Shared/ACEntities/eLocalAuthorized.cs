using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// An entity's local status (BaseEntityInfo.wStatus).
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eLocalAuthorized : byte
    {
        [EnumMember] Unlocked = 0,
    }
}
