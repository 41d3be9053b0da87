using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// An HLX panel message: the command it answers and the entity (panel or settings) it carries.
    /// </summary>
    [Serializable]
    public class HLXDeviceEventArgs : EventArgs
    {
        public eHlxCommands Command { get; set; }
        public BaseEntityInfo Entity { get; set; }
    }
}
