using System;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Shared.SOLLERAShared
{
    /// <summary>
    /// The network-configuration screens' log; entries go to the program's RILCommonDebug log.
    /// </summary>
    public static class SOLLERACommonDebug
    {
        public static void ErrorLog(Exception ex)
        {
            RILCommonDebug.ErrorLog(ex);
        }
    }
}
