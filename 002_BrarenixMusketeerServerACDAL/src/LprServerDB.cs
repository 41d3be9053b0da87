/*
 * Reads and writes the LPR server record in tblServerLpr. An insert takes a new key from GetFreeID
 * and then writes the row through InsertLPRWithID. Reads go through the GetLPRServer overload that
 * takes a filter: it opens a connection, returns only the first row by ascending IdServerLpr, and
 * closes the reader and connection in finally. Every write gets its column values from
 * FillLprToHashTable and raises an entity-changed event after its statement runs.
 */
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class LprServerDB : BaseDB<LprServerDB>, ILprServer
    {
        /// <summary>
        /// Passed to GetID by GetFreeID, together with the table and key column names.
        /// </summary>
        private const int MAX_LPR = 1;

        #region ILprServer Members

        public LPRServerInfo GetLPRServer()
        {
            // A null filter selects the whole table. The query is ordered by IdServerLpr ascending
            // and only one row is read, so this returns the server with the lowest ID, or null
            // when the table is empty.
            return GetLPRServer(null);
        }

        public int InsertLPRServer(LPRServerInfo p_lprServerInfo)
        {
            // The caller's object gets the new key before the insert, so it holds that ID
            // afterwards even when the insert writes no row.
            p_lprServerInfo.ID = GetFreeID();
            return InsertLPRWithID(p_lprServerInfo);
        }

        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }
        public int GetFreeID()
        {
            return GetID("tblServerLpr", "IdServerLpr", MAX_LPR, "", false);
        }

        public void UpdateLPRServer(LPRServerInfo p_lprServerInfo)
        {
            IDbConnection wConn = CreateConnection("UpdateLPRServer");
            string flt = FilterBuilder("IdServerLpr", p_lprServerInfo.ID, OperatorsEnum.Equal);
            string s = CreateUPDATEExpr("tblServerLpr", flt, FillLprToHashTable(p_lprServerInfo));
            try
            {
                long result = CreateCommand(s, wConn).ExecuteNonQuery();
                // The Update event is raised only when at least one row matched the ID.
                if (result > 0)
                    RaiseEntityChanged(p_lprServerInfo, EntityAction.Update, false);
            }
            finally
            {
                FreeConnection(wConn);
            }
        }

        public LPRServerInfo GetLprServerById(int pLprServer)
        {
            string flt = FilterBuilder("IdServerLpr", pLprServer, OperatorsEnum.Equal);
            return this.GetLPRServer(flt);
        }

        public void DeleteLPRServer(int p_id)
        { 
            // Loaded before the delete so the Delete event can carry the record's data. For an
            // unknown ID this is null, and the event receives null.
            LPRServerInfo serverLpr = GetLprServerById(p_id);
            IDbConnection wConn = CreateConnection("DeleteLPRServer");
            string flt = FilterBuilder("IdServerLpr", p_id, OperatorsEnum.Equal);
            string s = CreateDELETEExpr("tblServerLpr", flt);
            try
            {
                CreateCommand(s, wConn).ExecuteNonQuery();
                RaiseEntityChanged(serverLpr, EntityAction.Delete, false);
            }
            finally
            {
                FreeConnection(wConn);
            }
        }
        #endregion
        /// <summary>
        /// Inserts with whatever ID the object already holds. Returns that ID when a row was
        /// written, otherwise 0.
        /// </summary>
        internal int InsertLPRWithID(LPRServerInfo p_lprServerInfo)
        {
            IDbConnection wConn = CreateConnection("InsertLPRWithID");

            string s = CreateINSERTExpr("tblServerLpr", FillLprToHashTable(p_lprServerInfo), true);
            try
            {
                if (CreateCommand(s, wConn).ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(p_lprServerInfo, EntityAction.Insert, false);
                    return p_lprServerInfo.ID;
                }
                return 0;
            }
            finally
            {
                FreeConnection(wConn);
            }
        }

        /// <summary>
        /// Maps column names to values, including the key column. The same map feeds both the
        /// INSERT and the UPDATE statements.
        /// </summary>
        private static Hashtable FillLprToHashTable(LPRServerInfo p_lprServerInfo)
        {
            Hashtable hsh = new Hashtable();
            AddObj2Hash(hsh, "IdServerLpr", p_lprServerInfo.ID);
            AddObj2Hash(hsh, "dataPlatePath", p_lprServerInfo.DataPlatePath);
            AddObj2Hash(hsh, "monitorPath", p_lprServerInfo.MonitorPath);            
            return hsh;
        }

        internal LPRServerInfo GetLPRServer(string flt)
        {
            IDbConnection wConn = CreateConnection("GetLPRServer");
            string s = CreateSELECTExpr("tblServerLpr", "", flt, "IdServerLpr", (int)Sorting.ASC);
            IDbCommand dbCmd = CreateCommand(s, wConn);
            IDataReader dr = null;
            LPRServerInfo pLprServerInfo = null;
            try
            {
                dr = dbCmd.ExecuteReader();
                if (dr.Read())
                {
                    pLprServerInfo = FillLprWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(wConn);
            }
            return pLprServerInfo;
        }


        private static LPRServerInfo FillLprWithDataReader(IDataReader dr)
        {
            // Missing values fall back to the defaults given here: 0 for the ID and an empty
            // string for both paths.
            LPRServerInfo lprServer = new LPRServerInfo
            {
                ID = GetDataReaderItemGeneric<int>(dr, "IdServerLpr", 0, true),
                DataPlatePath = GetDataReaderItemGeneric<string>(dr, "dataPlatePath", string.Empty, true),
                MonitorPath = GetDataReaderItemGeneric<string>(dr, "monitorPath", string.Empty, true),
            };


            return lprServer;
        }
    }
}
