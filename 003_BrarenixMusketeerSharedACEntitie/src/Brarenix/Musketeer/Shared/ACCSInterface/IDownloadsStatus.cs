using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// The state of downloads to the panels, held by the server.
    /// </summary>
    public interface IDownloadsStatus
    {
        DownloadsStatusInfo[] GetDownloadsStatus();
    }
}
