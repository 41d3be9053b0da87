using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HLXACLinkDB.
    /// </summary>
    public interface IHLXACLink
    {
        HLXACLinkInfo[] GetHLXACLinkInfoByHlxPanel(int panelid);
        HLXACLinkInfo InsertHLXACLinkInfo(HLXACLinkInfo info);
        HLXACLinkInfo UpdateHLXACLinkInfo(HLXACLinkInfo info);
        void DeleteHLXACLinkInfo(int id);
    }
}
