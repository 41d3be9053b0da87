/*
 * Two status codes. An unset value is 0 and so reads as Available.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eHikVisionStatus
    {
        [EnumMember]
        Available = 0,
        [EnumMember]
        NoHaspKey = 1,
    }
}
