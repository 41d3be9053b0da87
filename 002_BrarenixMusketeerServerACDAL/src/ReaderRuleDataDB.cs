/*
 * Maps reader rule rows to ReaderRuleDataInfo objects and back, and runs the select, insert,
 * update and delete statements for them. Each public or internal query method opens a named
 * connection, builds SQL text from a table or view name plus an equality filter, and turns each
 * row into an object through FillReaderRuleWithDataReader. Each write turns an object into a
 * column-to-value Hashtable through FillReaderRuleToHashTable. Every method releases its
 * connection in a finally block, so the connection is released even when the command throws.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Server.ACDAL;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Data access for reader rule rows, keyed by the IdRuleData column and grouped by the
    /// iFormatRuleId column.
    /// </summary>
    public sealed class ReaderRuleDataDB : BaseDB<ReaderRuleDataDB>, IReaderRuleData
    {
        #region Private Funtions

        /// <summary>
        /// Builds one object from the reader's current row, so the caller must already have called
        /// Read and got true. The casts unbox the returned objects directly, so an int column must
        /// come back as a boxed int and a byte column as a boxed byte, or an InvalidCastException
        /// is thrown. eRuleType is read as a byte and then cast to the enum.
        /// </summary>
        static ReaderRuleDataInfo FillReaderRuleWithDataReader(IDataReader dr)
        {
            ReaderRuleDataInfo info = new ReaderRuleDataInfo();
            info.ID = ((int)GetDataReaderItem(dr, "IdRuleData", 0));
            info.eRuleType = ((eRuleTypeRederFormat)((byte)GetDataReaderItem(dr, "eRuleType", (byte)eRuleTypeRederFormat.D_id_data)));
            info.iFormatRuleId = ((int)GetDataReaderItem(dr, "iFormatRuleId", 0));
            // Column names come from the array length: a three-element wByte array reads wByte1,
            // wByte2 and wByte3.
            for (int i = 0; i < info.wByte.Length; i++)
                info.wByte[i] = (byte)GetDataReaderItem(dr, "wByte" + (i + 1).ToString(), (byte)0);
            return info;
        }

        /// <summary>
        /// Mirror of FillReaderRuleWithDataReader that uses the same column names, so a row written
        /// here reads back into the same fields. IdRuleData is included, so inserts and updates
        /// also write the key column.
        /// </summary>
        static Hashtable FillReaderRuleToHashTable(ReaderRuleDataInfo ReaderRule)
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdRuleData", ReaderRule.ID);
            AddObj2Hash(ht, "eRuleType", ReaderRule.eRuleType);
            AddObj2Hash(ht, "iFormatRuleId", ReaderRule.iFormatRuleId);
            // As in the reader mapping, index i goes to column wByte(i+1).
            for (int i = 0; i < ReaderRule.wByte.Length; i++)
                AddObj2Hash(ht, "wByte" + (i + 1).ToString(), ReaderRule.wByte[i]);
            return ht;
        }

        #endregion

        /// <summary>
        /// Gets the ReaderRule data.
        /// </summary>
        /// <returns>ReaderRuleDataInfo[]</returns>
        public ReaderRuleDataInfo[] GetReaderRules()
        {
            // The reader is closed before the connection is released, in the finally block below.
            IDbConnection conn = CreateConnection(LastFunctionCalled.GetReaderRules.ToString());

            string sqlExpr =
                CreateSELECTExpr(TableName.tblReaderRuleData);

            IDbCommand cmd = CreateCommand(sqlExpr, conn);
            IDataReader dr = null;
            List<ReaderRuleDataInfo> rules = new List<ReaderRuleDataInfo>();
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    rules.Add(FillReaderRuleWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }
            return rules.ToArray();
        }

        /// <summary>
        /// Reads from a view rather than the table but fills rows with the same mapping, so the
        /// view must expose the same column names.
        /// </summary>
        internal ReaderRuleDataInfo[] GetReaderFormatRulesByReaderFormat(int formatid)
        {
            IDbConnection conn = CreateConnection(LastFunctionCalled.GetReaderFormatRulesByReaderFormat.ToString());

            string filter
                = FilterBuilder("IdReaderFormat", formatid, OperatorsEnum.Equal);

          string sqlExpr
                = CreateSELECTExpr(TableName.ViewlReaderFormatRuleData, filter);

            IDbCommand cmd = CreateCommand(sqlExpr, conn);
            IDataReader dr = null;
            List<ReaderRuleDataInfo> rules = new List<ReaderRuleDataInfo>();
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    rules.Add(FillReaderRuleWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }
             // OrderBy is a stable sort, so rules with the same rank keep the order the reader
             // returned them in. For example, rows of type D, E, W and S come out as E (1), S (2),
             // W (3), D (4).
             return rules.OrderBy(GetRuleOrder).ToArray();
        }

        /// <summary>
        /// Sort key for GetReaderFormatRulesByReaderFormat: parity first, then checksum or xor,
        /// then the W rule, then the data rules, then the facility code, and any other type last at
        /// rank 6.
        /// </summary>
        private static int GetRuleOrder(ReaderRuleDataInfo info)
        {
            switch (info.eRuleType)
            {
                case eRuleTypeRederFormat.E_even_parity:
                case eRuleTypeRederFormat.O_odd_parity:
                    return 1;
                case eRuleTypeRederFormat.S_checksum:
                case eRuleTypeRederFormat.X_checkxor:
                    return 2;
                case eRuleTypeRederFormat.W_where_for_checksum_checkxor:
                    return 3;
                case eRuleTypeRederFormat.B_bcd_data:
                case eRuleTypeRederFormat.D_id_data:
                case eRuleTypeRederFormat.R_all_bytes_of_data_reversed:
                case eRuleTypeRederFormat.Z_data_reverse_bit:
                    return 4;
                case eRuleTypeRederFormat.F_facility_code_data:
                    return 5;
                default:
                    return 6;
            }
        }

        /// <summary>
        /// Gets the ReaderRule by ID.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns>ReaderRuleDataInfo</returns>
        public ReaderRuleDataInfo GetReaderRuleByID(int ID)
        {
            IDbConnection conn = CreateConnection(LastFunctionCalled.GetReaderRuleByID.ToString());

            string filter
                = FilterBuilder("IdRuleData", ID, OperatorsEnum.Equal);

            string sqlExpr
                = CreateSELECTExpr(TableName.tblReaderRuleData, filter);

            IDbCommand cmd = CreateCommand(sqlExpr, conn);
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                // Returns null when no row matches. The finally block still runs after the object
                // is filled, so the reader is closed only after the row has been read.
                return dr.Read() ?
                    FillReaderRuleWithDataReader(dr) : null;
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Returns every rule for the given iFormatRuleId, and an empty array when none match.
        /// </summary>
        public ReaderRuleDataInfo[] GetReaderRuleByFormatRuleId(int iFormatRuleId)
        {
            var rules = new List<ReaderRuleDataInfo>();
            IDbConnection conn = CreateConnection(LastFunctionCalled.GetReaderRuleByFormatRuleId.ToString());

            string filter
                = FilterBuilder("iFormatRuleId", iFormatRuleId, OperatorsEnum.Equal);

            string sqlExpr
                = CreateSELECTExpr(TableName.tblReaderRuleData, filter);

            IDbCommand cmd = CreateCommand(sqlExpr, conn);
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    rules.Add(FillReaderRuleWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }
            return rules.ToArray();
        }

        /// <summary>
        /// Gets the free ID.
        /// </summary>
        /// <param name="lastInterface">The last interface.</param>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        /// <summary>
        /// Asks the base class's GetID for an ID in the IdRuleData column of tblReaderRuleData.
        /// </summary>
        public int GetFreeID()
        {
            return GetID(TableName.tblReaderRuleData, "IdRuleData", int.MaxValue, "", false);
        }

        /// <summary>
        /// Inserts the ReaderRule data.
        /// </summary>
        /// <param name="ReaderRules">The ReaderRules.</param>
        public void InsertReaderRuleData(ReaderRuleDataInfo[] ReaderRules)
        {
            // One connection is shared by all inserts. An empty array opens and frees it without
            // writing anything.
            IDbConnection conn = CreateConnection(LastFunctionCalled.InsertReaderRuleData.ToString());
            try
            {
                foreach (ReaderRuleDataInfo r in ReaderRules)
                {
                    // Any caller-supplied ID is overwritten, and the caller's objects keep the new
                    // IDs after the call. A fresh ID is requested per element, before that
                    // element's insert runs.
                    r.ID = GetFreeID();
                    string sqlExpr = CreateINSERTExpr(
                        TableName.tblReaderRuleData, FillReaderRuleToHashTable(r), true);

                    IDbCommand cmd = CreateCommand(sqlExpr, conn);
                    // No transaction is opened here, so if an insert throws, the earlier elements'
                    // rows have already been executed and the loop stops.
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Updates the ReaderRule.
        /// </summary>
        /// <param name="ReaderRule">The ReaderRule.</param>
        public void UpdateReaderRule(ReaderRuleDataInfo ReaderRule)
        {
            IDbConnection conn = CreateConnection(LastFunctionCalled.UpdateReaderRule.ToString());

            // The row to change is found by ReaderRule.ID, so the ID must match an existing row.
            // With no match, ExecuteNonQuery affects no rows and nothing reports it.
            string filter = FilterBuilder(
                "IdRuleData", ReaderRule.ID, OperatorsEnum.Equal);

            string sqlExpr = CreateUPDATEExpr(
                TableName.tblReaderRuleData, filter,
                FillReaderRuleToHashTable(ReaderRule));

            try
            {
                IDbCommand cmd = CreateCommand(sqlExpr, conn);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Deletes the ReaderRule.
        /// </summary>
        /// <param name="idReaderRule">The id ReaderRule.</param>
        public void DeleteReaderRule(int idReaderRule)
        {
            IDbConnection conn = CreateConnection(LastFunctionCalled.DeleteReaderRule.ToString());

            string filter = FilterBuilder(
                "IdRuleData", idReaderRule, OperatorsEnum.Equal);

            // Deletes at most the row with that key, since the filter is on IdRuleData. A missing
            // ID is not an error.
            string sqlExpr = CreateDELETEExpr(
                TableName.tblReaderRuleData, filter);

            try
            {
                IDbCommand cmd = CreateCommand(sqlExpr, conn);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Removes every rule row with the given iFormatRuleId in one statement. Zero matching rows
        /// is not an error.
        /// </summary>
        internal void DeleteReaderRuleByFormatRuleId(int iFormatRuleId)
        {
            IDbConnection conn = CreateConnection(LastFunctionCalled.DeleteReaderRuleByFormatRuleId.ToString());

            string filter = FilterBuilder(
                "iFormatRuleId", iFormatRuleId, OperatorsEnum.Equal);

            string sqlExpr = CreateDELETEExpr(
                TableName.tblReaderRuleData, filter);

            try
            {
                IDbCommand cmd = CreateCommand(sqlExpr, conn);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }
    }
}
