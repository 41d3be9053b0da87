using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// The security settings of an HLX panel, one entry per panel id, as the panel's type gives
    /// them (HlxSecurity20Info or HlxSecurity40Info). The entries hold no columns of their own
    /// (the panel's codes and options are kept by HlxGeneralSecurityDB), so a read gives the
    /// panel's entry and a save tells the clients that it changed.
    /// </summary>
    public sealed partial class HlxSecurityDB
    {
        public SecurityType GetHlxSecurityInfo<SecurityType>(int id) where SecurityType : AbstractHlxSecurityInfo, new()
        {
            return new SecurityType { ID = id };
        }

        /// <summary>The entry of the panel id, of the same type as info.</summary>
        public AbstractHlxSecurityInfo GetHlxSecurityInfo(AbstractHlxSecurityInfo info, int id)
        {
            var entry = (AbstractHlxSecurityInfo)Activator.CreateInstance(info?.GetType() ?? typeof(AbstractHlxSecurityInfo));
            entry.ID = id;
            return entry;
        }

        public void UpdateHlxSecurityInfo<SecurityType>(SecurityType info, bool hidden) where SecurityType : AbstractHlxSecurityInfo
        {
            RaiseEntityChanged(new BaseEntityInfo[] { info }, EntityType.HlxSecurity, EntityAction.Update, hidden);
        }

        public void UpdateHlxSecurityInfoGen(AbstractHlxSecurityInfo info)
        {
            UpdateHlxSecurityInfo(info, false);
        }
    }
}
