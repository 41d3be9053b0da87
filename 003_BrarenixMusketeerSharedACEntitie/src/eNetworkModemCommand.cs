/*
 * Names the commands for a network modem, from None (0) through Disconnect (4); the short and
 * upper-case aliases reuse those values, so PC equals InitPCModem (1).
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eNetworkModemCommand
    {
        [EnumMember]
        None,

        [EnumMember]
        InitPCModem,
        [EnumMember]
        InitPanelModem,

        [EnumMember]
        Connct,
        [EnumMember]
        Disconnect,
        PC = InitPCModem,
        Panel = InitPanelModem,
        MODEM_CONNECT = Connct,
        MODEM_DISCONNECT = Disconnect,
    }
}
