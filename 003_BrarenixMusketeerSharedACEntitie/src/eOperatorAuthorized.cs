using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Rights rise in order: None 0, then Read 1, then Modify 2.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eOperatorAuthorized
    {
        [EnumMember] None = 0,
        [EnumMember] Read = 1,
        [EnumMember] Modify = 2,
    }
}
