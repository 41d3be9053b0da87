/*
 * Stores vehicle access groups, each with an ID and a description, in tblVehicleAccessGroup. Reads
 * open a connection, run a SELECT and close the reader and connection in finally. The full list
 * also attaches each group's camera/time-zone links through VehicleAccessGrpCameraTZDB. Writes
 * take their column values from FillVehicleAccessGroupToHashTable and raise entity-changed events,
 * and a delete removes the group's link rows before the group itself.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class VehicleAccessGroupDB : BaseDB<VehicleAccessGroupDB>, IVehicleAccessGroup
    {
        /// <summary>
        /// Passed to GetID by GetFreeID, together with the table and key column names.
        /// </summary>
        internal const int MAX_VehicleAccessGroup = 128;

        private static VehicleAccessGroupInfo FillVehicleAccessGroupWithDataReader(IDataReader dr)
        {
            // The plain casts require the columns to hold an int and a string. Missing values fall
            // back to 0 and an empty string.
            VehicleAccessGroupInfo wVehicleAccessGroup = new VehicleAccessGroupInfo {
                ID = (int)GetDataReaderItem(dr, "IdVehicleAccessGroup", 0, true),
                tDesc = (string)GetDataReaderItem(dr, "tDescVehicleAccessGroup", string.Empty, true)
            };
            // Only groups built from a row get a localized description. The empty object that
            // GetVehicleAccessGroupById returns for an unknown ID does not.
            wVehicleAccessGroup.LocalizeDescription();

            return wVehicleAccessGroup;
        }

        /// <summary>
        /// Only the ID and description are written, so the TimezoneLPR links are never saved
        /// through this map.
        /// </summary>
        private static Hashtable FillVehicleAccessGroupToHashTable(BaseEntityInfo acc)
        {
            Hashtable hsh = new Hashtable();
            AddObj2Hash(hsh, "IdVehicleAccessGroup", acc.ID);
            AddObj2Hash(hsh, "tDescVehicleAccessGroup", acc.tDesc);
            return hsh;
        }

        #region IVehicleAccessGroup Members

        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }
        public int GetFreeID()
        {
            return this.GetID("tblVehicleAccessGroup", "IdVehicleAccessGroup", MAX_VehicleAccessGroup, "", false);
        }

        public VehicleAccessGroupInfo[] GetVehicleAccessGroup()
        {
            IDbConnection wConn = CreateConnection("GetVehicleAccessGroup");
            string s = CreateSELECTExpr("tblVehicleAccessGroup");
            IDbCommand dbCmd = CreateCommand(s, wConn);
            List<VehicleAccessGroupInfo> lstVehicleAccessGroup = new List<VehicleAccessGroupInfo>();
            IDataReader dr = null;
            try
            {
                dr = dbCmd.ExecuteReader();
                while (dr.Read())
                {
                    VehicleAccessGroupInfo wVehicleAccessGroup = VehicleAccessGroupDB.FillVehicleAccessGroupWithDataReader(dr);
                    // Each group triggers one more query for its links while this reader is still
                    // open, so N groups cost N+1 queries.
                    wVehicleAccessGroup.TimezoneLPR = BaseDB<VehicleAccessGrpCameraTZDB>.Instance.GetCameraTZByAcc(wVehicleAccessGroup.ID);
                    lstVehicleAccessGroup.Add(wVehicleAccessGroup);

                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(wConn);
            }
            return lstVehicleAccessGroup.ToArray();
        }
        public VehicleAccessGroupInfo GetVehicleAccessGroupById(int IdVehicleAccessGroup)
        {
            IDbConnection wConn = CreateConnection("GetVehicleAccessGroupById");
            string flt = FilterBuilder("IdVehicleAccessGroup", IdVehicleAccessGroup, OperatorsEnum.Equal);
            string s = CreateSELECTExpr("tblVehicleAccessGroup", flt);
            IDbCommand dbCmd = CreateCommand(s, wConn);
            // Starts as an empty object rather than null, so an unknown ID returns an object with
            // default fields.
            VehicleAccessGroupInfo wVehicleAccessGroup = new VehicleAccessGroupInfo();
            IDataReader dr = null;
            try
            {
                dr = dbCmd.ExecuteReader();
                if (dr.Read())
                {
                    wVehicleAccessGroup = VehicleAccessGroupDB.FillVehicleAccessGroupWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(wConn);
            }
            return wVehicleAccessGroup;
        }

        public DataSet GetVehicleAccessGroupDS()
        {
            IDbConnection wConn = CreateConnection("GetVehicleAccessGroupDS");
            DataSet wDataSet = new DataSet();
            string s = CreateSELECTExpr("tblVehicleAccessGroup");
            try
            {
                IDataAdapter dta = CreateAdapter(s, wConn);
                dta.Fill(wDataSet);
                // Assumes Fill produced at least one table, and renames the first one to
                // AccessGroup.
                wDataSet.Tables[0].TableName = "AccessGroup";
            }
            finally
            {
                FreeConnection(wConn);
            }
            return wDataSet;                    
        }


        public int InsertVehicleAccessGroup(VehicleAccessGroupInfo wVehicleAccessGroup)
        {
            // Replaces any ID on the caller's object with a free one before inserting.
            wVehicleAccessGroup.ID = this.GetFreeID();
            return this.InsertVehicleAccessGroupWithID(wVehicleAccessGroup);
        }

        internal int InsertVehicleAccessGroupWithID(VehicleAccessGroupInfo wVehicleAccessGroup)
        {
            IDbConnection wConn = CreateConnection("InsertVehicleAccessGroupWithID");
            string s = CreateINSERTExpr("tblVehicleAccessGroup", FillVehicleAccessGroupToHashTable(wVehicleAccessGroup), true);

            try
            {
                // Returns the ID only when a row was written. Otherwise it returns 0 and raises no
                // event.
                if (CreateCommand(s, wConn).ExecuteNonQuery() > 0)
                {
                    this.RaiseEntityChanged(wVehicleAccessGroup, EntityAction.Insert, false);
                    return wVehicleAccessGroup.ID;
                }
                return 0;
            }
            finally
            {
                FreeConnection(wConn);
            }
        }

        public void UpdateVehicleAccessGroup(VehicleAccessGroupInfo wVehicleAccessGroup)
        {
            IDbConnection wConn = CreateConnection("UpdateVehicleAccessGroup");

            string flt = FilterBuilder("IdVehicleAccessGroup", wVehicleAccessGroup.ID, OperatorsEnum.Equal);
            string s = CreateUPDATEExpr("tblVehicleAccessGroup", flt, FillVehicleAccessGroupToHashTable(wVehicleAccessGroup));

            try
            {
                CreateCommand(s, wConn).ExecuteNonQuery();
                // Raised after the statement whether or not any row matched the ID.
                RaiseEntityChanged(wVehicleAccessGroup, EntityAction.Update, false);
            }
            finally
            {
                FreeConnection(wConn);
            }
        }


        public void DeleteVehicleAccessGroup(int iVehicleAccessGroupID)
        {
            // Read before anything is deleted so the Delete event carries the group's data. An
            // unknown ID yields the empty object from GetVehicleAccessGroupById.
            VehicleAccessGroupInfo e = GetVehicleAccessGroupById(iVehicleAccessGroupID);
            IDbConnection wConn = CreateConnection("DeleteVehicleAccessGroup");
            string s;
            string flt = FilterBuilder("IdVehicleAccessGroup", iVehicleAccessGroupID, OperatorsEnum.Equal);
            try
            {
                // The group's link rows are deleted first, so no camera/time-zone row is left
                // pointing at a deleted group.
                BaseDB<VehicleAccessGrpCameraTZDB>.Instance.DeleteVehicleAccessGrpCameraTZByAccessGroup(iVehicleAccessGroupID);
                s = CreateDELETEExpr("tblVehicleAccessGroup", flt);
                CreateCommand(s, wConn).ExecuteNonQuery();
                RaiseEntityChanged(e, EntityAction.Delete, false);
            }
            finally
            {
                FreeConnection(wConn);
            }
        }
        #endregion

    }
}
