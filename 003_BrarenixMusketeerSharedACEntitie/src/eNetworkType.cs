/*
 * Picks how a network is reached: Serial 0, TCPIP 1, Modem 2; the differently cased aliases share
 * those values.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eNetworkType
    {
        [EnumMember]
        Serial,

        [EnumMember]
        TCPIP,

        [EnumMember]
        Modem,
        Tcpip = TCPIP,
        MODEM = Modem,
    }
}
