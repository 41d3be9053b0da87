/*
 * Kinds of user field Text 0, Check 1, List 2 and Number 3; Text is the default.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eUserFields
    {
        [EnumMember]
        Text,

        [EnumMember]
        Check,

        [EnumMember]
        List,

        [EnumMember]
        Number
    }
}
