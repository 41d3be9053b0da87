/*
 * Status values Stopped 0, Running 1, Error 2, DBNotExist 3 and DBNotValid 4; Stopped is the
 * default.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eTKStatus
    {
        [EnumMember]
        Stopped,
        [EnumMember]
        Running,
        [EnumMember]
        Error,
        [EnumMember]
        DBNotExist,
        [EnumMember]
        DBNotValid
    }
}
