using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// An HLX event that a camera link reacts to, with the link, the PCs that pop it up and the snapshot taken.
    /// </summary>
    [Serializable]
    public class HlxCameraLinkEventArgs : EventArgs
    {
        public HlxEventInfo Event { get; set; }
        public HLXACLinkInfo Link { get; set; }
        public HLXACLinkVideoPopupInfo[] Popups { get; set; }
        public CameraSnapshotsInfo Snapshot { get; set; }
    }
}
