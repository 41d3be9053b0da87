/*
 * Lists modem progress states for initialization, connection and disconnection, each with a start,
 * an end and a failure member, numbered 0 through 8 in declaration order.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eModemStatus
    {
        [EnumMember]
        StartInitialize,
        [EnumMember]
        EndInitialize,

        [EnumMember]
        InitializationFailed,

        [EnumMember]
        StartConnect,
        [EnumMember]
        EndConnect,

        [EnumMember]
        ConnectionFailed,

        [EnumMember]
        StartDisconnect,
        [EnumMember]
        EndDisconnect,

        [EnumMember]
        DisconnectionFailed,
        /// <summary>
        /// The upper-case names are aliases with the same values and carry no EnumMember, so a
        /// data-contract serializer writes the marked name they equal; MODEM_END_CONNECTION, for
        /// example, goes out as EndConnect (value 4).
        /// </summary>
        MODEM_START_INIT = StartInitialize,
        MODEM_END_INIT = EndInitialize,
        MODEM_INIT_FAILED = InitializationFailed,
        MODEM_START_CONNECTION = StartConnect,
        MODEM_END_CONNECTION = EndConnect,
        MODEM_CONNECTION_FAILED = ConnectionFailed,
        MODEM_START_DISCONNECTION = StartDisconnect,
        MODEM_END_DISCONNECTION = EndDisconnect,
        MODEM_DISCONNECTION_FAILED = DisconnectionFailed,
    }
}
