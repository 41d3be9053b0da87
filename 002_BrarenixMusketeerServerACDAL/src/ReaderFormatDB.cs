/*
 * Reads and writes reader-format rows in tblReaderFormat and pairs each one with its rule data and
 * format rules, which it gets from ReaderRuleDataDB and ReaderFormatRulesDB. Rows come in through
 * a data-reader filler and go out through a column hashtable, so both must use the same column
 * names. Each public call opens its own connection and frees it in a finally block. Insert, update
 * and delete each end by calling DefaultReaderFormat, which reloads the formats and rewrites rows
 * so the default flag sits on one format. It does that through UpdateReaderFormat, so these calls
 * can nest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class ReaderFormatDB : BaseDB<ReaderFormatDB>, IReaderFormat
    {
        private const string CTableName = "tblReaderFormat";

        #region Private Methods

        /// <summary>
        /// Each third argument is the fallback handed to GetDataReaderItem, so wNumberOfBytes falls
        /// back to 26 and the others to zero, false or an empty string. eAuxType is read as a byte
        /// and cast to the enum. iMaxCardID is read as a string and parsed with UInt64.Parse, which
        /// throws on text that is not an unsigned number: "0" gives 0, but "-1" throws.
        /// </summary>
        private static ReaderFormatInfo FillReaderRuleWithDataReader(IDataReader dr)
        {
            var info = new ReaderFormatInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdReaderFormat", 0),
                tDesc = (string)GetDataReaderItem(dr, "tFormatDesc", string.Empty),
                bDefault = (bool)GetDataReaderItem(dr, "bDefault", false),
                eAuxType = (eAuxTypeReaderFormat)(byte)GetDataReaderItem(dr, "eAuxType", (byte)eAuxTypeReaderFormat.None),
                wNumberOfBytes = (byte)GetDataReaderItem(dr, "wNumberOfBytes", (byte)26),
                bUnchangeable = (bool)GetDataReaderItem(dr, "bUnchangeable", false),
                bFasility = (bool)GetDataReaderItem(dr, "bFasility", false),
                iMaxCardID = UInt64.Parse((string)GetDataReaderItem(dr, "iMaxCardID", "0")),
                iMaxFasility = (int)GetDataReaderItem(dr, "iMaxFasility", 0),
                bFacilitySecond = (bool)GetDataReaderItem(dr, "bFacilitySecond", false),
                iMaxFacilitySecond = (int)GetDataReaderItem(dr, "iMaxFacilitySecond", 0),
                iMaxIssueNumber = (int)GetDataReaderItem(dr, "iMaxIssueNumber", 0)
            };

            return info;
        }

        /// <summary>
        /// The keys are the same column names the filler above reads, including IdReaderFormat, so
        /// the ID is part of both the INSERT and the UPDATE column lists. Rules and Formats are not
        /// written here.
        /// </summary>
        private static Hashtable FillReaderRuleToHashTable(ReaderFormatInfo info)
        {
            var hash = new Hashtable();

            AddObj2Hash(hash, "IdReaderFormat", info.ID);
            AddObj2Hash(hash, "tFormatDesc", info.tDesc);
            AddObj2Hash(hash, "bDefault", info.bDefault);
            AddObj2Hash(hash, "eAuxType", info.eAuxType);
            AddObj2Hash(hash, "wNumberOfBytes", info.wNumberOfBytes);
            AddObj2Hash(hash, "bUnchangeable", info.bUnchangeable);
            AddObj2Hash(hash, "bFasility", info.bFasility);
            AddObj2Hash(hash, "iMaxFasility", info.iMaxFasility);
            AddObj2Hash(hash, "iMaxCardID", info.iMaxCardID);
            AddObj2Hash(hash, "bFacilitySecond", info.bFacilitySecond);
            AddObj2Hash(hash, "iMaxFacilitySecond", info.iMaxFacilitySecond);
            AddObj2Hash(hash, "iMaxIssueNumber", info.iMaxIssueNumber);

            return hash;
        }

        #endregion

        #region IReaderFormat Members


        /// <summary>
        /// Works like GetReaderFormats but adds a fixed ID list as raw WHERE text. The Software
        /// format is still dropped if it shows up in that list.
        /// </summary>
        public ReaderFormatInfo[] GetReaderDR955Formats()
        {
            IDbConnection conn = CreateConnection("GetReaderDR955Formats");
            const string filter = " WHERE idReaderFormat IN (1,5,6,7,8,10,102) ";
            string expr = CreateSELECTExpr(CTableName) + filter;
            IDbCommand command = CreateCommand(expr, conn);

            var readerRuleFormats = new List<ReaderFormatInfo>();
            IDataReader dr = null;

            try
            {
                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    var tempInfo = FillReaderRuleWithDataReader(dr);

                    // The check runs before the child lookups, so the skipped row costs no rule
                    // queries.
                    if (tempInfo.ID == (int)eSpecialReaderFormat.Software) // Ignore custom software format.
                        continue;

                    // These lookups run for each row while dr is still open on this connection.
                    // ReaderFormatRulesDB creates a separate connection of its own for its part.
                    tempInfo.Rules = ReaderRuleDataDB.Instance.GetReaderFormatRulesByReaderFormat(tempInfo.ID);
                    tempInfo.Formats = ReaderFormatRulesDB.Instance.GetReaderFormatRuleByReaderFormatId(tempInfo.ID);

                    readerRuleFormats.Add(tempInfo);
                }

            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(conn);
            }

            return readerRuleFormats.ToArray();
        }







        /// <summary>
        /// Loads every row except the Software format, each with its Rules and Formats filled in.
        /// DefaultReaderFormat builds on this list, so the Software row never takes part in
        /// choosing the default.
        /// </summary>
        public ReaderFormatInfo[] GetReaderFormats()
        {
            IDbConnection conn = CreateConnection("GetReaderFormats");
            string expr = CreateSELECTExpr(CTableName);
            IDbCommand command = CreateCommand(expr, conn);

            var readerRuleFormats = new List<ReaderFormatInfo>();
            IDataReader dr = null;

            try
            {
                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    var tempInfo = FillReaderRuleWithDataReader(dr);

                    if (tempInfo.ID == (int)eSpecialReaderFormat.Software) // Ignore custom software format.
                        continue;

                    tempInfo.Rules = ReaderRuleDataDB.Instance.GetReaderFormatRulesByReaderFormat(tempInfo.ID);
                    tempInfo.Formats = ReaderFormatRulesDB.Instance.GetReaderFormatRuleByReaderFormatId(tempInfo.ID);
                    readerRuleFormats.Add(tempInfo);
                }

            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(conn);
            }

            return readerRuleFormats.ToArray();
        }

        /// <summary>
        /// Unlike the list methods, this does not skip the Software format. When no row matches, it
        /// returns a stub holding only the requested ID and an empty Formats array rather than
        /// null, and Rules is left unassigned on it.
        /// </summary>
        public ReaderFormatInfo GetReaderFormatByID(int id)
        {
            IDbConnection conn = CreateConnection("GetReaderFormatByID");
            string filter = FilterBuilder("IdReaderFormat", id, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr(CTableName, filter);
            IDbCommand command = CreateCommand(expr, conn);
            IDataReader dr = null;

            try
            {
                dr = command.ExecuteReader();

                if (dr.Read())
                {
                    var readerRuleFormat = FillReaderRuleWithDataReader(dr);

                    readerRuleFormat.Rules = ReaderRuleDataDB.Instance.GetReaderFormatRulesByReaderFormat(id);
                    readerRuleFormat.Formats = ReaderFormatRulesDB.Instance.GetReaderFormatRuleByReaderFormatId(id);

                    return readerRuleFormat;
                }
                var readerFormatInfo = new ReaderFormatInfo {ID = id, Formats = new ReaderFormatRuleInfo[0]};
                return readerFormatInfo;
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(conn);
            }
        }

        /// <summary>
        /// lastInterface is ignored, so both overloads return the same ID.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID(CTableName, "IdReaderFormat", Int32.MaxValue, ""/*filter = NONE*/, false/* No Oper Field*/);
        }

        /// <summary>
        /// Overwrites info.ID with a fresh ID before building the INSERT, so any ID the caller set
        /// is discarded and the passed object is changed. The new ID is returned.
        /// </summary>
        public int InsertReaderFormat(ReaderFormatInfo info)
        {
            IDbConnection conn = CreateConnection("InsertReaderFormat");
            info.ID = GetFreeID();
            string expr = CreateINSERTExpr(CTableName, FillReaderRuleToHashTable(info), true);

            try
            {
                IDbCommand command = CreateCommand(expr, conn);
                command.ExecuteNonQuery();
                RaiseEntityChanged(info, EntityAction.Insert);
                return info.ID;
            }
            finally
            {
                FreeConnection(conn);
                // This runs after the connection is freed, and it runs even when the INSERT
                // throws. Passing the new ID lets a new row flagged bDefault take the flag from
                // older defaults.
                DefaultReaderFormat(info.ID);
            }
        }

        /// <summary>
        /// Writes every column of the row whose key is info.ID. The DefaultReaderFormat call in
        /// finally can call back into this method for other rows, so one update may lead to several
        /// more.
        /// </summary>
        public void UpdateReaderFormat(ReaderFormatInfo info)
        {
            IDbConnection conn = CreateConnection("UpdateReaderFormat");
            string filter = FilterBuilder("IdReaderFormat", info.ID, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr(CTableName, filter, FillReaderRuleToHashTable(info));

            try
            {
                IDbCommand command = CreateCommand(expr, conn);
                command.ExecuteNonQuery();
                RaiseEntityChanged(info, EntityAction.Update);
            }
            finally
            {
                FreeConnection(conn);
                DefaultReaderFormat(info.ID);
            }

        }

        /// <summary>
        /// Example with id 0: if rows 3 and 7 are both default, row 3 keeps the flag because it is
        /// the first default in read order, and row 7 is cleared. With id 7, row 3 is cleared
        /// instead. If no row is default, the first listed row is marked default, and an empty
        /// table is left as it is.
        /// </summary>
        private void DefaultReaderFormat(int id)
        {
            var readerRuleFormats = GetReaderFormats();
            var defaultReader = readerRuleFormats.Where(rf => rf.bDefault).ToList();
            if (defaultReader.Count == 0)
            {
                if (readerRuleFormats.Length == 0)
                    return;

                readerRuleFormats[0].bDefault = true;
                UpdateReaderFormat(readerRuleFormats[0]);
            }
            else if (defaultReader.Count > 1)
            {
                // Delete passes 0 because its own row is gone. Insert and update pass their row,
                // so that row keeps the flag.
                id = (id==0)?defaultReader[0].ID:id;
                foreach (ReaderFormatInfo readerRuleFormat in defaultReader.Where(rf => rf.ID != id))
                {
                    readerRuleFormat.bDefault = false;
                    UpdateReaderFormat(readerRuleFormat);
                }
            }
        }

        public void DeleteReaderFormat(int idReaderFormat)
        {
            // The row is read before the DELETE so the change event can still carry its contents.
            // A missing ID still produces the stub from GetReaderFormatByID.
            ReaderFormatInfo ruleInfo = GetReaderFormatByID(idReaderFormat);
            IDbConnection conn = CreateConnection("DeleteReaderFormat");
            string filter = FilterBuilder("IdReaderFormat", idReaderFormat, OperatorsEnum.Equal);
            string expr = CreateDELETEExpr(CTableName, filter);

            try
            {
                IDbCommand command = CreateCommand(expr, conn);
                command.ExecuteNonQuery();
                // Dependent format rules and their rule data are removed after the format row, so
                // they stay when its delete throws.
                ReaderFormatRulesDB.Instance.DeleteReaderFormatRule(idReaderFormat);
                RaiseEntityChanged(ruleInfo, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(conn);
                // Passes 0 so that, if the deleted row held the default flag, it is reassigned to
                // a remaining row.
                DefaultReaderFormat(0);
            }

        }

        #endregion
    }
}
