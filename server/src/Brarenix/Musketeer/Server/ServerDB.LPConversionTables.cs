// The licence plate conversion tables that the client's conversion table screens read and write, handed to LPCredentialDBService.
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server
{
    public partial class ServerDB : ILPCredentials
    {
        /// <summary>
        /// Explicit implementations, reachable only through an ILPCredentials reference. Each
        /// forwards straight to LPCredentialDBService.Instance with no check or change of its own,
        /// so whatever the service returns or throws reaches the remoting caller as it is.
        /// </summary>
        LPConversionTableInfo[] ILPCredentials.GetLPConversionTables() => LPCredentialDBService.Instance.GetLPConversionTables();
        LPConversionTableInfo ILPCredentials.InsertLPConversionTable(LPConversionTableInfo conversionTableInfo) => LPCredentialDBService.Instance.InsertLPConversionTable(conversionTableInfo);
        bool ILPCredentials.UpdateLPConversionTable(LPConversionTableInfo conversionTableInfo) => LPCredentialDBService.Instance.UpdateLPConversionTable(conversionTableInfo);
        bool ILPCredentials.DeleteLPConversionTableByID(int conversionTableInfoId) => LPCredentialDBService.Instance.DeleteLPConversionTableByID(conversionTableInfoId);
        /// <summary>
        /// The count of licence plate credentials that the service reports for the given conversion
        /// table ID, passed through unchanged.
        /// </summary>
        int ILPCredentials.GetLPCredentialsCountByConversionTableID(int conversionTableID) => LPCredentialDBService.Instance.GetLPCredentialsCountByConversionTableID(conversionTableID);
    }
}
