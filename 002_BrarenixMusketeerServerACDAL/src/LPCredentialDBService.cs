/*
 * Implements ILPCredentials by forwarding each call, unchanged, to one of three table classes:
 * conversion tables, credentials, or reader-to-table mappings. It adds no caching, validation or
 * transactions. A sequence such as inserting a conversion table and then a reader mapping
 * therefore runs on separate connections, and each step commits on its own. The service itself is
 * one instance, created when the type initialises.
 */
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class LPCredentialDBService : ILPCredentials
    {
        /// <summary>
        /// Singleton Design Pattern
        /// </summary>
        public static LPCredentialDBService Instance { get; } = new LPCredentialDBService();

        private LPCredentialDBService()
        {
            
        }

        #region PropertiesSockets
      
        /// <summary>
        /// These properties are expression-bodied, so the Instance of each table class is read on
        /// every call rather than cached in a field here.
        /// </summary>
        private static LPConversionTableDB ConversionTableDB => LPConversionTableDB.Instance;

        private static LPCredentialDB LPCredentialDB => LPCredentialDB.Instance;

        private static LPReaderConversionDB LPReaderConversionDB => LPReaderConversionDB.Instance;

        #endregion

        #region LPConversionTable

        public LPConversionTableInfo[] GetLPConversionTables()
        {
            return ConversionTableDB.GetLPConversionTables();
        }

        public LPConversionTableInfo GetLPConversionTableByID(
            int conversionTableInfoId)
        {
            return ConversionTableDB.GetLPConversionTableByID(conversionTableInfoId);
        }

        public LPConversionTableInfo GetLPConversionTableByReaderID(int readerId)
        {
            // Returns null when the reader has no mapping.
            return ConversionTableDB.GetLPConversionTableByReaderID(readerId);
        }
        
        public LPConversionTableInfo InsertLPConversionTable(
			LPConversionTableInfo conversionTableInfo)
        {
            return ConversionTableDB.InsertLPConversionTable(conversionTableInfo);
        }

	    public bool DeleteLPConversionTableByID(
            int conversionTableInfoId)
        {
            return ConversionTableDB.DeleteLPConversionTableByID(conversionTableInfoId);
        }

        public bool UpdateLPConversionTable(
            LPConversionTableInfo conversionTableInfo)
        {
            return ConversionTableDB.UpdateLPConversionTable(conversionTableInfo);
        }


        #endregion

        #region LPCredential

        public int GetLPCredentialsCountByConversionTableID(
            int conversionTableID)
        {
            return LPCredentialDB.GetLPCredentialsCountByConversionTableID(conversionTableID);
        }
        public LPCredentialInfo[] GetLPCredentialsByConversionTableID(
            int conversionTableID)
        {
            return LPCredentialDB.GetLPCredentialsByConversionTableID(conversionTableID);
        }
        public LPCredentialInfo[] GetLPCredentials()
        {
            return LPCredentialDB.GetLPCredentials();
        }
        public LPCredentialInfo[] GetLPCredentialsByUserId(int userId)
        {
            return LPCredentialDB.GetLPCredentialsByUserId(userId);
        }
        public LPCredentialInfo GetLPCredentialByID(
            int credentialInfoId)
        {
            // Passes on the table class's behaviour: a missing id yields an empty
            // LPCredentialInfo, not null. GetLPCredentialInfoByACCardID below yields null instead.
            return LPCredentialDB.GetLPCredentialByID(credentialInfoId);
        }

        public LPCredentialInfo GetLPCredentialInfoByACCardID(
            int acCardId)
        {
            return LPCredentialDB.GetLPCredentialInfoByACCardID(acCardId);
        }
        
        public LPCredentialInfo InsertLPCredential(
            LPCredentialInfo credentialInfo)
        {
            return LPCredentialDB.InsertLPCredential(credentialInfo);
        }

        public bool DeleteLPCredentialByID(
            int credentialInfoId)
        {
            return LPCredentialDB.DeleteLPCredentialByID(credentialInfoId);
        }
        public bool DeleteLPCredentialByACCardID(
            int acCardId)
        {
            return LPCredentialDB.DeleteLPCredentialByACCardID(acCardId);
        }

        #endregion


        #region ReaderConversionTableLookup

        public int GetConversionTableIdByReaderId(
           int readerId)
        {
            // Returns 0 when the reader has no mapping row.
            return LPReaderConversionDB.GetConversionTableIdByReaderId(readerId);
        }

        public int InsertConversionTableToReaderMapping(
            int readerId, int conversionTableId)
        {
            // The returned value is the identity of the new mapping row, not the conversion table
            // id.
            return LPReaderConversionDB.InsertConversionTableToReaderMapping(readerId, conversionTableId);
        }
        public bool DeleteConversionTableMappingByReaderId(
            int id)
        {
            // The argument is a reader id, and every mapping of that reader is removed.
            return LPReaderConversionDB.DeleteConversionTableMappingByReaderId(id);
        }
        #endregion
    }
}
