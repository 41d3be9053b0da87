using System;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Helpers of the client's windows.
    /// </summary>
    public static partial class MainHelper
    {
        /// <summary>
        /// The name of the computer the server runs on, as the server reports it; empty when it
        /// cannot be read.
        /// </summary>
        public static string ServerPCName()
        {
            try
            {
                return frmServerRequest.Backup_GetServerPCName() ?? String.Empty;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                return String.Empty;
            }
        }
    }
}
