using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// A step of a database action on the server (backup, restore, import), and whether it ended.
    /// </summary>
    [Serializable]
    public class DBEventArgs : EventArgs
    {
        public eDataBaseAction DataBaseAction { get; set; }
        public bool Finished { get; set; }
    }
}
