using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// The server's view of a connected client: whether its operator is logged in, its logout, its
    /// keep-alive, and its subscription to the server's events.
    /// </summary>
    public interface IServerStatusOperations
    {
        bool isLogin(string consumerName);
        void DisConnectOperator(string consumerName);
        void ShowThatAlive();
        void Subscribe(string consumerName, SubsciberListEnum type, IACCSCallback callback);
        void Unsubscribe(string consumerName);
    }
}
