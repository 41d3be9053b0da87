using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxGeneralSecurityDB.
    /// </summary>
    public interface IHlxGeneralSecurity
    {
        HlxGeneralSecurityInfo GetHlxGeneralSecurityInfo(int id);
        void UpdateHlxGeneralSecurityInfo(HlxGeneralSecurityInfo info);
    }
}
