/*
 * Writes one biometrics log entry to the message store by handing every argument straight to the
 * shared MessagesDB instance; nothing is filled in or checked here.
 */
namespace Brarenix.Musketeer.Server.ACDAL.Bio
{
    using Brarenix.Bio.Core;

    public class BioDBMessageLogger : IBioDBMessageLogger
    {
        public void LogDBMessage(string operation, string operationEng, string entity, string entityEng, string description, string descriptionEng, string details = "", string detailsEng = "", int terminalId = 0,
            string location = "", string operatorName = "", int operatorId = 1)
        {
            
            // The callee takes terminal and operator values before location and puts details last,
            // so keep this argument mapping aligned if either signature changes.
            BaseDB<MessagesDB>.Instance.InsertMessageForm(operation, operationEng, entity, entityEng, description, descriptionEng, terminalId, operatorName, operatorId, location, details, detailsEng);
        }
    }       
}
