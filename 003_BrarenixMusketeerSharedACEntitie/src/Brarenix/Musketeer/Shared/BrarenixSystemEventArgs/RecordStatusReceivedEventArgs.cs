using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// A camera starting or stopping a recording, with the event and the popup options of each PC.
    /// </summary>
    [Serializable]
    public class RecordStatusReceivedEventArgs : EventArgs
    {
        public BaseCameraInfo Camera { get; set; }
        public EventPanelInfo EventInfo { get; set; }
        public bool Record { get; set; }
        public CameraOptionsInfo[] Options { get; set; }
    }
}
