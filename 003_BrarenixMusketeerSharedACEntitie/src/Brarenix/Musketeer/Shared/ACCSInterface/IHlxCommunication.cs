using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxCommunicationDB.
    /// </summary>
    public interface IHlxCommunication
    {
        AbstractHlxCommunicationInfo GetHlxCommunicationInfo(int id);
        void UpdateHlxCommunicationInfo(AbstractHlxCommunicationInfo info);
    }
}
