/*
 * Reads and writes camera option rows in tblCameraVallafenOptions for the ICameraOptions
 * interface. FillCameraOptionsWithDataReader turns rows into CameraOptionsInfo objects.
 * FillCameraOptionsToHashTable turns objects into column/value Hashtables, which the inherited
 * CreateINSERTExpr and CreateUPDATEExpr build SQL text from. Each public method opens its own
 * connection with CreateConnection, builds a filter with FilterBuilder and FilterBuilderConcat,
 * runs one command and passes the connection to FreeConnection in a finally block, so no state is
 * kept between calls. Lookups return null or an empty array when nothing matches, and inserts take
 * their key from GetFreeID before writing.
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
	/// Represent CameraOptionsDB Table
	/// </summary>
    public sealed class CameraOptionsDB  : BaseDB<CameraOptionsDB> , ICameraOptions
	{
        /// <summary>
        /// Maps one tblCameraVallafenOptions row to a CameraOptionsInfo. Each column falls back to a
        /// default (0, false, empty string, default DateTime) when GetDataReaderItem finds no
        /// value, so a row with nulls still yields a complete object.
        /// </summary>
        private static CameraOptionsInfo FillCameraOptionsWithDataReader(IDataReader dr)
        {
            // The eCameraType column is unboxed as a byte before the enum cast, so the reader must
            // return it as a byte; a wider integer type would fail the unboxing cast.
            CameraOptionsInfo usr = new CameraOptionsInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdCameraOption", 0, true),
                bPopupMotion = (bool)GetDataReaderItem(dr, "bPopupMotion", false, true),
                bCloseByTimer = (bool)GetDataReaderItem(dr, "bCloseByTimer", false, true),
                bAudioEnabledPC = (bool)GetDataReaderItem(dr, "bAudioEnabledPC", false, true),
                bLiveVideo = (bool)GetDataReaderItem(dr, "bLiveVideo", false, true),
                bPopupVallafenRecording = (bool)GetDataReaderItem(dr, "bPopupVallafenRecording", false, true),
                CameraId = (int)GetDataReaderItem(dr, "CameraId", 0, true),
                dtTimeClose = (DateTime)GetDataReaderItem(dr, "dtTimeClose", default(DateTime), true),
                tPCName = (string)GetDataReaderItem(dr, "tPCName", string.Empty, true),
                tAudioDevicePC = (string)GetDataReaderItem(dr, "tAudioDevicePC", string.Empty, true),
                eCameraType = (eCameraType)((byte)GetDataReaderItem(dr, "eCameraType", (byte)0, true))
            };
            return usr;
        }

        /// <summary>
        /// Uses the same column names that FillCameraOptionsWithDataReader reads, so a saved object
        /// reads back with the same values. IdCameraOption is included, so an update also rewrites
        /// the key with the value it is filtered on.
        /// </summary>
        private static Hashtable FillCameraOptionsToHashTable(CameraOptionsInfo opt)
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdCameraOption", opt.ID);
            AddObj2Hash(ht, "bPopupMotion", opt.bPopupMotion);
            AddObj2Hash(ht, "bCloseByTimer", opt.bCloseByTimer);
            AddObj2Hash(ht, "bAudioEnabledPC", opt.bAudioEnabledPC);
            AddObj2Hash(ht, "bLiveVideo", opt.bLiveVideo);
            AddObj2Hash(ht, "bPopupVallafenRecording", opt.bPopupVallafenRecording);
            AddObj2Hash(ht, "CameraId", opt.CameraId);
            AddObj2Hash(ht, "dtTimeClose", opt.dtTimeClose);
            AddObj2Hash(ht, "tPCName", opt.tPCName);
            AddObj2Hash(ht, "tAudioDevicePC", opt.tAudioDevicePC);
            AddObj2Hash(ht, "eCameraType", opt.eCameraType);
            return ht;
        }
        #region ICameraOptions Members

        /// <summary>
        /// The lastInterface argument is not used; both overloads produce the same ID.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            // The free ID comes from GetID over IdCameraOption in tblCameraVallafenOptions, with
            // 10000 passed as the last argument.
            return GetID("tblCameraVallafenOptions", "IdCameraOption", 10000);
        }

        /// <summary>
        /// Returns every row of the table with no filter; an empty table gives an empty array, not
        /// null.
        /// </summary>
        public CameraOptionsInfo[] GetCameraOptions()
        {
            IDbConnection DBConnection = CreateConnection("GetCameraOptions");

            string strSelect = CreateSELECTExpr("tblCameraVallafenOptions");
            IDbCommand DBCommand = CreateCommand(strSelect, DBConnection);

            List<CameraOptionsInfo> alOptList = new List<CameraOptionsInfo>();
            IDataReader dr = null;
            try
            {
                dr = DBCommand.ExecuteReader();
                while (dr.Read())
                {
                    alOptList.Add(FillCameraOptionsWithDataReader(dr));
                }
            }
            finally
            {
                // If ExecuteReader throws, dr is still null, and this check keeps the finally
                // block from failing before the connection is freed.
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(DBConnection);
            }

            return alOptList.ToArray();
        }



        /// <summary>
        /// Returns null when no row has this ID. The return inside try still runs the finally
        /// block, so the reader is closed and the connection freed before the caller gets the
        /// object.
        /// </summary>
        public CameraOptionsInfo GetCameraOptionsById(int IdCameraOptions)
        {
            IDbConnection DBConnection = CreateConnection("GetCameraOptionsById");
            string strFilter = FilterBuilder("IdCameraOption", IdCameraOptions, OperatorsEnum.Equal);
            string strSelect = CreateSELECTExpr("tblCameraVallafenOptions", strFilter);
            IDbCommand DBCommand = CreateCommand(strSelect, DBConnection);

            IDataReader SqlDR = null;
            try
            {
                SqlDR = DBCommand.ExecuteReader();
                if (SqlDR.Read())
                {
                    return FillCameraOptionsWithDataReader(SqlDR);      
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
        /// Finds the options stored for one camera on one PC. All three conditions must match, and
        /// the enum is cast to Int32 so the filter compares its numeric value.
        /// </summary>
        public CameraOptionsInfo GetCameraOptionsByCameraAndPC(int IdCamera, string PCName, eCameraType eCameraType)
        {
            IDbConnection DBConnection = CreateConnection("GetCameraOptionsByCameraAndPC");

            string strFilter = FilterBuilder("CameraId", IdCamera, OperatorsEnum.Equal);
            strFilter = FilterBuilderConcat(strFilter, "tPCName", PCName, OperatorsEnum.Equal);
            strFilter = FilterBuilderConcat(strFilter, "eCameraType", (Int32)eCameraType, OperatorsEnum.Equal);

            // TOP 1 limits the result to a single row, so if several rows share the same camera,
            // PC name and type, only the first one the database returns is mapped.
            string strSelect = CreateSELECTExpr("tblCameraVallafenOptions", "TOP 1 *", strFilter, "");
            IDbCommand DBCommand = CreateCommand(strSelect, DBConnection);

            IDataReader SqlDR = null;
            try
            {
                SqlDR = DBCommand.ExecuteReader();
                if (SqlDR.Read())
                {
                    return FillCameraOptionsWithDataReader(SqlDR);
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
        /// Unlike GetCameraOptionsByCamera-and-PC, this does not filter on tPCName, so it returns
        /// the rows for every PC that has options for this camera and type.
        /// </summary>
        public CameraOptionsInfo[] GetCameraOptionsByCamera(int IdCamera, eCameraType eCameraType)
        {
            IDbConnection DBConnection = CreateConnection("GetCameraOptionsByCamera");

            string strFilter = FilterBuilder("CameraId", IdCamera, OperatorsEnum.Equal);
            strFilter = FilterBuilderConcat(strFilter, "eCameraType", (Int32)eCameraType, OperatorsEnum.Equal);

            string strSelect = CreateSELECTExpr("tblCameraVallafenOptions", strFilter);
            IDbCommand DBCommand = CreateCommand(strSelect, DBConnection);

            List<CameraOptionsInfo> alOptList = new List<CameraOptionsInfo>();
            IDataReader dr = null;
            try
            {
                dr = DBCommand.ExecuteReader();
                while (dr.Read())
                {
                    alOptList.Add(FillCameraOptionsWithDataReader(dr));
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

            return alOptList.ToArray();
        }



        /// <summary>
        /// Returns the new ID when the insert reports at least one affected row, and 0 otherwise.
        /// </summary>
        public int InsertCameraOptions(CameraOptionsInfo CameraOptions)
        {
            IDbConnection DBConnection = CreateConnection("InsertCameraOptions");

            // Overwrites any ID the caller set and writes the new key back into the caller's
            // object before the insert runs, so the object keeps that ID even when the method
            // returns 0.
            CameraOptions.ID = GetFreeID();
            string strInsert = CreateINSERTExpr("tblCameraVallafenOptions", FillCameraOptionsToHashTable(CameraOptions));
            try
            {
                int iResult = CreateCommand(strInsert, DBConnection).ExecuteNonQuery();
                return (iResult > 0) ? CameraOptions.ID : 0;
            }
            finally
            {
                FreeConnection(DBConnection);
            }
        }



        /// <summary>
        /// Finds the row by CameraOptions.ID and writes every mapped column. The affected-row count
        /// is discarded, so an ID with no row changes nothing and raises no error here.
        /// </summary>
        public void UpdateCameraOptions(CameraOptionsInfo CameraOptions)
        {
            IDbConnection DBConnection = CreateConnection("UpdateCameraOptions");

            string strFilter = FilterBuilder("IdCameraOption", CameraOptions.ID, OperatorsEnum.Equal);
            string strUpdate = CreateUPDATEExpr("tblCameraVallafenOptions", strFilter, FillCameraOptionsToHashTable(CameraOptions));
            try
            {
                CreateCommand(strUpdate, DBConnection).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(DBConnection);
            }
        }



        /// <summary>
        /// Removes at most the one row whose IdCameraOption matches; an unknown ID deletes nothing
        /// and is not reported.
        /// </summary>
        public void DeleteCameraOptions(int IdCameraOptions)
        {
            IDbConnection DBConnection = CreateConnection("DeleteCameraOptions");

            string strFilter = FilterBuilder("IdCameraOption", IdCameraOptions, OperatorsEnum.Equal);
            string strDelete = CreateDELETEExpr("tblCameraVallafenOptions", strFilter);
            try
            {
                CreateCommand(strDelete, DBConnection).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(DBConnection);
            }
        }

        /// <summary>
        /// Has no tPCName condition, so it removes the options of every PC for this camera and type
        /// in one statement.
        /// </summary>
        public void DeleteCameraOptionsByCamera(int IdCamera, eCameraType eCameraType)
        {
            IDbConnection DBConnection = CreateConnection("DeleteCameraOptionsByCamera");

            string strFilter = FilterBuilder("CameraId", IdCamera, OperatorsEnum.Equal);
            strFilter = FilterBuilderConcat(strFilter, "eCameraType", (Int32)eCameraType, OperatorsEnum.Equal);

            string strDelete = CreateDELETEExpr("tblCameraVallafenOptions", strFilter);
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
    }
}
