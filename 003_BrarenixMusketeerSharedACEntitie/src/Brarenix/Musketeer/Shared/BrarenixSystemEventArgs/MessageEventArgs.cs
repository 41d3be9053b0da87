using System;

namespace Brarenix.Musketeer.Shared.BrarenixSystemEventArgs
{
    /// <summary>
    /// A line of text for the user, such as the server monitor's status line.
    /// </summary>
    [Serializable]
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
