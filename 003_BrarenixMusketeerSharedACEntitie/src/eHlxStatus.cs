/*
 * Connection states of an HLX unit. Disabled is 0 and so the default; the values from 3 upward
 * name the ways a connection fails.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eHlxStatus
    {
        [EnumMember]
        Disabled = 0,
        [EnumMember]
        Connected = 1,
        [EnumMember]
        Disconnected = 2,
        [EnumMember]
        NetworkProblem = 3,
        [EnumMember]
        Timeout = 4,
        [EnumMember]
        InvalidFirmware = 5
    }
}
