using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// An entity's manual status (BaseEntityInfo.wStatusManual): Automatic while no operator holds it.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eManualAuthorized : byte
    {
        [EnumMember] Automatic = 0,
    }
}
