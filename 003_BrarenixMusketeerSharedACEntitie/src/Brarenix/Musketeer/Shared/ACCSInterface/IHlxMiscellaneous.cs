using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxMiscellaneousDB.
    /// </summary>
    public interface IHlxMiscellaneous
    {
        HlxMiscellaneousInfo GetHlxMiscellaneousInfo(int id);
        void UpdateHlxMiscellaneousInfo(HlxMiscellaneousInfo info);
    }
}
