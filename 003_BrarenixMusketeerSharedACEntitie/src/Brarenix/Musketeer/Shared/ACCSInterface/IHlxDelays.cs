using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxDelaysDB.
    /// </summary>
    public interface IHlxDelays
    {
        HlxDelaysInfo GetHlxDelaysInfo(int id);
        void UpdateHlxDelaysInfo(HlxDelaysInfo info);
    }
}
