using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxSecurityDB.
    /// </summary>
    public interface IHlxSecurity
    {
        AbstractHlxSecurityInfo GetHlxSecurityInfo(AbstractHlxSecurityInfo info, int id);
        void UpdateHlxSecurityInfoGen(AbstractHlxSecurityInfo info);
    }
}
