/*
 * Optional extra steps. ImportUserData is only a second name for ImportVisitors, value 1.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eExtraAction
    {
        [EnumMember] None = 0,
        [EnumMember] ImportVisitors = 1,
        ImportUserData = ImportVisitors,
    }
}
