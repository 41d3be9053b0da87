using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// The outcome of the baud rate search on an HLX panel.
    /// </summary>
    [Serializable]
    public class HlxSearchStatusEventArgs : EventArgs
    {
        public int PanelId { get; set; }
        public eBaudrateSearchStatus Status { get; set; }
        public int Baudrate { get; set; }
    }
}
