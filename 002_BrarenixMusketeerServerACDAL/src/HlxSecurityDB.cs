/*
 * Adds two one-argument update entry points for any AbstractHlxSecurityInfo subtype to the partial
 * HlxSecurityDB class. Both forward to the two-argument UpdateHlxSecurityInfo with false as the
 * second argument, so the two calls behave the same.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    using Brarenix.Musketeer.Shared.ACCSInterface;

    ///<summary>
    /// class HlxSecurityDB 
    ///</summary> 
    public sealed partial class HlxSecurityDB : BaseDB<HlxSecurityDB>, IHlxSecurity
    {    
        #region Public methods

        public void UpdateHlxSecurityInfoAdpt  <SecurityType>(SecurityType info) where SecurityType : AbstractHlxSecurityInfo
        {
            this.UpdateHlxSecurityInfo<SecurityType>(info, false);
        }

        ///<summary>
        /// Method UpdateHlxSecurityInfo
        ///</summary> 
        public void UpdateHlxSecurityInfo<SecurityType>(SecurityType info) where SecurityType : AbstractHlxSecurityInfo
        {
            this.UpdateHlxSecurityInfo<SecurityType>(info, false);
        }

         #endregion
    }
}
