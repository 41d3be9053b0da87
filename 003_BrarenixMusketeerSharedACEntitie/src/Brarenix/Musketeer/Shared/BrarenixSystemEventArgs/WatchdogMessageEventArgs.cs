using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// What the server monitor learned of the server: its status and the database action under
    /// way. Unknown means the server did not answer.
    /// </summary>
    [Serializable]
    public class WatchdogMessageEventArgs : EventArgs
    {
        public WatchdogMessageEventArgs(eServerStatus status, eDataBaseAction dataBaseAction)
        {
            Status = status;
            DataBaseAction = dataBaseAction;
        }

        public eServerStatus Status { get; private set; }
        public eDataBaseAction DataBaseAction { get; private set; }
    }
}
