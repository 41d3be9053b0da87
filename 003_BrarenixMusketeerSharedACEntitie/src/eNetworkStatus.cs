using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eNetworkStatus
    {
        /// <summary>
        /// Disabled is zero, so an unset field reads as Disabled and not OK.
        /// </summary>
        [EnumMember]
        Disabled,

        /// <summary>
        /// Implicit values follow declaration order, so a new member should go at the end.
        /// </summary>
        [EnumMember]
        OK,                 // All panels are connected

        [EnumMember]
        PanelsFailed,       // No repsonse from the panels

        [EnumMember]
        TotalFail,          //can't initialize a TCP connection

        [EnumMember]
        Disconnected,       // Modem is disconnected

        [EnumMember]
        ModemConnecting,    // Modem is connecting

        [EnumMember]
        ModemDisconnecting, // Modem is disconnecting

        [EnumMember]
        ModemInitializing,  // Modem is initializing

        [EnumMember]
        NetworkProblem,     // Can't connect to modem / PC's network card

        // Names the client's status switches use: connected/enabled, switched off, no connection.
        NetConnected = OK, Enabled = OK, NetNone = Disabled, None = TotalFail,

        // Names the modem status window uses: a modem that is connected, initialised but not
        // connected, could not connect, has an error, or still hangs in its disconnection.
        NETWORK_CONNECTED = OK, NETWORK_INITIALIZED = Disconnected, NETWORK_CONNECTION_FAILED = TotalFail,
        NETWORK_ERROR = NetworkProblem, NETWORK_DISCONNECTION_FAILED = ModemDisconnecting
    }
}
