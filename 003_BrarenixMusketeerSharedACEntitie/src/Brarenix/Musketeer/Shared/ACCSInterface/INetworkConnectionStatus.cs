using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// The state of the connections to the panel networks, held by the server.
    /// </summary>
    public interface INetworkConnectionStatus
    {
        NetworkConnectionStatusInfo[] GetNetworkConnectionStatus();
    }
}
