/*
 * Reads and writes rows of tblLogonServer, each holding a logon time and a last-alive time under
 * an IdLogon. Rows become LogonServerInfo through FillLogonServerWithDataReader, and only the time
 * columns go back through the hash tables used to build insert and update expressions. Each public
 * method opens its own named connection and frees it in a finally block, so a failing query still
 * releases it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class LogonServerDB : BaseDB<LogonServerDB>
    {
        /// <summary>
        /// Missing or null columns fall back to 0 for the ID and DateTime(0) for both times.
        /// </summary>
        private static LogonServerInfo FillLogonServerWithDataReader(IDataReader dr)
        {
            var LSInfo = new LogonServerInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdLogon", 0, true),
                LogonTime = (System.DateTime)GetDataReaderItem(dr, "LogonTime", new System.DateTime(0), true),
                LastInLiveTime = (System.DateTime)GetDataReaderItem(dr, "LastInLiveTime", new System.DateTime(0), true)
            };
            return LSInfo;
        }

        /// <summary>
        /// IdLogon is left out, so the database assigns it on insert.
        /// </summary>
        private static Hashtable FillLogonServerToHashTable(LogonServerInfo log)
        {
            var hash = new Hashtable();
            AddObj2Hash(hash, "LogonTime", log.LogonTime);
            AddObj2Hash(hash, "LastInLiveTime", log.LastInLiveTime);
            return hash;
        }

        public LogonServerInfo[] GetLogonServer()
        {
            IDbConnection conn = CreateConnection("GetLogonServer");
            string expr = CreateSELECTExpr("tblLogonServer");

            IDbCommand command = CreateCommand(expr, conn);
            var channels = new List<LogonServerInfo>();
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();
                while (dr.Read())
                    channels.Add(FillLogonServerWithDataReader(dr));
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }
            return channels.ToArray();
        }

        public LogonServerInfo GetLogonServerByID(int IdLogonServer)
        {
            IDbConnection conn = CreateConnection("GetLogonServerByID");
            string flt = FilterBuilder("IdLogon", IdLogonServer, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr("tblLogonServer", flt);

            IDbCommand command = CreateCommand(expr, conn);
            // With no matching row the caller gets this default instance rather than null.
            var channel = new LogonServerInfo();
            IDataReader dr = null;
            try
            {
                dr = command.ExecuteReader();
                if (dr.Read())
                    channel = FillLogonServerWithDataReader(dr);
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }
            return channel;
        }

        public int InsertLogonServer(LogonServerInfo info)
        {
            IDbConnection conn = CreateConnection("InsertLogonServer");
            string expr = CreateINSERTExpr("tblLogonServer", FillLogonServerToHashTable(info));

            try
            {
                // When the insert affects no rows the method returns 0 and info.ID stays as it
                // was.
                if (CreateCommand(expr, conn).ExecuteNonQuery() > 0)
                {
                    // Ordering by IdLogon descending makes ExecuteScalar return the first column
                    // of the first row, the highest IdLogon, which is taken as the row just
                    // inserted; a null result becomes 0.
                    expr = CreateSELECTExpr("tblLogonServer", "IdLogon", "", "IdLogon DESC");
                    info.ID = (int)(CreateCommand(expr, conn).ExecuteScalar() ?? 0);
                    return info.ID;
                }
                else
                    return 0;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public void UpdateLogonServer(LogonServerInfo info)
        {
            IDbConnection conn = CreateConnection("UpdateLogonServer");

            string flt = FilterBuilder("IdLogon", info.ID, OperatorsEnum.Equal);

            // Only LastInLiveTime is written; the row's LogonTime is left unchanged.
            var hash = new Hashtable();
            AddObj2Hash(hash, "LastInLiveTime", info.LastInLiveTime);

            string expr = CreateUPDATEExpr("tblLogonServer", flt, hash);

            try
            {
                CreateCommand(expr, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }
    }
}
