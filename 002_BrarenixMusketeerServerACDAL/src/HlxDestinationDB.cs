/*
 * Maps rows of tblHlxDestinations, each linking an IdInterlink to an Hlx panel and a remote
 * activation action, to HlxDestinationInfo objects and back. The private converters fix the column
 * set for reading and writing. The public methods build SQL from an IdInterlink filter or from the
 * Hashtable, run it on a connection they free in a finally block, and fill tDesc from the Hlx
 * panel data class on reads. Write methods then call DownloadDB.RaiseDownloads.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    internal sealed class HlxDestinationDB : BaseDB<HlxDestinationDB>
    {
        #region Data Convention
        /// <summary>
        /// iHlxID is unboxed as a short, so the column must hold a 16-bit value, with -1 as its
        /// fallback. Action is unboxed as a byte with NoAction as its fallback.
        /// </summary>
        private static HlxDestinationInfo FillHlxDestinationWithDataReader(IDataReader dr) //-> Fill HlxDestination data with data reader
        {
            HlxDestinationInfo idb = new HlxDestinationInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdInterlink", 0, true),
                iHlxID = (short)GetDataReaderItem(dr, "iHlxID", (short)-1, true),
                Action = (eRemoteActivationType)(byte)GetDataReaderItem(dr, "Action", (byte)eRemoteActivationType.NoAction, true)
            };
            return idb;
        }
        /// <summary>
        /// The three keys are the same column names read above, so a write followed by a read
        /// restores each field.
        /// </summary>
        private static Hashtable FillHlxDestinationToHashTable(HlxDestinationInfo hol) //-> Fill HlxDestination data into hash table
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdInterlink", hol.ID);
            AddObj2Hash(ht, "iHlxID", hol.iHlxID);
            AddObj2Hash(ht, "Action", hol.Action);
            return ht;
        }
        #endregion

        #region HlxDestination Management
        /// <summary>
        /// Returns the destination with this IdInterlink and its panel description. If no row
        /// matches, the result is a new HlxDestinationInfo and GetHlxPanelInfo is not called.
        /// </summary>
        public HlxDestinationInfo GetHlxDestinationById(int id)
        {
            IDbConnection pConn = CreateConnection("GetHlxDestinationById");
            string tSQL = FilterBuilder("IdInterlink", id, OperatorsEnum.Equal);
            tSQL = CreateSELECTExpr("tblHlxDestinations", tSQL);
            IDbCommand pCmd = CreateCommand(tSQL, pConn);
            HlxDestinationInfo idb = new HlxDestinationInfo();
            IDataReader pReader = null;
            try
            {
                pReader = pCmd.ExecuteReader();
                if (pReader.Read())
                {
                    idb = FillHlxDestinationWithDataReader(pReader);
                    // The panel is fetched by the short iHlxID read from this row, while pReader
                    // is still open.
                    idb.tDesc = BaseDB<HlxPanelDB>.Instance.GetHlxPanelInfo(idb.iHlxID).tDesc;
                }
            }
            finally
            {
                // Closing the reader before FreeConnection releases the connection it reads from;
                // pReader is null only if ExecuteReader threw.
                if (pReader != null)
                {
                    pReader.Close();
                }
                FreeConnection(pConn);
            }
            return idb;
        }

        /// <summary>
        /// The result is info.ID when a row was inserted and 0 otherwise; no key is read back from
        /// the database.
        /// </summary>
        public int InsertHlxDestination(HlxDestinationInfo info)
        {
            IDbConnection pConn = CreateConnection("InsertHlxDestination");
            string tSQL = CreateINSERTExpr("tblHlxDestinations", FillHlxDestinationToHashTable(info), true);
            List<DownloadInfo> DLInfo = new List<DownloadInfo>();
            try
            {
                return CreateCommand(tSQL, pConn).ExecuteNonQuery() > 0 ? info.ID : 0;
            }
            finally
            {
                FreeConnection(pConn);

                DownloadDB.Instance.RaiseDownloads(DLInfo, "InsertHlxDestination");
            }
        }

        /// <summary>
        /// Replaces the mapped columns of the row whose IdInterlink equals info.ID; zero affected
        /// rows passes silently.
        /// </summary>
        public void UpdateHlxDestination(HlxDestinationInfo info)
        {
            IDbConnection pConn = CreateConnection("UpdateHlxDestination");
            string tSQL = FilterBuilder("IdInterlink", info.ID, OperatorsEnum.Equal);
            tSQL = CreateUPDATEExpr("tblHlxDestinations", tSQL, FillHlxDestinationToHashTable(info));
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
                DownloadDB.Instance.RaiseDownloads(DLInfo, "UpdateHlxDestination");
            }
        }

        /// <summary>
        /// Deletes the row with IdInterlink equal to id, and the caller does not learn whether a
        /// row existed.
        /// </summary>
        public void DeleteHlxDestination(int id)
        {
            IDbConnection pConn = CreateConnection("DeleteHlxDestination");
            string tSQL = FilterBuilder("IdInterlink", id, OperatorsEnum.Equal);
            tSQL = CreateDELETEExpr("tblHlxDestinations", tSQL);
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
                DownloadDB.Instance.RaiseDownloads(DLInfo, "DeleteHlxDestination");
            }
        }
        #endregion
    }
}
