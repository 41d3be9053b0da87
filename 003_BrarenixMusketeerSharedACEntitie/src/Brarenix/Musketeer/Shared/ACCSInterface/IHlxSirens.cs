using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxSirensDB.
    /// </summary>
    public interface IHlxSirens
    {
        HlxSirensInfo GetHlxSirensInfo(int id);
        void UpdateHlxSirensInfo(HlxSirensInfo info);
    }
}
