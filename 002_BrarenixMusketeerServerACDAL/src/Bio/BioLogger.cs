/*
 * Connects the biometrics module's logging interface to the server's debug log and message store.
 * ReportDBMessage fills blank fields with defaults and, when a toolbar service is registered and
 * holds operator info, takes the operator from it. It then writes the record through the resolved
 * IBioDBMessageLogger and echoes the English texts to the debug log. The other methods forward
 * directly to RILCommonDebug.
 */
namespace Brarenix.Musketeer.Server.ACDAL.Bio
{
    using System;

    using Brarenix.Bio.Core;
    using Brarenix.Bio.Service;
    using Brarenix.Musketeer.Shared.RILShared;
    using Brarenix.Musketeer.Shared.SharedResources.Resources;

    public class BioLogger : IBioLogger
    {
        /// <summary>
        /// Resolved once in the constructor and kept for the logger's lifetime; every
        /// ReportDBMessage call writes through it.
        /// </summary>
        private IBioDBMessageLogger BioDBMessageLogger { get; }

        public BioLogger()
        {
            BioDBMessageLogger = BioServiceLocator.Instance.Resolve<IBioDBMessageLogger>();
        }

        public void ReportDBMessage(string operation, string operationEng, string entity, string entityEng, string description, string descriptionEng, string details = "", string detailsEng = "", int terminalId = 0, string location = "", string operatorName = "")
        {
                   
            // A blank English text takes the local text, so the English columns are filled
            // whenever the local text is given.
            if (string.IsNullOrWhiteSpace(descriptionEng))
                descriptionEng = description;

            if (string.IsNullOrWhiteSpace(detailsEng))
                detailsEng = details;

            if (string.IsNullOrWhiteSpace(entity))
                entity = Strings.strBiometrics;

            if (string.IsNullOrWhiteSpace(entityEng))
                entityEng = Strings.GetEngByName("strBiometrics");

            // Only null or empty counts here, unlike the whitespace checks above, so a location
            // made of spaces is kept unless operator info replaces it below.
            if (string.IsNullOrEmpty(location))
                location = Strings.GetEngByName("strBiometrics");

            // Stays 0 when no operator is known and is passed as operatorId, so LogDBMessage's
            // default of 1 is never used from here.
            var IUserID = 0;
            if (BioServiceLocator.Instance.IsRegistered<IBioToolbarService>())
            { 
                // A failure while resolving or reading the toolbar service is logged and
                // swallowed, so the message is still written with the values gathered so far.
                try
                {
                    var bioToolbarService = BioServiceLocator.Instance.Resolve<IBioToolbarService>();
                    if (bioToolbarService.BioOperatorInfo != null)
                    {
                        IUserID = bioToolbarService.BioOperatorInfo.Id;
                        operatorName = bioToolbarService.BioOperatorInfo.Name;
                        // The operator's computer name overrides any location passed in by the
                        // caller or set as the default above.
                        location = bioToolbarService.BioOperatorInfo.ComputerName;
                    }
                }
                catch (Exception exc)
                {
                    RILCommonDebug.ErrorLog(exc, true);
                }
              
            }

            BioDBMessageLogger.LogDBMessage(operation, operationEng, entity, entityEng, description, descriptionEng, details, detailsEng, terminalId, location, operatorName, IUserID);

            // Runs after the database write and logs only the English texts.
            RILCommonDebug.DBG(operationEng + " " + entityEng + " " + descriptionEng + " " + detailsEng);
        }

        public void Debug(string msg)
        {
            RILCommonDebug.DBG(msg);
        }

        public void Error(Exception ex)
        {
            RILCommonDebug.ErrorLog(ex);
        }

        public IDisposable SetTrackingId(string trackingId = null)
        {
            return RILCommonDebug.SetTrackingId(trackingId);
        }
    }
}
