using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// Whether the licence key is present.
    /// </summary>
    [Serializable]
    public class HaspStatusEventArgs : EventArgs
    {
        public bool HaspExists { get; set; }
    }
}
