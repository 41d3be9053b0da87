/*
 * Choices None 0, SelectedUser 1 and AllUsers 2, stored as int; an unset field means None.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eUserKnownColor : int
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        SelectedUser = 1,

        [EnumMember]
        AllUsers = 2
    }
}
