using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// What happened to the entities an entity-change notice carries.
    /// </summary>
    [DataContract, Serializable]
    public enum EntityAction
    {
        [EnumMember]
        Insert,
        [EnumMember]
        Update,
        [EnumMember]
        Delete,
        INSERT = Insert,
        UPDATE = Update,
        DELETE = Delete,
    }
}
