/*
 * Declares LPConversionTableInfo storage, plus a count of credentials that refer to a given
 * conversion table id.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by LPCredentialDBService.
    /// </summary>
    public interface ILPCredentials
    {
        LPConversionTableInfo[] GetLPConversionTables();
        LPConversionTableInfo InsertLPConversionTable(LPConversionTableInfo conversionTableInfo);
        bool UpdateLPConversionTable(LPConversionTableInfo conversionTableInfo);
        /// <summary>
        /// Update and delete report a bool, unlike the void update and delete calls in most sibling
        /// contracts.
        /// </summary>
        bool DeleteLPConversionTableByID(int conversionTableInfoId);
        /// <summary>
        /// Returns an int count for a table id, which a caller can read before calling the delete
        /// above.
        /// </summary>
        int GetLPCredentialsCountByConversionTableID(int conversionTableID);
    }
}
