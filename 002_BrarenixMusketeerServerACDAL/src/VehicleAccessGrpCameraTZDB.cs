/*
 * Manages the links between a vehicle access group, an LPR camera and a time zone. Rows are
 * written to tblVehicleAccessTimeLPR but read from the view ViewVehicleAccTimeLPRCamera. Each
 * public lookup only builds a filter and passes it to the private reader, which keeps one entity
 * per ID. The public insert, update and delete methods each call DownloadDB.RaiseDownloads inside
 * finally, so it runs even after a failed statement. The internal delete methods, which other
 * data-access classes call, run their statement without it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class VehicleAccessGrpCameraTZDB : BaseDB<VehicleAccessGrpCameraTZDB>, IVehicleAccessGrpCameraTZ
    {
        private static VehicleAccessGrpCameraTZInfo FillVehicleAccessGrpCameraTZWithDataReader(IDataReader dr)
        {
            // The ID is read as a 64-bit value and narrowed to int. Each field falls back to the
            // value given here when its column holds nothing.
            VehicleAccessGrpCameraTZInfo wVehicleAccessGrpCameraTZ = new VehicleAccessGrpCameraTZInfo
            {
                ID = (int)(long)GetDataReaderItem(dr, "ID", 0L, true),
                IdVehicleAccessGroup = (int)GetDataReaderItem(dr, "IdVehicleAccessGroup", 1, true),
                IdLPRCamera = (int)GetDataReaderItem(dr, "IdLPRCamera", 0, true),
                IdTimeZone = (int)GetDataReaderItem(dr, "IdTimezone", 2, true),
                tDesc = (string)GetDataReaderItem(dr, "tDescription", string.Empty, true)                
            };
            return wVehicleAccessGrpCameraTZ;
        }

        /// <summary>
        /// The ID is left out, so inserts let the database assign it and updates never change it.
        /// </summary>
        private static Hashtable FillVehicleAccessGrpCameraTZToHashTable(VehicleAccessGrpCameraTZInfo acc)
        {
            Hashtable hsh = new Hashtable();
            AddObj2Hash(hsh, "IdVehicleAccessGroup", acc.IdVehicleAccessGroup);
            AddObj2Hash(hsh, "IdLPRCamera", acc.IdLPRCamera);
            AddObj2Hash(hsh, "IdTimeZone", acc.IdTimeZone);      
            return hsh;
        }

        #region IVehicleAccessGrpCameraTZ Members

        public VehicleAccessGrpCameraTZInfo[] GetVehicleAccessGrpCameraTZ()
        {
            // A null filter returns every link.
            return this.GetVehicleAccessGrpCameraTZ(null);
        }
        private VehicleAccessGrpCameraTZInfo[] GetVehicleAccessGrpCameraTZ(string flt)
        {
            IDbConnection wConn = CreateConnection("GetVehicleAccessGrpCameraTZ");
            string s = CreateSELECTExpr("ViewVehicleAccTimeLPRCamera", flt);
            IDbCommand dbCmd = CreateCommand(s, wConn);
            // Keyed by ID so that, when the view yields more than one row for a link, only the
            // first row read is kept. For example, rows with IDs 4, 4 and 7 produce two entities.
            Dictionary<long, VehicleAccessGrpCameraTZInfo> dicVehicleAccessGrpCameraTZ = new Dictionary<long, VehicleAccessGrpCameraTZInfo>();
            IDataReader dr = null;
            try
            {
                dr = dbCmd.ExecuteReader();
                while (dr.Read())
                {
                    // The ID column must hold a 64-bit integer, because unboxing to long fails for
                    // any other type.
                    var id = (long)dr["ID"];
                    if (!dicVehicleAccessGrpCameraTZ.ContainsKey(id))
                        dicVehicleAccessGrpCameraTZ.Add(id, VehicleAccessGrpCameraTZDB.FillVehicleAccessGrpCameraTZWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(wConn);
            }
            return dicVehicleAccessGrpCameraTZ.Values.ToArray();
        }

        /// <summary>
        /// Counts rows in ViewVehicleAccessGrpCameraTZ, which is a different view from the one the
        /// list reader queries.
        /// </summary>
        private int GetVehicleAccessGrpCameraTZNum(string flt)
        {
            IDbConnection wConn = CreateConnection("GetVehicleAccessGrpCameraTZNum");
            string s = CreateSELECTCOUNTExpr("ViewVehicleAccessGrpCameraTZ", flt);
            IDbCommand dbCmd = CreateCommand(s, wConn);
            try
            {
                // A null scalar is replaced by 0 before the cast.
                return (int)(dbCmd.ExecuteScalar() ?? 0);
            }
            finally
            {
                FreeConnection(wConn);
            }
        }

        /// <summary>
        /// VehicleAccessGroupDB uses this to fill each group's TimezoneLPR links.
        /// </summary>
        public VehicleAccessGrpCameraTZInfo[] GetCameraTZByAcc(int IdAccGrp)
        {
            string flt = FilterBuilder("IdVehicleAccessGroup", IdAccGrp, OperatorsEnum.Equal);
            return GetVehicleAccessGrpCameraTZ(flt);
        }

        public VehicleAccessGrpCameraTZInfo[] GetCameraTZByID(int ID)
        {
            string flt = FilterBuilder("ID", ID, OperatorsEnum.Equal);
            return GetVehicleAccessGrpCameraTZ(flt);
        }

        public VehicleAccessGrpCameraTZInfo[] GetCameraTZByAccTZ(int IdAccGrp, int IdTZ)
        {
            string flt = FilterBuilder("IdVehicleAccessGroup", IdAccGrp, OperatorsEnum.Equal);
            // Adds the time-zone condition joined by AND, so only links that match both the group
            // and the time zone are returned.
            flt = FilterBuilderConcat(flt, "IdTimeZone", IdTZ, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            return GetVehicleAccessGrpCameraTZ(flt);
        }
        public VehicleAccessGrpCameraTZInfo[] GetCameraTZByAllParam(int IdAccGrp, int IdTZ, int IdLPRCamera)
        {
            string flt = FilterBuilder("IdVehicleAccessGroup", IdAccGrp, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "IdTimeZone", IdTZ, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            flt = FilterBuilderConcat(flt, "IdLPRCamera", IdLPRCamera, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            return GetVehicleAccessGrpCameraTZ(flt);
        }
        public int GetCameraTZNumByAccessGroupCamera(int IdAccGrp, int IdLPRCamera)
        {
            string flt = FilterBuilder("IdVehicleAccessGroup", IdAccGrp, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "IdLPRCamera", IdLPRCamera, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);
            // Counts rows instead of loading them, giving the number of links between this group
            // and this camera.
            return GetVehicleAccessGrpCameraTZNum(flt);
        }
        public VehicleAccessGrpCameraTZInfo[] GetAccCameraNotNeverByAccTZ(int IdAccGrp)
        {
            string flt = FilterBuilder("IdVehicleAccessGroup", IdAccGrp, OperatorsEnum.Equal);
            // Excludes links whose time-zone ID is 1.
            flt = FilterBuilderConcat(flt, "IdTimeZone", 1, OperatorsEnum.NotEqual, false, null, RelationsEnum.And, true);
            return GetVehicleAccessGrpCameraTZ(flt);
        }


        public int InsertVehicleAccessGrpCameraTZ(VehicleAccessGrpCameraTZInfo wVehicleAccessGrpCameraTZ)
        {
            // Collects downloads for the internal overload. RaiseDownloads in finally runs even if
            // the insert throws.
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                return this.InsertVehicleAccessGrpCameraTZ(wVehicleAccessGrpCameraTZ, lstdwns);
            }
            finally
            {
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "InsertVehicleAccessGrpCameraTZ");
            }
        }
        internal int InsertVehicleAccessGrpCameraTZ(VehicleAccessGrpCameraTZInfo wVehicleAccessGrpCameraTZ, List<DownloadInfo> lstdwns)
        {
            IDbConnection wConn = CreateConnection("InsertVehicleAccessGrpCameraTZ");
            string s = CreateINSERTExpr("tblVehicleAccessTimeLPR", FillVehicleAccessGrpCameraTZToHashTable(wVehicleAccessGrpCameraTZ), true);
            try
            {
                CreateCommand(s, wConn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(wConn);
            }
            
            // The ID assigned by the database is read back as the highest ID matching the inserted
            // group, time zone and camera.
            VehicleAccessGrpCameraTZInfo[] inserted = GetCameraTZByAllParam(wVehicleAccessGrpCameraTZ.IdVehicleAccessGroup, wVehicleAccessGrpCameraTZ.IdTimeZone, wVehicleAccessGrpCameraTZ.IdLPRCamera);
            // If no row matches, the ID on the object is left unchanged. If matches have IDs 5 and
            // 9, the object gets 9.
            if (inserted.Length > 0)
                wVehicleAccessGrpCameraTZ.ID = inserted.Max(r => r.ID);
            return wVehicleAccessGrpCameraTZ.ID;
        }


        public VehicleAccessGrpCameraTZInfo[] InsertMassVehicleAccessGrpCameraTZ(VehicleAccessGrpCameraTZInfo[] artz)
        {
            // All inserts share this one connection. An exception from one statement stops the
            // loop, and the earlier rows stay written.
            IDbConnection wConn = CreateConnection("InsertMassVehicleAccessGrpCameraTZ");
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();

            try
            {
                foreach (string s in artz.Select(wVehicleAccessGrpCameraTZ => CreateINSERTExpr("tblVehicleAccessTimeLPR", FillVehicleAccessGrpCameraTZToHashTable(wVehicleAccessGrpCameraTZ), true)))
                {
                    CreateCommand(s, wConn).ExecuteNonQuery();
                }
            }
            finally
            {
                FreeConnection(wConn);
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "InsertMassVehicleAccessGrpCameraTZ");
            }
            // Returns the input array as passed. The entities' ID fields are not read back here.
            return artz;
        }

        public void UpdateVehicleAccessGrpCameraTZ(VehicleAccessGrpCameraTZInfo wVehicleAccessGrpCameraTZ)
        {
            IDbConnection wConn = CreateConnection("UpdateVehicleAccessGrpCameraTZ");
            // Matches by ID. The SET columns are only the group, camera and time zone.
            string flt = FilterBuilder("ID", wVehicleAccessGrpCameraTZ.ID, OperatorsEnum.Equal);
            string s = CreateUPDATEExpr("tblVehicleAccessTimeLPR", flt, FillVehicleAccessGrpCameraTZToHashTable(wVehicleAccessGrpCameraTZ));
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                CreateCommand(s, wConn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(wConn);
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "UpdateVehicleAccessGrpCameraTZ");
            }
        }

        public void DeleteVehicleAccessGrpCameraTZById(int id)
        {
            // Expects the ID to exist: an empty lookup result makes the [0] index throw before any
            // delete runs.
            DeleteVehicleAccessGrpCameraTZByTz(GetCameraTZByID(id)[0]);
        }

        /// <summary>
        /// Only the ID of the given entity is used to pick the row.
        /// </summary>
        public void DeleteVehicleAccessGrpCameraTZByTz(VehicleAccessGrpCameraTZInfo wVehicleAccessGrpCameraTZ)
        {
            IDbConnection wConn = CreateConnection("DeleteVehicleAccessGrpCameraTZByTz");
            string flt = FilterBuilder("ID", wVehicleAccessGrpCameraTZ.ID, OperatorsEnum.Equal);
            string s = CreateDELETEExpr("tblVehicleAccessTimeLPR", flt);
            List<DownloadInfo> lstdwns = new List<DownloadInfo>();
            try
            {
                CreateCommand(s, wConn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(wConn);
                BaseDB<DownloadDB>.Instance.RaiseDownloads(lstdwns, "DeleteVehicleAccessGrpCameraTZByTz");
            }
        }

        /// <summary>
        /// Removes every link for the time zone and raises no download here.
        /// </summary>
        internal void DeleteVehicleAccessGrpCameraTZByTZ(int IdTimeZone)
        {
            IDbConnection wConn = CreateConnection("DeleteVehicleAccessGrpCameraTZByTZ");
            string flt = FilterBuilder("IdTimeZone", IdTimeZone, OperatorsEnum.Equal);
            string s = CreateDELETEExpr("tblVehicleAccessTimeLPR", flt);
            try
            {
                CreateCommand(s, wConn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(wConn);
            }
        }
        /// <summary>
        /// Removes every link for the access group. DeleteVehicleAccessGroup calls this before
        /// removing the group.
        /// </summary>
        internal void DeleteVehicleAccessGrpCameraTZByAccessGroup(int IdAccessGroup)
        {
            IDbConnection wConn = CreateConnection("DeleteVehicleAccessGrpCameraTZByAccessGroup");
            string flt = FilterBuilder("IdVehicleAccessGroup", IdAccessGroup, OperatorsEnum.Equal);
            string s = CreateDELETEExpr("tblVehicleAccessTimeLPR", flt);
            try
            {
                CreateCommand(s, wConn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(wConn);
            }
        }

        #endregion
    }
}
