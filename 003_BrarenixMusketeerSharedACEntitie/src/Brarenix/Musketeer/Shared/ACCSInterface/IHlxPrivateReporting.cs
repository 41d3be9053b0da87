using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxPrivateReportingDB.
    /// </summary>
    public interface IHlxPrivateReporting
    {
        HlxPrivateReportingInfo GetHlxPrivateReportingInfo(int id, eHlxReportingType type);
        void UpdateHlxPrivateReportingInfo(HlxPrivateReportingInfo info, eHlxReportingType type);
    }
}
