using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// An HLX panel that did not answer a command in time.
    /// </summary>
    [Serializable]
    public class HlxTimeoutEventArgs : EventArgs
    {
        public eHlxCommands Command { get; set; }
        public int PanelId { get; set; }
    }
}
