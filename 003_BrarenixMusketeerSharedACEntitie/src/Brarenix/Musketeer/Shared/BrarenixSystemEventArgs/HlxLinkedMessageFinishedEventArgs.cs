using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// The last message of a linked HLX exchange (upload or download of several blocks) and whether all of it went through.
    /// </summary>
    [Serializable]
    public class HlxLinkedMessageFinishedEventArgs : HLXDeviceEventArgs
    {
        public bool Success { get; set; }
    }
}
