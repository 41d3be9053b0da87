using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// A system message the server stored (operator actions, panel events in the message log).
    /// </summary>
    [Serializable]
    public class SystemEventArgs : EventArgs
    {
        public SystemEventArgs(MessageInfo message)
        {
            Message = message;
        }

        public MessageInfo Message { get; private set; }
    }
}
