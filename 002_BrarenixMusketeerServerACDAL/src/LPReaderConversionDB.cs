/*
 * Maintains tblLPReadersConversionTable, which links a reader to the conversion table it uses.
 * Mapping rows are looked up, inserted and deleted by reader id. Each method opens and disposes
 * its own connection and builds its SQL with the BaseDB helpers.
 */
using System.Collections;
using System.Data;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class LPReaderConversionDB : BaseDB<LPReaderConversionDB>
    {
        #region Private functions

        private Hashtable FillReaderConversionTableToHashTable(
            int readerId, int conversionTableId)
        {
            var ht = new Hashtable();
            AddObj2Hash(ht, "ReaderId", readerId);
            AddObj2Hash(ht, "ConversionTableId", conversionTableId);
            return ht;
        }

        #endregion

        #region TableData GetData

        public int GetConversionTableIdByReaderId(
            int readerId)
        {
            // Stays 0 when the reader has no mapping, so a real conversion table id of 0 could not
            // be told apart from having no mapping.
            int conversionTableId = 0;
            const string cmdText = "SELECT ConversionTableId FROM tblLPReadersConversionTable WHERE ReaderId = @ReaderId";
            using (IDbConnection cnn = CreateConnection("GetConversionTableIdByReaderId"))
            using (IDbCommand cmd = CreateCommand(cmdText, cnn))
            {
                cmd.Parameters.Add(CreateParameter("@ReaderId", readerId));
                using (IDataReader dr = cmd.ExecuteReader())
                {
                    // Only the first row is read. If a reader has several mappings, which one wins
                    // depends on the server's row order.
                    if (dr.Read())
                    {
                        conversionTableId = (int)GetDataReaderItem(dr, "ConversionTableId", 0);
                    }
                }
            }
            return conversionTableId;
        } 

        #endregion

        #region TableData Insert Update Delete

        #region TableData Insert

        public int InsertConversionTableToReaderMapping(
            int readerId, int conversionTableId)
        {
            int id = 0;
            using (IDbConnection cnn = CreateConnection("InsertConversionTableToReaderMapping"))
            using (IDbCommand cmd = cnn.CreateCommand())
            {
                cmd.CommandText = CreateINSERTExpr("tblLPReadersConversionTable",
                    FillReaderConversionTableToHashTable(readerId, conversionTableId), true);
                // Convert(int, ...) turns the numeric SCOPE_IDENTITY() into an int so that
                // ExecuteScalar's result can be cast. The value is the identity of the mapping row
                // just inserted.
                cmd.CommandText += " SELECT Convert(int, SCOPE_IDENTITY()) AS Id";
                id = (int)cmd.ExecuteScalar();
            }
            return id;
        } 

        #endregion TableData Insert

        #region TableData Delete


        public bool DeleteConversionTableMappingByReaderId(
            int readerId)
        {
            using (IDbConnection cnn = CreateConnection("DeleteConversionTableMappingByReaderId"))
            using (IDbCommand cmd = cnn.CreateCommand())
            {
                cmd.CommandText = CreateDELETEExpr("tblLPReadersConversionTable",
                    string.Format("ReaderId = {0}", readerId));
                // Removes every row for the reader, and returns true when at least one existed.
                return (cmd.ExecuteNonQuery() > 0);
            }
        } 

        #endregion TableData Delete

        #endregion TableData Insert Update Delete
    }
}
