/*
 * Maps rows of tblHikVisionDestinations, which link an IdInterlink to a camera, a video action and
 * a record period, to HikVisionDestinationInfo objects and back. Reads build the object from an
 * IDataReader and then fill tDesc from the camera data class. Writes build a column Hashtable and
 * pass it to the shared SQL builders. Every public method opens and frees its own connection in a
 * finally block, and the write methods then call DownloadDB.RaiseDownloads with their method name.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    internal sealed class HikVisionDestinationDB : BaseDB<HikVisionDestinationDB>
    {
        #region Data Convention
        /// <summary>
        /// Action is unboxed as a byte before the enum cast, and dtRecordPeriod as a DateTime, so
        /// the stored column types must match exactly or the cast throws. The listed fallbacks are
        /// RecordingStop for Action and BaseEntityInfo.DEFAULT_DATE for the period.
        /// </summary>
        private static HikVisionDestinationInfo FillHikVisionDestinationWithDataReader(IDataReader dr) //-> Fill HikVisionDestination data with data reader
        {
            HikVisionDestinationInfo idb = new HikVisionDestinationInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdInterlink", 0, true),
                iCameraID = (int)GetDataReaderItem(dr, "iCameraID", 0, true),
                Action = (eVideoAction)(byte)GetDataReaderItem(dr, "Action", (byte)eVideoAction.RecordingStop, true),
                dtRecordPeriod = (DateTime)GetDataReaderItem(dr, "dtRecordPeriod", BaseEntityInfo.DEFAULT_DATE, true)
            };
            return idb;
        }
        /// <summary>
        /// The four keys mirror the columns read above, so a value written through this table reads
        /// back into the same field.
        /// </summary>
        private static Hashtable FillHikVisionDestinationToHashTable(HikVisionDestinationInfo hol) //-> Fill HikVisionDestination data into hash table
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdInterlink", hol.ID);
            AddObj2Hash(ht, "iCameraID", hol.iCameraID);
            AddObj2Hash(ht, "Action", hol.Action);
            AddObj2Hash(ht, "dtRecordPeriod", hol.dtRecordPeriod);
            return ht;
        }
        #endregion

        #region HikVisionDestination Management
        /// <summary>
        /// Looks up one destination by IdInterlink. On no match it returns a new, unfilled
        /// HikVisionDestinationInfo, and no camera lookup is made.
        /// </summary>
        public HikVisionDestinationInfo GetHikVisionDestinationById(int id)
        {
            IDbConnection pConn = CreateConnection("GetHikVisionDestinationById");
            string tSQL = FilterBuilder("IdInterlink", id, OperatorsEnum.Equal);
            tSQL = CreateSELECTExpr("tblHikVisionDestinations", tSQL);
            IDbCommand pCmd = CreateCommand(tSQL, pConn);
            HikVisionDestinationInfo idb = new HikVisionDestinationInfo();
            IDataReader pReader = null;
            try
            {
                pReader = pCmd.ExecuteReader();
                if (pReader.Read())
                {
                    idb = FillHikVisionDestinationWithDataReader(pReader);
                    // The description comes from the camera that iCameraID points to, fetched
                    // while this reader is still open.
                    idb.tDesc = BaseDB<HikVisionCameraDB>.Instance.GetHikVisionCameraById(idb.iCameraID).tDesc;
                }
            }
            finally
            {
                // The reader is null only if ExecuteReader threw. It is closed before the
                // connection is freed.
                if (pReader != null)
                {
                    pReader.Close();
                }
                FreeConnection(pConn);
            }
            return idb;
        }

        /// <summary>
        /// Returns the caller's info.ID if the INSERT affected a row and 0 otherwise; no
        /// database-generated key is read back.
        /// </summary>
        public int InsertHikVisionDestination(HikVisionDestinationInfo info)
        {
            IDbConnection pConn = CreateConnection("InsertHikVisionDestination");
            string tSQL = CreateINSERTExpr("tblHikVisionDestinations", FillHikVisionDestinationToHashTable(info), true);
            List<DownloadInfo> DLInfo = new List<DownloadInfo>();
            try
            {
                return CreateCommand(tSQL, pConn).ExecuteNonQuery() > 0 ? info.ID : 0;
            }
            finally
            {
                FreeConnection(pConn);

                // Runs after the connection is freed and is reached even when the INSERT throws,
                // because it sits in the finally block.
                DownloadDB.Instance.RaiseDownloads(DLInfo, "InsertHikVisionDestination");
            }
        }

        /// <summary>
        /// Overwrites all mapped columns of the row with IdInterlink equal to info.ID. A missing
        /// row simply affects nothing.
        /// </summary>
        public void UpdateHikVisionDestination(HikVisionDestinationInfo info)
        {
            IDbConnection pConn = CreateConnection("UpdateHikVisionDestination");
            string tSQL = FilterBuilder("IdInterlink", info.ID, OperatorsEnum.Equal);
            tSQL = CreateUPDATEExpr("tblHikVisionDestinations", tSQL, FillHikVisionDestinationToHashTable(info));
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
                DownloadDB.Instance.RaiseDownloads(DLInfo, "UpdateHikVisionDestination");
            }
        }

        /// <summary>
        /// Removes the row with this IdInterlink, and the affected-row count is not returned.
        /// </summary>
        public void DeleteHikVisionDestination(int id)
        {
            IDbConnection pConn = CreateConnection("DeleteHikVisionDestination");
            string tSQL = FilterBuilder("IdInterlink", id, OperatorsEnum.Equal);
            tSQL = CreateDELETEExpr("tblHikVisionDestinations", tSQL);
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
                DownloadDB.Instance.RaiseDownloads(DLInfo, "DeleteHikVisionDestination");
            }
        }
        #endregion
    }
}
