using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxMessageDB.
    /// </summary>
    public interface IHlxMessage
    {
        HlxMessageInfo GetHlxMessageInfo(int id);
        void UpdateHlxMessageInfo(HlxMessageInfo msg);
    }
}
