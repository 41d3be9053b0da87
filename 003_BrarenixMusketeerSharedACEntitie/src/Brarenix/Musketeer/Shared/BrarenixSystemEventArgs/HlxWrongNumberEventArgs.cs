using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// An HLX panel answering with another block or panel number than asked.
    /// </summary>
    [Serializable]
    public class HlxWrongNumberEventArgs : EventArgs
    {
    }
}
