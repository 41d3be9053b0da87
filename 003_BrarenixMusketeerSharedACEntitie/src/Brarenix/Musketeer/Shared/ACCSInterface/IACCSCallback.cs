using System;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// What a subscribed client hands the server: the server raises its events on it by name,
    /// and the client's message handler raises its own event of that name.
    /// </summary>
    public interface IACCSCallback
    {
        void Raise(string eventName, EventArgs e);
    }
}
