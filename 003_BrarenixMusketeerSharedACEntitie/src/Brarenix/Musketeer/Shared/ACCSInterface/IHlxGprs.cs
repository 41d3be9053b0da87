using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxGprsDB.
    /// </summary>
    public interface IHlxGprs
    {
        HlxGprsInfo GetHlxGprsInfo(int id);
        void UpdateHlxGprsInfo(HlxGprsInfo info);
    }
}
