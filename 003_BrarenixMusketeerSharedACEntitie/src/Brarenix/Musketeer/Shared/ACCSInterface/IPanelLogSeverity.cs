using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// The severity of the panel log, held by the server.
    /// </summary>
    public interface IPanelLogSeverity
    {
    }
}
