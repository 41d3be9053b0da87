/*
 * Reads and writes format rules in tblReaderFormatRule, each tied to a reader format through
 * iReaderFormatId. ReaderFormatDB uses the by-format lookup to fill a format's Formats and the
 * by-format delete when a format is removed. Updating or deleting rules also removes their rule
 * data through ReaderRuleDataDB, keyed by the rule's own ID. Each call opens its own connection
 * and frees it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class ReaderFormatRulesDB : BaseDB<ReaderFormatRulesDB>, IReaderFormatRules
    {
        private const string CTableName = "tblReaderFormatRule";

        #region Private Methods

        /// <summary>
        /// The description is read from column tRuleGUI and the ID from IdFormatRule. Missing
        /// values fall back to 0 or an empty string.
        /// </summary>
        private static ReaderFormatRuleInfo FillReaderRuleWithDataReader(IDataReader dr)
        {
            var info = new ReaderFormatRuleInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdFormatRule", 0),
                iReaderFormatId = (int)GetDataReaderItem(dr, "iReaderFormatId", 0),
                iRuleNumber = (int)GetDataReaderItem(dr, "iRuleNumber", 0),
                tDesc = (string)GetDataReaderItem(dr, "tRuleGUI", string.Empty)
            };

            return info;
        }

        /// <summary>
        /// The keys must match the column names the filler above reads, including tRuleGUI for
        /// tDesc. IdFormatRule is included, so the ID goes into INSERT and UPDATE too.
        /// </summary>
        private static Hashtable FillReaderRuleToHashTable(ReaderFormatRuleInfo info)
        {
            var hash = new Hashtable();

            AddObj2Hash(hash, "IdFormatRule", info.ID);
            AddObj2Hash(hash, "iReaderFormatId", info.iReaderFormatId);
            AddObj2Hash(hash, "iRuleNumber", info.iRuleNumber);
            AddObj2Hash(hash, "tRuleGUI", info.tDesc);

            return hash;
        }

        #endregion

        #region IReaderFormatRules Members

        /// <summary>
        /// Returns an empty array, not null, when the format has no rules. Rule data is not loaded
        /// here.
        /// </summary>
        public ReaderFormatRuleInfo[] GetReaderFormatRuleByReaderFormatId(int id)
        {
            IDbConnection conn = CreateConnection("GetReaderFormatRuleByReaderFormatId");
            string filter = FilterBuilder("iReaderFormatId", id, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr(CTableName, filter);
            IDbCommand command = CreateCommand(expr, conn);

            var ruleAssignmentArray = new List<ReaderFormatRuleInfo>();
            IDataReader dr = null;

            try
            {
                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    ruleAssignmentArray.Add(FillReaderRuleWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(conn);
            }

            return ruleAssignmentArray.ToArray();
        }

        /// <summary>
        /// Returns null when no rule has this ID, unlike ReaderFormatDB.GetReaderFormatByID, which
        /// returns a stub.
        /// </summary>
        public ReaderFormatRuleInfo GetReaderFormatRuleByID(int ID)
        {
            IDbConnection conn = CreateConnection("GetReaderFormatRuleByID");
            string filter = FilterBuilder("IdFormatRule", ID, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr(CTableName, filter);
            IDbCommand command = CreateCommand(expr, conn);
            IDataReader dr = null;
            ReaderFormatRuleInfo readerRule;
            try
            {
                dr = command.ExecuteReader();

                readerRule = dr.Read() ? FillReaderRuleWithDataReader(dr) : null;

            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(conn);
            }

            return readerRule;
        }

        /// <summary>
        /// lastInterface is ignored.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID(CTableName, "IdFormatRule", Int32.MaxValue, ""/*filter = NONE*/, false/* No Oper Field*/);
        }

        /// <summary>
        /// Replaces info.ID with a fresh ID before the INSERT and returns that ID. No rule data is
        /// written here, and the default-flag handling in ReaderFormatDB is not run.
        /// </summary>
        public int InsertReaderFormatRule(ReaderFormatRuleInfo info)
        {
            IDbConnection conn = CreateConnection("InsertReaderFormatRule");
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
            }
        }

        public void UpdateReaderFormatRule(ReaderFormatRuleInfo info)
        {
            IDbConnection conn = CreateConnection("UpdateReaderFormatRule");
            string filter = FilterBuilder("IdFormatRule", info.ID, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr(CTableName, filter, FillReaderRuleToHashTable(info));

            try
            {
                IDbCommand command = CreateCommand(expr, conn);
                command.ExecuteNonQuery();
                // The rule's data is deleted after every successful update and is not recreated
                // here. A caller that wants to keep it has to insert it again after this call.
                ReaderRuleDataDB.Instance.DeleteReaderRuleByFormatRuleId(info.ID);
                RaiseEntityChanged(info, EntityAction.Update);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Takes a reader format ID, not a rule ID, and removes every rule of that format. The
        /// rules are read before the DELETE so their IDs are still available for clearing rule data
        /// and for the change event, which carries the whole array.
        /// </summary>
        public void DeleteReaderFormatRule(int iReaderFormatId)
        {
            ReaderFormatRuleInfo[] ruleInfo = GetReaderFormatRuleByReaderFormatId(iReaderFormatId);
            IDbConnection conn = CreateConnection("DeleteReaderFormatRule");
            string filter = FilterBuilder("iReaderFormatId", iReaderFormatId, OperatorsEnum.Equal);
            string expr = CreateDELETEExpr(CTableName, filter);

            try
            {
                IDbCommand command = CreateCommand(expr, conn);
                command.ExecuteNonQuery();
                // Rule data is removed one rule at a time, after the rule rows. If the DELETE
                // throws, neither the rule data deletion nor the event happens.
                foreach (ReaderFormatRuleInfo readerFormatRuleInfo in ruleInfo)
                {
                    ReaderRuleDataDB.Instance.DeleteReaderRuleByFormatRuleId(readerFormatRuleInfo.ID);
                }

                RaiseEntityChanged(ruleInfo, EntityAction.Delete, false);
            }
            finally
            {
                FreeConnection(conn);
            }

        }

        #endregion
    }
}
