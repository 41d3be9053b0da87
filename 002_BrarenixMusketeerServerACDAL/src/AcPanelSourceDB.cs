/*
 * Maps rows of tblAcPanelSources to AcPanelSourceInfo objects and back, and offers lookup by
 * IdInterlink, insert, update and delete. The two private converters define the column set: one
 * reads a row from an open IDataReader, the other builds a column-to-value Hashtable that the
 * INSERT and UPDATE builders turn into SQL. Each public method opens its own connection, runs one
 * statement and releases the connection in a finally block. The write methods then call
 * DownloadDB.RaiseDownloads, tagged with their own method name.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    internal sealed class AcPanelSourceDB : BaseDB<AcPanelSourceDB>
    {
        #region Data Convention
        /// <summary>
        /// Each column is read with a fallback value. The nested casts unbox the returned object,
        /// so the three ID columns must come back as int and eSourceType and eEvent as byte, or the
        /// cast throws InvalidCastException. A stored byte of 2 in eSourceType, for example,
        /// becomes (eLinkSorce)2.
        /// </summary>
        private static AcPanelSourceInfo FillAcPanelSourceWithDataReader(IDataReader dr) //-> Fill ACPanel data with data reader
        {
            AcPanelSourceInfo idb = new AcPanelSourceInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdInterlink", 0, true),
                eSourceType = (eLinkSorce)(byte)GetDataReaderItem(dr, "eSourceType", (byte)eLinkSorce.None, true),
                NetworkId = (int)GetDataReaderItem(dr, "NetworkId", 0, true),
                PanelId = (int)GetDataReaderItem(dr, "PanelId", 0, true),
                SourceId = (int)GetDataReaderItem(dr, "SourceId", 0, true),
                eEvent = (eHikVisionEvent)(byte)GetDataReaderItem(dr, "eEvent", (byte)eHikVisionEvent.Connected, true)
            };
            return idb;
        }
        /// <summary>
        /// Keys must match the column names read in FillAcPanelSourceWithDataReader, because they
        /// become the column list of the INSERT and UPDATE statements. IdInterlink is part of the
        /// table passed to both builders.
        /// </summary>
        private static Hashtable FillAcPanelSourceToHashTable(AcPanelSourceInfo hol) //-> Fill ACPanel data into hash table
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdInterlink", hol.ID);
            AddObj2Hash(ht, "eSourceType", hol.eSourceType);
            AddObj2Hash(ht, "NetworkId", hol.NetworkId);
            AddObj2Hash(ht, "PanelId", hol.PanelId);
            AddObj2Hash(ht, "SourceId", hol.SourceId);			
			// eEvent is written to the table and read back by FillAcPanelSourceWithDataReader,
			// so a round trip through this class restores it.
			AddObj2Hash(ht, "eEvent", hol.eEvent);
			
            return ht;
        }
        #endregion

        #region AC Panel Management
        /// <summary>
        /// Returns the row whose IdInterlink equals id, with tDesc resolved from the linked entity.
        /// If no row matches, the caller gets the freshly constructed AcPanelSourceInfo created
        /// below rather than null.
        /// </summary>
        public AcPanelSourceInfo GetAcPanelSourceById(int id)
        {
            IDbConnection pConn = CreateConnection("GetAcPanelSourceById");
            // The IdInterlink filter is built first and then wrapped by CreateSELECTExpr together
            // with the table name.
            string tSQL = FilterBuilder("IdInterlink", id, OperatorsEnum.Equal);
            tSQL = CreateSELECTExpr("tblAcPanelSources", tSQL);
            IDbCommand pCmd = CreateCommand(tSQL, pConn);
            AcPanelSourceInfo idb = new AcPanelSourceInfo();
            IDataReader pReader = null;
            try
            {
                pReader = pCmd.ExecuteReader();
                // Only the first row is read, so IdInterlink is treated as identifying at most one
                // row.
                if (pReader.Read()) 
				{
					idb = FillAcPanelSourceWithDataReader(pReader);
					// SourceId is interpreted according to eSourceType, which picks the data class
					// that resolves the description. A type with no case here, such as None,
					// leaves tDesc untouched.
					switch (idb.eSourceType)
					{
						case eLinkSorce.Input:
                            idb.tDesc = BaseDB<InputDB>.Instance.GetInputById(idb.SourceId).tDesc;
							break;
						case eLinkSorce.Output:
                            idb.tDesc = BaseDB<OutputDB>.Instance.GetOutputById(idb.SourceId).tDesc;
							break;
						case eLinkSorce.Reader:
                            idb.tDesc = BaseDB<ReaderDB>.Instance.GetReaderById(idb.SourceId).tDesc;
							break;
						case eLinkSorce.Door:
                            idb.tDesc = BaseDB<DoorsDB>.Instance.GetDoorById(idb.SourceId).tDesc;
							break;
						case eLinkSorce.Panel:
                            idb.tDesc = BaseDB<PanelsDB>.Instance.GetPanelsById(idb.SourceId).tDesc;
							break;
						case eLinkSorce.CarParking:
                            // Each of these lookups runs while pReader is still open, before the
                            // finally block closes it.
                            idb.tDesc = BaseDB<UserGroupCarParkingDB>.Instance.GetUserGroupCarParkingById(idb.SourceId).tDesc;
							break;

					}
				}
				
            }
            finally
            {
                // pReader stays null if ExecuteReader threw, hence the check. The reader is closed
                // before the connection is handed back to FreeConnection.
                if (pReader != null)
                {
                    pReader.Close();
                }
                FreeConnection(pConn);
            }
            return idb;
        }
        
        /// <summary>
        /// Returns info.ID when at least one row was written and 0 otherwise. The ID supplied by
        /// the caller is the one reported back; no generated key is read from the database.
        /// </summary>
        public int InsertAcPanelSource(AcPanelSourceInfo info)
        {

            IDbConnection pConn = CreateConnection("InsertAcPanelSource");
            string tSQL = CreateINSERTExpr("tblAcPanelSources", FillAcPanelSourceToHashTable(info), true);
            List<DownloadInfo> DLInfo = new List<DownloadInfo>();
            try
            {
                // ExecuteNonQuery yields the affected-row count. A failing statement throws
                // instead, and the finally block still runs.
                return CreateCommand(tSQL, pConn).ExecuteNonQuery() > 0 ? info.ID : 0;
            }
            finally
            {
                FreeConnection(pConn);

                // RaiseDownloads runs after FreeConnection inside the finally block, so it is
                // called even when the INSERT throws.
                DownloadDB.Instance.RaiseDownloads(DLInfo, "InsertAcPanelSource");
            }

        }

        /// <summary>
        /// Rewrites the row matching info.ID with every mapped field of info. An ID that matches
        /// nothing affects zero rows and raises no error here.
        /// </summary>
        public void UpdateAcPanelSource(AcPanelSourceInfo info)
        {
            IDbConnection pConn = CreateConnection("UpdateAcPanelSource");
            string tSQL = FilterBuilder("IdInterlink", info.ID, OperatorsEnum.Equal);
            tSQL = CreateUPDATEExpr("tblAcPanelSources", tSQL, FillAcPanelSourceToHashTable(info));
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
                DownloadDB.Instance.RaiseDownloads(DLInfo, "UpdateAcPanelSource");

            }
        }

        /// <summary>
        /// Deletes the row whose IdInterlink equals ID; the caller is not told whether any row was
        /// removed.
        /// </summary>
        public void DeleteAcPanelSource(int ID)
        {
            IDbConnection pConn = CreateConnection("DeleteAcPanelSource");
            string tSQL = FilterBuilder("IdInterlink", ID, OperatorsEnum.Equal);
            tSQL = CreateDELETEExpr("tblAcPanelSources", tSQL);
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
                DownloadDB.Instance.RaiseDownloads(DLInfo, "DeleteAcPanelSource");
            }
        }
        #endregion
    }
}
