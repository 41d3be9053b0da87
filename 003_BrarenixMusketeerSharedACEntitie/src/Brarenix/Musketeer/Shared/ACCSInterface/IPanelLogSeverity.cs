using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// The severity of the panel log, held by the server.
    /// </summary>
    public interface IPanelLogSeverity
    {
        /// <summary>
        /// The log severity of the network's panel; NA when it cannot be read.
        /// </summary>
        eEmbeddedLogSeverity GetLogSeverity(int networkId);

        void SetLogSeverity(int networkId, eEmbeddedLogSeverity level);
    }
}
