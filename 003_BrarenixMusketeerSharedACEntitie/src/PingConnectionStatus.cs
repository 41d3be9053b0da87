/*
 * Ping result states, with Unkonwn (0) as the default, OK 1, Warning 2 and Error 3, plus
 * PING_ERROR as another name for Error.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract]
    public enum PingConnectionStatus
    {
        [EnumMember]
        Unkonwn = 0,
        [EnumMember]
        OK = 1,
        [EnumMember]
        Warning = 2,
        [EnumMember]
        Error = 3,
        PING_ERROR = Error,
    }
}
