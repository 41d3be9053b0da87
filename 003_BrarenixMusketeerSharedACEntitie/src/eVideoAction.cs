/*
 * Video actions Snapshot 0 through LiveviewPopup 4, numbered by declaration order; Snapshot is
 * what an unset field holds.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eVideoAction
    {
        [EnumMember]
        Snapshot,

        [EnumMember]
        RecordingStart,

        [EnumMember]
        RecordingStop,

        [EnumMember]
        RecordingTimer,

        [EnumMember]
        LiveviewPopup
    }
}
