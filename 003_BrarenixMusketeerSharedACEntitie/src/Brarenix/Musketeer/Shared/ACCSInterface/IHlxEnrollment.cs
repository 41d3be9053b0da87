using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by HlxEnrollmentDB.
    /// </summary>
    public interface IHlxEnrollment
    {
        HlxEnrollmentInfo GetHlxEnrollmentInfo(int id);
        void UpdateHlxEnrollmentInfo(HlxEnrollmentInfo info);
    }
}
