using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxExtendedOptionDB.
    /// </summary>
    public interface IHlxExtendedOption
    {
        HlxExtendedOptionInfo GetHlxExtendedOptionInfo(int id);
        void UpdateHlxExtendedOptionInfo(HlxExtendedOptionInfo info);
    }
}
