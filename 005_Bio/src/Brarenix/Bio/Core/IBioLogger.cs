using System;

namespace Brarenix.Bio.Core
{
    /// <summary>
    /// Logging of the biometric parts: journal entries (ReportDBMessage), debug lines and errors.
    /// </summary>
    public interface IBioLogger
    {
        void ReportDBMessage(String operation, String operationEng, String entity, String entityEng, String description, String descriptionEng, String details = "", String detailsEng = "", Int32 terminalId = 0, String location = "", String operatorName = "");
        void Debug(String msg);
        void Error(Exception ex);
        /// <summary>
        /// Tags the log lines written until the returned scope is disposed.
        /// </summary>
        IDisposable SetTrackingId(String trackingId = null);
    }
}
