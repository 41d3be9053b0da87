/*
 * Stores and fetches camera snapshot records for the ICameraSnapshots interface. Rows from
 * tblCameraSnapshot and from two views are mapped by FillCameraSnapshotsWithDataReader, and
 * FillCameraSnapshotsToHashTable supplies the columns for inserts. The per-camera lookups run two
 * queries in a row on one connection and merge the results into one list. The first query reads
 * ViewSnapshotByDateAndCamera, narrowed by CameraSourceFilter. The second reads
 * ViewHlxSnapshotByDateAndCamera. The single-record lookups also load the image file named in
 * tSnapLocation into the Snapshot byte array when that file exists. Cleanup uses either
 * try/finally with FreeConnection or nested using blocks, depending on the method.
 */
#region USING DIRECTIVES;
using System;
using System.Data;
using System.Web;
using System.Collections.Generic;
using System.Collections;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
#endregion

namespace Brarenix.Musketeer.Server.ACDAL
{
	/// <summary>
	/// Represent CameraSnapshotsDB Table
	/// </summary>
    public sealed class CameraSnapshotsDB : BaseDB<CameraSnapshotsDB>, ICameraSnapshots
	{
        /// <summary>
        /// IdEvent and IdHlxEvent are unboxed as long, so those columns must come back as 64-bit
        /// values, then Convert.ToInt32 narrows them and throws OverflowException above
        /// Int32.MaxValue. The other numbers go through Convert.ToInt32 directly, so any numeric
        /// column type is accepted. EventDate and Snapshot are not set here; callers fill them when
        /// they need them.
        /// </summary>
        private static CameraSnapshotsInfo FillCameraSnapshotsWithDataReader(IDataReader dr)
        {
            CameraSnapshotsInfo snapshots = new CameraSnapshotsInfo
            {
                ID = Convert.ToInt32(GetDataReaderItem(dr, "IdAutoSnap", 0, true)),
                IdEvent = Convert.ToInt32(((long)GetDataReaderItem(dr, "IdEvent", 0L, true))),
                IdHlxEvent = Convert.ToInt32(((long)GetDataReaderItem(dr, "IdHlxEvent", 0L, true))),
                tCompName = GetDataReaderItem(dr, "tCompName", string.Empty, true).ToString(),
                CameraId = Convert.ToInt32(GetDataReaderItem(dr, "IdCamera", 0, true)),
                tSnapLocation = GetDataReaderItem(dr, "tSnapLocation", string.Empty, true).ToString(),
                AccessEventID = Convert.ToInt32(GetDataReaderItem(dr, "IdAccessEvent", 0, true)),
            };
            return snapshots;
        }

        /// <summary>
        /// IdAutoSnap is not written, so an insert leaves the key value to the database. CameraId
        /// is stored under the column name IdCamera.
        /// </summary>
        private static Hashtable FillCameraSnapshotsToHashTable(CameraSnapshotsInfo snp)
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdEvent", snp.IdEvent);
            AddObj2Hash(ht, "IdHlxEvent", snp.IdHlxEvent);
            AddObj2Hash(ht, "tSnapLocation", snp.tSnapLocation);
            AddObj2Hash(ht, "tCompName", snp.tCompName);
            AddObj2Hash(ht, "IdCamera", snp.CameraId);
            AddObj2Hash(ht, "IdAccessEvent", snp.AccessEventID);
            return ht;
        }

        #region ICameraSnapshots Members

        /// <summary>
        /// Returns every row of tblCameraSnapshot without loading any image bytes; an empty table
        /// gives an empty array.
        /// </summary>
        public CameraSnapshotsInfo[] GetCameraSnapshots()
        {
            IDbConnection DBConnection = CreateConnection("GetCameraSnapshots");

            string strSelect = CreateSELECTExpr("tblCameraSnapshot");
            IDbCommand DBCommand = CreateCommand(strSelect, DBConnection);

            List< CameraSnapshotsInfo> alCameraSnapshotsList = new List<CameraSnapshotsInfo>();
            IDataReader dr = null;
            try
            {
                dr = DBCommand.ExecuteReader();
                while (dr.Read())
                {
                    alCameraSnapshotsList.Add(FillCameraSnapshotsWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(DBConnection);
            }

            return alCameraSnapshotsList.ToArray();
        }



        /// <summary>
        /// Both date bounds are inclusive. For example, dfrom 08:00 and dto 09:00 keep an event at
        /// exactly 09:00. The eCameraType filter applies only to the first query; the second query
        /// is filtered by date and camera alone. The returned array lists all rows from the first
        /// view before any rows from the second.
        /// </summary>
        public CameraSnapshotsInfo[] GetCameraSnapshotsByCameraAndDate(int camid, DateTime dfrom, DateTime dto, eCameraType eCameraType)
        {
            IDbConnection DBConnection = CreateConnection("GetCameraSnapshotsByCameraAndDate");

            string flt = FilterBuilder("dtEventReal", dfrom, OperatorsEnum.GreaterThanOrEqual);
            flt = FilterBuilderConcat(flt, "dtEventReal", dto, OperatorsEnum.LessThanOrEqual);
            flt = FilterBuilderConcat(flt, "CameraId", camid, OperatorsEnum.Equal);
            flt = CameraSourceFilter(flt, eCameraType);


            string strSelect = CreateSELECTExpr("ViewSnapshotByDateAndCamera", flt);
            IDbCommand DBCommand = CreateCommand(strSelect, DBConnection);

            List<CameraSnapshotsInfo> alSnapshotsList = new List<CameraSnapshotsInfo>();
            IDataReader dr = null;
            try
            {
                //Pull the AC Cameras Snapshots and Events
                dr = DBCommand.ExecuteReader();
                while (dr.Read())
                {
                    CameraSnapshotsInfo snapshots = FillCameraSnapshotsWithDataReader(dr);
                    // The first view carries the event time in dtEventReal; the second loop reads
                    // it from EventDate instead.
                    snapshots.EventDate = (DateTime)GetDataReaderItem(dr, "dtEventReal", default(DateTime), true);
                    alSnapshotsList.Add(snapshots);
                }

                // The first reader is closed before the second command runs on the same
                // connection, because a connection without multiple active result sets accepts
                // only one open reader at a time. The finally block may close the second reader
                // later; closing a reader twice is allowed.
                dr.Close();

                //Pull the HLX Cameras Snapshots and Events
                flt = FilterBuilder("EventDate", dfrom, OperatorsEnum.GreaterThanOrEqual);
                // The filter text is rebuilt from nothing rather than extended, because this view
                // names its columns EventDate and IdCamera and the earlier source condition does
                // not apply to it.
                flt = FilterBuilderConcat(flt, "EventDate", dto, OperatorsEnum.LessThanOrEqual);
                flt = FilterBuilderConcat(flt, "IdCamera", camid, OperatorsEnum.Equal);
                strSelect = CreateSELECTExpr("ViewHlxSnapshotByDateAndCamera", flt);
                DBCommand = CreateCommand(strSelect, DBConnection);
                dr = DBCommand.ExecuteReader();
                while (dr.Read())
                {
                    CameraSnapshotsInfo snapshots = FillCameraSnapshotsWithDataReader(dr);
                    snapshots.EventDate = (DateTime)GetDataReaderItem(dr, "EventDate", default(DateTime), true);
                    alSnapshotsList.Add(snapshots);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(DBConnection);
            }

            return alSnapshotsList.ToArray();
        }


        /// <summary>
        /// Works like GetCameraSnapshotsByCameraAndDate without the date bounds. eCameraType again
        /// narrows only the first query, and rows from the first view come first in the result.
        /// </summary>
        public CameraSnapshotsInfo[] GetCameraSnapshotsByCamera(int camid, eCameraType eCameraType)
        {
            IDbConnection DBConnection = CreateConnection("GetCameraSnapshotsByCamera");

            string flt = FilterBuilder("CameraId", camid, OperatorsEnum.Equal);
            flt = CameraSourceFilter(flt, eCameraType);

            string strSelect = CreateSELECTExpr("ViewSnapshotByDateAndCamera", flt);
            IDbCommand DBCommand = CreateCommand(strSelect, DBConnection);

            List<CameraSnapshotsInfo> alSnapshotsList = new List<CameraSnapshotsInfo>();
            IDataReader dr = null;
            try
            {
                //Pull the AC Cameras Snapshots and Events
                dr = DBCommand.ExecuteReader();
                while (dr.Read())
                {
                    CameraSnapshotsInfo snapshots = FillCameraSnapshotsWithDataReader(dr);
                    snapshots.EventDate = (DateTime)GetDataReaderItem(dr, "dtEventReal", default(DateTime), true);
                    alSnapshotsList.Add(snapshots);
                }

                // Must close before the next ExecuteReader on this connection, for the same
                // single-open-reader reason as in the date-range lookup.
                dr.Close();


                //Pull the HLX Cameras Snapshots and Events
                flt = FilterBuilder("IdCamera", camid, OperatorsEnum.Equal);
                // The second query reuses DBConnection and the dr variable, so the finally block
                // closes whichever reader is still open.
                strSelect = CreateSELECTExpr("ViewHlxSnapshotByDateAndCamera", flt);
                DBCommand = CreateCommand(strSelect, DBConnection);
                dr = DBCommand.ExecuteReader();
                while (dr.Read())
                {
                    CameraSnapshotsInfo snapshots = FillCameraSnapshotsWithDataReader(dr);
                    snapshots.EventDate = (DateTime)GetDataReaderItem(dr, "EventDate", default(DateTime), true);
                    alSnapshotsList.Add(snapshots);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(DBConnection);
            }

            return alSnapshotsList.ToArray();
        }

        
        /// <summary>
        /// Returns null when no row has this IdAutoSnap. tempArray is used only for its type, so
        /// ConvertTo is asked for a byte[].
        /// </summary>
        public CameraSnapshotsInfo GetCameraSnapshotsById(int IdCameraSnapshots)
        {
            IDbConnection DBConnection = CreateConnection("GetCameraSnapshotsById");

            string strFilter = FilterBuilder("IdAutoSnap", IdCameraSnapshots, OperatorsEnum.Equal); 
            string strSelect = CreateSELECTExpr("tblCameraSnapshot", strFilter);
            IDbCommand DBCommand = CreateCommand(strSelect, DBConnection);

            IDataReader SqlDR = null;
            byte[] tempArray = new byte[0];
            try
            {
                SqlDR = DBCommand.ExecuteReader();
                if (SqlDR.Read())
                {
                    CameraSnapshotsInfo usr = FillCameraSnapshotsWithDataReader(SqlDR);
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(usr.tSnapLocation);
                    // When the file named in tSnapLocation is missing, the record is still
                    // returned, and Snapshot is left unset.
                    if (fileInfo.Exists)
                    {
                        //Convert Image to Byte[]
                        System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
                        // The using block disposes the Image after conversion, which releases the
                        // file handle that Image.FromFile keeps open while the Image exists.
                        using (System.Drawing.Image image = System.Drawing.Image.FromFile(usr.tSnapLocation))
                        {
                            usr.Snapshot = (byte[])converter.ConvertTo(image, tempArray.GetType());
                        }
                    }
                    return usr;
                }
            }
            finally
            {
                if (SqlDR != null)
                {
                    SqlDR.Close();
                }
                FreeConnection(DBConnection);
            }

            return null;
        }



        /// <summary>
        /// Returns every snapshot row for the event, with no image bytes loaded; no match gives an
        /// empty array.
        /// </summary>
        public CameraSnapshotsInfo[] GetCameraSnapshotsByEventId(int IdEvent)
        {
            IDbConnection DBConnection = CreateConnection("GetCameraSnapshotsByEventId");

            string strFilter = FilterBuilder("IdEvent", IdEvent, OperatorsEnum.Equal);
            string strSelect = CreateSELECTExpr("tblCameraSnapshot", strFilter);
            IDbCommand DBCommand = CreateCommand(strSelect, DBConnection);

            IDataReader SqlDR = null;
            List<CameraSnapshotsInfo> alSnapshotsList = new List<CameraSnapshotsInfo>();
            try
            {
                SqlDR = DBCommand.ExecuteReader();
                while (SqlDR.Read())
                {
                    alSnapshotsList.Add(FillCameraSnapshotsWithDataReader(SqlDR));
                }
            }
            finally
            {
                if (SqlDR != null)
                {
                    SqlDR.Close();
                }
                FreeConnection(DBConnection);
            }

            return alSnapshotsList.ToArray();
        }



        /// <summary>
        /// Uses the connection's own CreateCommand and disposes the connection at the end of its
        /// using block instead of calling FreeConnection. The return inside the blocks still
        /// disposes the reader, command and connection. Only one row is read even if several
        /// snapshots share the access event.
        /// </summary>
        public CameraSnapshotsInfo GetCameraSnapshotByAccessEventId(int IdEvent)
        {
            using (IDbConnection DBConnection = CreateConnection("GetCameraSnapshotByAccessEventId"))
            {
                using (IDbCommand DBCommand = DBConnection.CreateCommand())
                {
                    string strFilter = FilterBuilder("IdAccessEvent", IdEvent, OperatorsEnum.Equal);
                    DBCommand.CommandText = CreateSELECTExpr("tblCameraSnapshot", "TOP 1 *", strFilter, "");

                    using (IDataReader SqlDR = DBCommand.ExecuteReader())
                    {
                        if (SqlDR.Read())
                        {
                            CameraSnapshotsInfo csnapshots = FillCameraSnapshotsWithDataReader(SqlDR);
                            System.IO.FileInfo fileInfo = new System.IO.FileInfo(csnapshots.tSnapLocation);
                            if (fileInfo.Exists)
                            {
                                //Convert Image to Byte[]
                                System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
                                using (System.Drawing.Image image = System.Drawing.Image.FromFile(csnapshots.tSnapLocation))
                                {
                                    // The as cast yields null instead of throwing if the converter
                                    // returns something other than a byte array.
                                    csnapshots.Snapshot = converter.ConvertTo(image, typeof(byte[])) as byte[];
                                }
                            }
                            return csnapshots;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first row the TOP 1 query gives back for the event, with its image loaded
        /// when the file exists, or null when the event has no snapshot.
        /// </summary>
        public CameraSnapshotsInfo GetFirstCameraSnapshotByEventId(int IdEvent)
        {
            using (IDbConnection DBConnection = CreateConnection("GetFirstCameraSnapshotByEventId"))
            {
                using (IDbCommand DBCommand = DBConnection.CreateCommand())
                {
                    string strFilter = FilterBuilder("IdEvent", IdEvent, OperatorsEnum.Equal);
                    DBCommand.CommandText = CreateSELECTExpr("tblCameraSnapshot", "TOP 1 *", strFilter, "");

                    using (IDataReader SqlDR = DBCommand.ExecuteReader())
                    {
                        if (SqlDR.Read())
                        {
                            CameraSnapshotsInfo csnapshots = FillCameraSnapshotsWithDataReader(SqlDR);
                            System.IO.FileInfo fileInfo = new System.IO.FileInfo(csnapshots.tSnapLocation);
                            if (fileInfo.Exists)
                            {
                                //Convert Image to Byte[]
                                System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
                                using (System.Drawing.Image image = System.Drawing.Image.FromFile(csnapshots.tSnapLocation))
                                {
                                    csnapshots.Snapshot = converter.ConvertTo(image, typeof(byte[])) as byte[];
                                }
                            }
                            return csnapshots;
                        }
                    }
                }
            }
            return null;
        }
        


        /// <summary>
        /// Both IdEvent and tCompName must match, and TOP 1 keeps only one row. The image is loaded
        /// the same way as in GetCameraSnapshotsById.
        /// </summary>
        public CameraSnapshotsInfo GetCameraSnapshotsByEventIdAndPcName(int IdEvent, String PcName)
        {
            IDbConnection DBConnection = CreateConnection("GetCameraSnapshotsByEventIdAndPcName");

            string strFilter = FilterBuilder("IdEvent", IdEvent, OperatorsEnum.Equal);
            strFilter = FilterBuilderConcat(strFilter, "tCompName", PcName, OperatorsEnum.Equal);

            string strSelect = CreateSELECTExpr("tblCameraSnapshot", "TOP 1 *", strFilter, "");
            IDbCommand DBCommand = CreateCommand(strSelect, DBConnection);

            IDataReader SqlDR = null;
            byte[] tempArray = new byte[0];
            try
            {
                SqlDR = DBCommand.ExecuteReader();
                if (SqlDR.Read())
                {
                    CameraSnapshotsInfo usr = FillCameraSnapshotsWithDataReader(SqlDR);
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(usr.tSnapLocation);
                    if (fileInfo.Exists)
                    {
                        //Convert Image to Byte[]
                        System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
                        using (System.Drawing.Image image = System.Drawing.Image.FromFile(usr.tSnapLocation))
                        {
                            usr.Snapshot = (byte[])converter.ConvertTo(image, tempArray.GetType());
                        }
                    }
                    return usr;
                }
            }
            finally
            {
                if (SqlDR != null)
                {
                    SqlDR.Close();
                }
                FreeConnection(DBConnection);
            }

            return null;
        }



        /// <summary>
        /// Writes only the columns from FillCameraSnapshotsToHashTable. The key generated by the
        /// database is not read back into CameraSnapshots, and the affected-row count is discarded.
        /// </summary>
        public void InsertCameraSnapshots(CameraSnapshotsInfo CameraSnapshots)
        {
            IDbConnection DBConnection = CreateConnection("InsertCameraSnapshots");

            string strInsert = CreateINSERTExpr("tblCameraSnapshot", FillCameraSnapshotsToHashTable(CameraSnapshots));
            try
            {
                CreateCommand(strInsert, DBConnection).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(DBConnection);
            }
        }



        /// <summary>
        /// Removes only the database row; the image file at tSnapLocation is not touched.
        /// </summary>
        public void DeleteCameraSnapshots(int IdCameraSnapshots)
        {
            IDbConnection DBConnection = CreateConnection("DeleteCameraSnapshots");

            string strFilter = FilterBuilder("IdAutoSnap", IdCameraSnapshots, OperatorsEnum.Equal);
            string strDelete = CreateDELETEExpr("tblCameraSnapshot", strFilter);
            try
            {
                CreateCommand(strDelete, DBConnection).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(DBConnection);
            }
        }
        #endregion

        /// <summary>
        /// NonSelectedCamera accepts event sources 225, 226 and 227 through raw SQL appended to the
        /// filter. Vallafen accepts only the Vallafen camera source (FreeCameraVallafen). Every
        /// other type adds no condition.
        /// </summary>
        private string CameraSourceFilter(string flt, eCameraType eCameraType)
        {
            switch (eCameraType)
            {
                case eCameraType.NonSelectedCamera: //All cameras except Vallafen - hardware camera
                    // The condition is appended as raw SQL with a leading AND, so flt must already
                    // hold a condition; both callers pass in a CameraId filter first.
                    flt += " AND (iEventSource = 225 OR iEventSource = 226 OR iEventSource = 227)";
                    break;
                case eCameraType.Vallafen:
                    // This case goes through FilterBuilderConcat like the other conditions,
                    // comparing iEventSource with the numeric value of FreeCameraVallafen.
                    flt = FilterBuilderConcat(flt, "iEventSource", (int)eEventLocation.FreeCameraVallafen, OperatorsEnum.Equal);
                    break;
            }
            return flt;
        }
    }
}
