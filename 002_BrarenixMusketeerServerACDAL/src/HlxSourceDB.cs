/*
 * Maps rows of tblHlxSources, each linking an IdInterlink to an Hlx panel and an Hlx event type,
 * to HlxSourceInfo objects and back. The reader converter and the Hashtable converter define the
 * columns used by the select, insert, update and delete methods. Each method opens a connection
 * for a single statement and frees it in a finally block. Reads add the panel's tDesc, and writes
 * finish by calling DownloadDB.RaiseDownloads.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    internal sealed class HlxSourceDB : BaseDB<HlxSourceDB>
    {
        #region Data Convention
        /// <summary>
        /// iHlxID must come back as a short, with -1 as the fallback. eEvent must come back as a
        /// byte before the cast to eHlxEventType, with NotUsed as the fallback.
        /// </summary>
        private static HlxSourceInfo FillHlxSourceWithDataReader(IDataReader dr) //-> Fill HlxSource data with data reader
        {
            HlxSourceInfo idb = new HlxSourceInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdInterlink", 0, true),
                iHlxID = (short)GetDataReaderItem(dr, "iHlxID", (short)-1, true),
                eEvent = (eHlxEventType)(byte)GetDataReaderItem(dr, "eEvent", (byte)eHlxEventType.NotUsed, true)
            };
            return idb;
        }
        /// <summary>
        /// Keys mirror the columns read in FillHlxSourceWithDataReader, and they become the column
        /// list of the INSERT and UPDATE builders.
        /// </summary>
        private static Hashtable FillHlxSourceToHashTable(HlxSourceInfo hol) //-> Fill HlxSource data into hash table
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdInterlink", hol.ID);
            AddObj2Hash(ht, "iHlxID", hol.iHlxID);
            AddObj2Hash(ht, "eEvent", hol.eEvent);
            return ht;
        }
        #endregion

        #region HlxSource Management
        /// <summary>
        /// Looks up one source by IdInterlink. An unmatched id yields a new, unfilled HlxSourceInfo
        /// instead of null.
        /// </summary>
        public HlxSourceInfo GetHlxSourceById(int id)
        {
            IDbConnection pConn = CreateConnection("GetHlxSourceById");
            string tSQL = FilterBuilder("IdInterlink", id, OperatorsEnum.Equal);
            tSQL = CreateSELECTExpr("tblHlxSources", tSQL);
            IDbCommand pCmd = CreateCommand(tSQL, pConn);
            HlxSourceInfo idb = new HlxSourceInfo();
            IDataReader pReader = null;
            try
            {
                pReader = pCmd.ExecuteReader();
                if (pReader.Read())
                {
                    idb = FillHlxSourceWithDataReader(pReader);
                    // The description is resolved through HlxPanelDB using iHlxID, before the
                    // reader is closed.
                    idb.tDesc = BaseDB<HlxPanelDB>.Instance.GetHlxPanelInfo(idb.iHlxID).tDesc;
                }
            }
            finally
            {
                // The reader is closed first, then the connection is freed; both happen even if
                // reading threw.
                if (pReader != null)
                {
                    pReader.Close();
                }
                FreeConnection(pConn);
            }
            return idb;
        }

        /// <summary>
        /// Returns the caller's info.ID when the INSERT affected a row and 0 otherwise.
        /// </summary>
        public int InsertHlxSource(HlxSourceInfo info)
        {
            IDbConnection pConn = CreateConnection("InsertHlxSource");
            string tSQL = CreateINSERTExpr("tblHlxSources", FillHlxSourceToHashTable(info), true);
            List<DownloadInfo> DLInfo = new List<DownloadInfo>();
            try
            {
                return CreateCommand(tSQL, pConn).ExecuteNonQuery() > 0 ? info.ID : 0;
            }
            finally
            {
                FreeConnection(pConn);

                DownloadDB.Instance.RaiseDownloads(DLInfo, "InsertHlxSource");
            }
        }

        /// <summary>
        /// Updates all mapped fields on the row matching info.ID; a missing row is not reported.
        /// </summary>
        public void UpdateHlxSource(HlxSourceInfo info)
        {
            IDbConnection pConn = CreateConnection("UpdateHlxSource");
            string tSQL = FilterBuilder("IdInterlink", info.ID, OperatorsEnum.Equal);
            tSQL = CreateUPDATEExpr("tblHlxSources", tSQL, FillHlxSourceToHashTable(info));
            List<DownloadInfo> DLInfo = new List<DownloadInfo>();
            try
            {
                if (CreateCommand(tSQL, pConn).ExecuteNonQuery() > 0)
                {
                }
            }
            finally
            {
                FreeConnection(pConn);
                DownloadDB.Instance.RaiseDownloads(DLInfo, "UpdateHlxSource");

            }
        }

        /// <summary>
        /// Deletes by IdInterlink; the affected-row count is discarded.
        /// </summary>
        public void DeleteHlxSource(int ID)
        {
            IDbConnection pConn = CreateConnection("DeleteHlxSource");
            string tSQL = FilterBuilder("IdInterlink", ID, OperatorsEnum.Equal);
            tSQL = CreateDELETEExpr("tblHlxSources", tSQL);
            List<DownloadInfo> DLInfo = new List<DownloadInfo>();
            try
            {
                if (CreateCommand(tSQL, pConn).ExecuteNonQuery() > 0)
                {
                }
            }
            finally
            {
                FreeConnection(pConn);
                // Placed in the finally block after FreeConnection, so it runs even when the
                // DELETE throws.
                DownloadDB.Instance.RaiseDownloads(DLInfo, "DeleteHlxSource");
            }
        }
        #endregion
    }
}
