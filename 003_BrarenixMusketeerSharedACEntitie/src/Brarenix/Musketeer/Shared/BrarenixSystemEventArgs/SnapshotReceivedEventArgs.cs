using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// An event with the snapshot a camera took for it.
    /// </summary>
    [Serializable]
    public class SnapshotReceivedEventArgs : EventArgs
    {
        public EventPanelInfo Event { get; set; }
    }
}
