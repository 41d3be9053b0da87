using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// An event with the snapshot a biometric terminal took for it.
    /// </summary>
    [Serializable]
    public class TerminalSnapshotEventArgs : EventArgs
    {
        public EventPanelInfo Event { get; set; }
    }
}
