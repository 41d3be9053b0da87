using System;

namespace Brarenix.Bio.Core
{
    /// <summary>
    /// Writes one journal entry to the database.
    /// </summary>
    public interface IBioDBMessageLogger
    {
        void LogDBMessage(String operation, String operationEng, String entity, String entityEng, String description, String descriptionEng, String details = "", String detailsEng = "", Int32 terminalId = 0,
            String location = "", String operatorName = "", Int32 operatorId = 1);
    }
}
