/*
 * Reads and writes the rows of tblLPConversionTables. Each row holds a description, a data string,
 * a padding flag, a bit count, the valid separators and an editable flag. Reads build entities
 * through FillConversionTableWithDataReader. Writes go through FillConversionToHashTable, which
 * turns the entity into a column-to-value Hashtable that the BaseDB expression builders render as
 * INSERT or UPDATE text. A reader is tied to a table through tblLPReadersConversionTable, and
 * GetLPConversionTableByReaderID joins on it. Every method opens and disposes its own connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class LPConversionTableDB : BaseDB<LPConversionTableDB>
    {
        #region Private functions
        /// <summary>
        /// This method fills the fields from the database to the structure.
        /// </summary>
        /// <param name="dr">System.Data.IDataReader dr</param>
        /// <returns>Brarenix.Musketeer.Shared.ACEntities.LPConversionTableInfo</returns>
        public LPConversionTableInfo FillConversionTableWithDataReader(IDataReader dr)
        {
            // Column names here must match the table exactly. The editable flag is read from the
            // lower-case "isEditable" column, which is the same key used when writing.
            var lpConversionTableInfo = new LPConversionTableInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdConversionTable", 0),
                tDesc = (string)GetDataReaderItem(dr, "Description", string.Empty),
                Data = (string)GetDataReaderItem(dr, "Data", string.Empty),
                IsPadRight = (bool)GetDataReaderItem(dr, "IsPadRight", 0),
                NumberOfBits = (byte)GetDataReaderItem(dr, "NumberOfBits", (byte)0),
                ValidSeparators = (string)GetDataReaderItem(dr, "ValidSeparators", string.Empty),
                IsEditable = (bool)GetDataReaderItem(dr, "isEditable", 0)
            };
            return lpConversionTableInfo;
        }

        /// <summary>
        /// IdConversionTable is left out of the hashtable. An INSERT therefore lets the database
        /// assign the identity, and an UPDATE never rewrites the key. The ID reaches SQL only
        /// through the filter string in UpdateLPConversionTable.
        /// </summary>
        private Hashtable FillConversionToHashTable(LPConversionTableInfo LPConversionTableInfo)
        {
            var ht = new Hashtable();
            AddObj2Hash(ht, "Description", LPConversionTableInfo.tDesc);
            AddObj2Hash(ht, "Data", LPConversionTableInfo.Data);
            AddObj2Hash(ht, "IsPadRight", LPConversionTableInfo.IsPadRight);
            AddObj2Hash(ht, "NumberOfBits", LPConversionTableInfo.NumberOfBits);
            AddObj2Hash(ht, "ValidSeparators", LPConversionTableInfo.ValidSeparators);
            AddObj2Hash(ht, "isEditable", LPConversionTableInfo.IsEditable);

            return ht;
        }
        #endregion

        #region TableData GetData

        /// <summary>
        /// Gets the structure LPConversionTableInfo
        /// from the database.
        /// </summary>
        /// <returns>Brarenix.Musketeer.Shared.ACEntities.LPConversionTableInfo[]</returns>
        public LPConversionTableInfo[] GetLPConversionTables()
        {
            var lpConversionTableInfos = new List<LPConversionTableInfo>();
            const string cmdText = "SELECT * FROM tblLPConversionTables";
            using (IDbConnection cnn = CreateConnection("GetLPConversionTables"))
            using (IDbCommand cmd = CreateCommand(cmdText, cnn))
            using (IDataReader dr = cmd.ExecuteReader())
            {
                // Rows come back in whatever order the server yields them. An empty table gives an
                // empty array, not null.
                while (dr.Read())
                {
                    LPConversionTableInfo lpConversionTableInfo = FillConversionTableWithDataReader(dr);
                    lpConversionTableInfos.Add(lpConversionTableInfo);
                }
            }
            return lpConversionTableInfos.ToArray();
        }

        /// <summary>
        /// Gets the structure LPConversionTableInfo
        /// from the database by selected id.
        /// </summary>
        /// <param name="conversionTableInfoId">Conversion Table ID</param>
        /// <returns>Brarenix.Musketeer.Shared.ACEntities.LPConversionTableInfo</returns>
        public LPConversionTableInfo GetLPConversionTableByID(int conversionTableInfoId)
        {
            LPConversionTableInfo lpConversionTableInfo = null;
            const string cmdText = "SELECT * FROM tblLPConversionTables WHERE IdConversionTable=@IdConversionTable";

            using (IDbConnection cnn = CreateConnection("GetLPConversionTableByID"))
            using (IDbCommand cmd = CreateCommand(cmdText, cnn))
            {
                cmd.Parameters.Add(CreateParameter("@IdConversionTable", conversionTableInfoId));
                using (IDataReader dr = cmd.ExecuteReader())
                {
                    // If no table has the given id, the result stays null.
                    if (dr.Read())
                    {
                        lpConversionTableInfo = FillConversionTableWithDataReader(dr);
                    }
                }
            }
            return lpConversionTableInfo;
        }

        /// <summary>
        /// Internal, so LPCredentialDBService in the same assembly can reach it. The inner join
        /// keeps only readers that have a mapping row, so a reader with no mapping gives null. If a
        /// reader has several mappings, only the first joined row is used.
        /// </summary>
        internal LPConversionTableInfo GetLPConversionTableByReaderID(int readerId)
        {
            LPConversionTableInfo lpConversionTableInfo = null;
            const string cmdText = "SELECT cnvTbl.* FROM tblLPConversionTables cnvTbl INNER JOIN tblLPReadersConversionTable rdrCnvTbl ON cnvTbl.IdConversionTable = rdrCnvTbl.ConversionTableId WHERE rdrCnvTbl.ReaderId=@ReaderId";

            using (IDbConnection cnn = CreateConnection("GetLPConversionTableByReaderID"))
            using (IDbCommand cmd = CreateCommand(cmdText, cnn))
            {
                cmd.Parameters.Add(CreateParameter("@ReaderId", readerId));
                using (IDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        lpConversionTableInfo = FillConversionTableWithDataReader(dr);
                    }
                }
            }
            return lpConversionTableInfo;
        } 
        #endregion TableData GetData

        #region TableData Insert Update Delete

        #region TableData Insert

        /// <summary>
        /// Inserts the structure LPConversionTableInfo to the database.
        /// </summary>
        /// <param name="conversionTableInfo">LPConversionTableInfo structure </param>
        /// <returns></returns>
        public LPConversionTableInfo InsertLPConversionTable(LPConversionTableInfo conversionTableInfo)
        {
            using (IDbConnection cnn = CreateConnection("InsertLPConversionTable"))
            using (IDbCommand cmd = cnn.CreateCommand())
            {
                cmd.CommandText = CreateINSERTExpr("tblLPConversionTables", FillConversionToHashTable(conversionTableInfo), true);
                // The INSERT yields no result set, so ExecuteScalar returns the value of this
                // SELECT. SCOPE_IDENTITY() gives the identity produced in this batch as a numeric
                // value. Convert(int, ...) makes that value arrive as a boxed int, so the (int)
                // cast on the next line succeeds.
                cmd.CommandText += " SELECT Convert(int, SCOPE_IDENTITY()) AS IdConversionTable";
                // The object passed in is updated in place and returned, so the caller's own
                // instance gains the new ID too.
                conversionTableInfo.ID = (int)cmd.ExecuteScalar();
            }
            return conversionTableInfo;


        }

        #endregion TableData Insert

        #region TableData Update

        /// <summary>
        /// Updates the structure LPConversionTableInfo in the database.
        /// </summary>
        /// <param name="conversionTableInfo">LPConversionTableInfo structure </param>
        /// <returns></returns>
        public bool UpdateLPConversionTable(LPConversionTableInfo conversionTableInfo)
        {
            using (IDbConnection cnn = CreateConnection("UpdateLPConversionTable"))
            using (IDbCommand cmd = cnn.CreateCommand())
            {
                // The whole entity is written back, so any field left at its default overwrites
                // the stored value. The result is false when no row has this ID, for example an ID
                // of 0 from an entity that was never inserted.
                string filter = string.Format("IdConversionTable = {0}", (conversionTableInfo).ID);
                cmd.CommandText = CreateUPDATEExpr("tblLPConversionTables", filter, FillConversionToHashTable(conversionTableInfo));
                return (cmd.ExecuteNonQuery() > 0);
            }
        }

        #endregion TableData Update

        #region TableData Delete

        /// <summary>
        /// Deletes the structure LPConversionTableInfo from the database.
        /// </summary>
        /// <param name="conversionTableInfoId"></param>
        /// <returns></returns>
        public bool DeleteLPConversionTableByID(int conversionTableInfoId)
        {
            using (IDbConnection cnn = CreateConnection("DeleteLPConversionTableByID"))
            using (IDbCommand cmd = cnn.CreateCommand())
            {
                cmd.CommandText = CreateDELETEExpr("tblLPConversionTables", string.Format("IdConversionTable = {0}", conversionTableInfoId));
                // True when at least one row was removed. An unknown id gives false without an
                // exception.
                return (cmd.ExecuteNonQuery() > 0);
            }
        }

        #endregion TableData Delete

        #endregion TableData Insert Update Delete
    }
}
