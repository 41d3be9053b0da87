using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// A camera reporting motion starting or stopping, with the event, the popup options of each PC and a snapshot.
    /// </summary>
    [Serializable]
    public class MotionStatusReceivedEventArgs : EventArgs
    {
        public BaseCameraInfo Camera { get; set; }
        public EventPanelInfo EventInfo { get; set; }
        public bool Motion { get; set; }
        public CameraOptionsInfo[] Options { get; set; }
        public CameraSnapshotsInfo Snapshot { get; set; }
    }
}
