/*
 * Starts at Default = 1, so the others are 2, 3 and 4, and an unset field (0) has no name.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eRemoteFunction
    {
        [EnumMember]
        Default = 1,

        [EnumMember]
        TogglePGM1,

        [EnumMember]
        TogglePGM2,

        [EnumMember]
        RequestStatus
    }
}
