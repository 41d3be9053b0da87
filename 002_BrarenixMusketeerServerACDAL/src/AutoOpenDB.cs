/*
 * Stores each employee's auto-open settings in two tables: one row per employee in tblAutoOpen
 * (output group, timezone, timer) and one row per assigned reader in tblAutoOpenReaders. Every
 * read goes through GetAutoOpens, which fetches the master rows and each employee's reader IDs in
 * one query, then splits the IDs back into the Readers array. Writes turn an entity into
 * column/value hashtables and pass them to the inherited INSERT, UPDATE and DELETE expression
 * builders. Deleting by reader touches only the child table. Deleting by output group or timezone
 * first looks up the matching employees, then removes both tables' rows for each of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class AutoOpenDB : BaseDB<AutoOpenDB>
    {

        /// <summary>
        /// Copies the master-row columns into a new entity, with the EmployeeID column becoming ID.
        /// Readers is not set here; GetAutoOpens fills it from the IdReaders column.
        /// </summary>
        private static AutoOpenInfo FillAutoOpenWithDataReader(IDataReader dr)
        {
            var info = new AutoOpenInfo
            {
                ID = (int)GetDataReaderItem(dr, "EmployeeID", 0, true),
                OutputGroupID = (int)GetDataReaderItem(dr, "OutputGroupID", 0, true),
                TimezoneID = (int)GetDataReaderItem(dr, "TimezoneID", 0, true),
                dtTimer = (DateTime)GetDataReaderItem(dr, "dtTimer", BaseEntityInfo.DEFAULT_DATE, true),
            };
            return info;
        }

        /// <summary>
        /// Builds the column-to-value map for one tblAutoOpen row, mirroring the reader mapping
        /// above. Readers is left out because reader IDs live in tblAutoOpenReaders.
        /// </summary>
        private static Hashtable FillAutoOpenToHashTable(AutoOpenInfo info)
        {
            var hash = new Hashtable();
            AddObj2Hash(hash, "EmployeeID", info.ID);
            AddObj2Hash(hash, "OutputGroupID", info.OutputGroupID);
            AddObj2Hash(hash, "TimezoneID", info.TimezoneID);
            AddObj2Hash(hash, "dtTimer", info.dtTimer);
            return hash;
        }

        private static int FillAutoOpenReaderWithDataReader(IDataReader dr)
        {
            var readerId = (int)GetDataReaderItem(dr, "ReaderID", 0, true);
            return readerId;
        }

        /// <summary>
        /// Column-to-value map for one tblAutoOpenReaders row, which links an employee to a single
        /// reader.
        /// </summary>
        private static Hashtable FillAutoOpenReaderToHashTable(int empid, int rdrid)
        {
            var hash = new Hashtable();
            AddObj2Hash(hash, "EmployeeID", empid);
            AddObj2Hash(hash, "ReaderID", rdrid);
            return hash;
        }

        public IEnumerable<AutoOpenInfo> GetAutoOpen()
        {
            return GetAutoOpens(string.Empty);
        }

        /// <summary>
        /// flt is a ready-made SQL condition appended after WHERE; an empty string returns every
        /// employee's settings.
        /// </summary>
        private IEnumerable<AutoOpenInfo> GetAutoOpens(string flt)
        {
            IDbConnection con = CreateConnection("GetAutoOpens");
            var lst = new List<AutoOpenInfo>();

            try
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("SELECT EmployeeID, OutputGroupID, TimezoneID, dtTimer, ");
                // The subquery concatenates the employee's reader IDs as ",3,7", and STUFF removes
                // the first character to give "3,7". With no reader rows the column comes back
                // empty.
                sb.Append(" STUFF((SELECT ',' + CONVERT(VARCHAR(50), ReaderID)");
                sb.Append(" FROM tblAutoOpenReaders");
                sb.Append(" WHERE tblAutoOpenReaders.EmployeeID = tblAutoOpen.EmployeeID");
                sb.Append(" FOR XML PATH('')), 1, 1, '') [IdReaders]");
                sb.Append(" FROM tblAutoOpen");
                if (!string.IsNullOrEmpty(flt))
                {
                    sb.Append(" WHERE ");
                    sb.Append(flt);
                }
                // Grouping on all four master columns keeps one result row per master row
                // alongside the per-row subquery.
                sb.Append(" GROUP BY EmployeeID, OutputGroupID, TimezoneID, dtTimer");
                sb.Append(" ORDER BY EmployeeID");

                string cmd = sb.ToString();

                using (IDbCommand sc = CreateCommand(cmd, con))
                using (IDataReader dr = sc.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var info = FillAutoOpenWithDataReader(dr);
                        var idReadersString = GetDataReaderItem(dr, "IdReaders", string.Empty, true).ToString();
                        if (!string.IsNullOrEmpty(idReadersString))
                        {
                            // Example: "3,7" becomes [3, 7]. When the string is empty, Readers
                            // keeps whatever value the entity was created with.
                            info.Readers = idReadersString.Split(',').Select((string a) => int.Parse(a)).ToArray();
                        }
                        lst.Add(info);
                    }
                }
            }
            finally
            {
                // The connection is released even when the query or parsing throws.
                FreeConnection(con);
            }

            return lst;
        }

        public AutoOpenInfo GetAutoOpenByEmployee(int empid)
        {
            string flt = FilterBuilder("EmployeeID", empid);

            // Returns the first matching row, or null when the employee has no settings.
            return GetAutoOpens(flt).FirstOrDefault();
        }

        public IEnumerable<AutoOpenInfo> GetAutoOpenByEmployees(IEnumerable<int> empIds)
        {
            // The IDs are joined as "1,2,3" to form the list for an IN condition on EmployeeID.
            string flt = FilterBuilder("EmployeeID", string.Join(",", empIds), OperatorsEnum.In);

            return GetAutoOpens(flt);
        }

        /// <summary>
        /// The master INSERT and one INSERT per reader are joined with semicolons and sent as a
        /// single batch on one connection. The master row comes first in the batch.
        /// </summary>
        public void InsertAutoOpen(AutoOpenInfo info)
        {
            try
            {
                // 1. Fill the 'Master' table.
                var sb = new System.Text.StringBuilder();
                sb.AppendFormat("{0};", CreateINSERTExpr("tblAutoOpen", FillAutoOpenToHashTable(info), true));

                // 2. Then the sub table
                foreach (int rdr in info.Readers)
                {
                    // Each reader row is keyed by info.ID, the same employee ID written to the
                    // master row.
                    sb.AppendFormat("{0};", CreateINSERTExpr("tblAutoOpenReaders", FillAutoOpenReaderToHashTable(info.ID, rdr), true));
                }
                if (sb.Length > 0)
                {
                    IDbConnection cn = CreateConnection("InsertAutoOpen");
                    try
                    {
                        using (IDbCommand cmd = cn.CreateCommand())
                        {
                            cmd.CommandText = sb.ToString();
                            cmd.ExecuteNonQuery();
                        }
                    }
                    finally
                    {
                        FreeConnection(cn);
                    }
                }
            }
            catch (Exception fail)
            {
                // Failures are logged and then rethrown, so callers can tell that the insert
                // did not complete.
                fail.ErrorLog();
                throw;
            }
        }

        /// <summary>
        /// An empty Readers array deletes the employee's settings entirely. Otherwise the master
        /// row is updated; if none existed, the whole entity is inserted instead. When the update
        /// does hit a row, the reader rows are replaced by deleting them all and inserting one per
        /// current reader.
        /// </summary>
        public void UpdateAutoOpen(AutoOpenInfo info)
        {
            // If all settings are void from selection, delete the AutoOpen settings 
            if (info.Readers.Length == 0)
            {
                DeleteAutoOpenByEmployee(info.ID);
                return;
            }

            IDbConnection con = CreateConnection("UpdateAutoOpen");
            try
            {
                string flt = FilterBuilder("EmployeeID", info.ID);
                IDbCommand cmd = CreateCommand(CreateUPDATEExpr("tblAutoOpen", flt, FillAutoOpenToHashTable(info)), con);
                // Zero affected rows means the employee had no master row yet, so InsertAutoOpen
                // writes both the master and reader rows.
                if (cmd.ExecuteNonQuery() == 0)
                {
                    InsertAutoOpen(info);
                    return;
                }

                // Now perform the delete + insert of the sub table entries.
                cmd = CreateCommand(CreateDELETEExpr("tblAutoOpenReaders", flt), con);
                cmd.ExecuteNonQuery();

                // The query is lazy, so each INSERT command is created only as the foreach below
                // reaches it, one per reader ID.
                IEnumerable<IDbCommand> sbcmdI = from rdr in info.Readers select CreateCommand(CreateINSERTExpr("tblAutoOpenReaders", FillAutoOpenReaderToHashTable(info.ID, rdr), true), con);
                foreach (IDbCommand c in sbcmdI)
                {
                    c.ExecuteNonQuery();
                }
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Removes both the master row and the reader rows in one batch. The employee ID is passed
        /// as a parameter, and the using block disposes the connection rather than calling
        /// FreeConnection.
        /// </summary>
        public void DeleteAutoOpenByEmployee(int id)
        {
            using (IDbConnection cn = CreateConnection("DeleteAutoOpenByEmployee"))
            {
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandText = @"DELETE FROM tblAutoOpen WHERE EmployeeID=@iEmployeeNum;
                                    DELETE FROM tblAutoOpenReaders WHERE EmployeeID=@iEmployeeNum;";

                    // Add Paremeters
                    cmd.Parameters.Add(CreateParameter("@iEmployeeNum", id));

                    // Execute!
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Removes this reader from every employee's list. Master rows are kept even if an employee
        /// is left with no readers.
        /// </summary>
        public void DeleteAutoOpenByReader(int id)
        {
            IDbConnection cn = CreateConnection("DeleteAutoOpenByReader");
            string flt = FilterBuilder("ReaderID", id);
            string cmdTxt = CreateDELETEExpr("tblAutoOpenReaders", flt);
            try
            {
                IDbCommand cmd = CreateCommand(cmdTxt, cn);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(cn);
            }
        }

        /// <summary>
        /// Matching employees are looked up first so each can be removed through
        /// DeleteAutoOpenByEmployee, which also clears their reader rows.
        /// </summary>
        public void DeleteAutoOpenByOutputGroup(int id)
        {
            string flt = FilterBuilder("OutputGroupID", id);

            IEnumerable<AutoOpenInfo> autoOpens = GetAutoOpens(flt);
            foreach (AutoOpenInfo autoOpenInfo in autoOpens)
            {
                DeleteAutoOpenByEmployee(autoOpenInfo.ID);
            }
        }

        public void DeleteAutoOpenByTimezone(int id)
        {
            string flt = FilterBuilder("TimezoneID", id);

            IEnumerable<AutoOpenInfo> autoOpens = GetAutoOpens(flt);
            foreach (AutoOpenInfo autoOpenInfo in autoOpens)
            {
                DeleteAutoOpenByEmployee(autoOpenInfo.ID);
            }
        }
    }
}
