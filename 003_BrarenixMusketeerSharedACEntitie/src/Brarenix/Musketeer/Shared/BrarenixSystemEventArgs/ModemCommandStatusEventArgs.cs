using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// A step of a modem command on a network.
    /// </summary>
    [Serializable]
    public class ModemCommandStatusEventArgs : EventArgs
    {
        public int NetworkID { get; set; }
        public eModemStatus Status { get; set; }
    }
}
