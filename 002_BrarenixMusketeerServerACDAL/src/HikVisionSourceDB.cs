/*
 * Maps rows of tblHikVisionSources, each tying an IdInterlink to a camera and a camera event, to
 * HikVisionSourceInfo objects and back. The reader converter and the Hashtable converter share one
 * column set. The public methods use them for single-row select, insert, update and delete. Each
 * method owns its connection for the one statement, frees it in a finally block, and the write
 * methods then call DownloadDB.RaiseDownloads.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    internal sealed class HikVisionSourceDB : BaseDB<HikVisionSourceDB>
    {
        #region Data Convention
        /// <summary>
        /// eEvent is unboxed as a byte and then cast to eHikVisionEvent, so a column of any other
        /// stored type throws InvalidCastException. Connected is the fallback value passed for it.
        /// </summary>
        private static HikVisionSourceInfo FillHikVisionSourceWithDataReader(IDataReader dr) //-> Fill HikVisionSource data with data reader
        {
            HikVisionSourceInfo idb = new HikVisionSourceInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdInterlink", 0, true),
                eEvent = (eHikVisionEvent)(byte)GetDataReaderItem(dr, "eEvent", (byte)eHikVisionEvent.Connected, true),
                iCameraID = (int)GetDataReaderItem(dr, "iCameraID", 0, true)
            };
            return idb;
        }
        /// <summary>
        /// Keys match the columns read in FillHikVisionSourceWithDataReader. Key order does not
        /// matter because a Hashtable is unordered.
        /// </summary>
        private static Hashtable FillHikVisionSourceToHashTable(HikVisionSourceInfo hol) //-> Fill HikVisionSource data into hash table
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdInterlink", hol.ID);
            AddObj2Hash(ht, "iCameraID", hol.iCameraID);
            AddObj2Hash(ht, "eEvent", hol.eEvent);
            return ht;
        }
        #endregion

        #region HikVisionSource Management
        /// <summary>
        /// Returns the matching source with tDesc taken from its camera, or a new empty
        /// HikVisionSourceInfo when no row has this IdInterlink.
        /// </summary>
        public HikVisionSourceInfo GetHikVisionSourceById(int id)
        {
            IDbConnection pConn = CreateConnection("GetHikVisionSourceById");
            string tSQL = FilterBuilder("IdInterlink", id, OperatorsEnum.Equal);
            tSQL = CreateSELECTExpr("tblHikVisionSources", tSQL);
            IDbCommand pCmd = CreateCommand(tSQL, pConn);
            HikVisionSourceInfo idb = new HikVisionSourceInfo();
            IDataReader pReader = null;
            try
            {
                pReader = pCmd.ExecuteReader();
                if (pReader.Read())
                {
                    idb = FillHikVisionSourceWithDataReader(pReader);
                    // The camera lookup uses iCameraID from the row just read and runs before
                    // pReader is closed.
                    idb.tDesc = BaseDB<HikVisionCameraDB>.Instance.GetHikVisionCameraById(idb.iCameraID).tDesc;
                }
            }
            finally
            {
                // The null check covers ExecuteReader throwing before pReader was assigned.
                if (pReader != null)
                {
                    pReader.Close();
                }
                FreeConnection(pConn);
            }
            return idb;
        }

        /// <summary>
        /// Returns info.ID on at least one affected row and 0 otherwise, so the ID stored is the
        /// one the caller put in info.
        /// </summary>
        public int InsertHikVisionSource(HikVisionSourceInfo info)
        {
            IDbConnection pConn = CreateConnection("InsertHikVisionSource");
            string tSQL = CreateINSERTExpr("tblHikVisionSources", FillHikVisionSourceToHashTable(info), true);
            List<DownloadInfo> DLInfo = new List<DownloadInfo>();
            try
            {
                return CreateCommand(tSQL, pConn).ExecuteNonQuery() > 0 ? info.ID : 0;
            }
            finally
            {
                FreeConnection(pConn);

                DownloadDB.Instance.RaiseDownloads(DLInfo, "InsertHikVisionSource");
            }
        }

        /// <summary>
        /// Writes every mapped field of info to the row matching info.ID; zero matching rows is not
        /// treated as an error.
        /// </summary>
        public void UpdateHikVisionSource(HikVisionSourceInfo info)
        {
            IDbConnection pConn = CreateConnection("UpdateHikVisionSource");
            string tSQL = FilterBuilder("IdInterlink", info.ID, OperatorsEnum.Equal);
            tSQL = CreateUPDATEExpr("tblHikVisionSources", tSQL, FillHikVisionSourceToHashTable(info));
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
                DownloadDB.Instance.RaiseDownloads(DLInfo, "UpdateHikVisionSource");

            }
        }

        /// <summary>
        /// Deletes by IdInterlink. RaiseDownloads in the finally block runs whether or not the
        /// DELETE succeeds.
        /// </summary>
        public void DeleteHikVisionSource(int ID)
        {
            IDbConnection pConn = CreateConnection("DeleteHikVisionSource");
            string tSQL = FilterBuilder("IdInterlink", ID, OperatorsEnum.Equal);
            tSQL = CreateDELETEExpr("tblHikVisionSources", tSQL);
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
                DownloadDB.Instance.RaiseDownloads(DLInfo, "DeleteHikVisionSource");
            }
        }
        #endregion
    }
}
