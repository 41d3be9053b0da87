using System;
using Brarenix.Bio.Data;

namespace Brarenix.Bio.Service
{
    /// <summary>
    /// Finds terminals on the network and writes network settings to one.
    /// </summary>
    public interface IBioDiscoveryService
    {
        TerminalInfo[] SearchTerminals(DiscoveryArgs args);
        Boolean ApplyUDPConfiguration(DiscoveryArgs parameters);
    }
}
