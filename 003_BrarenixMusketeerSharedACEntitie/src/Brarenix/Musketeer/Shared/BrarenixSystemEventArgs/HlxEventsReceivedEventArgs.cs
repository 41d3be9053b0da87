using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// Events uploaded from an HLX panel.
    /// </summary>
    [Serializable]
    public class HlxEventsReceivedEventArgs : EventArgs
    {
        public HlxEventInfo[] Events { get; set; }
    }
}
