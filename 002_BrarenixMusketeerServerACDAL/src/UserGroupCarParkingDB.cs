/*
 * Stores and reads, in table tblUserGroupCarParking, one row per user group giving its
 * description, access area, and the maximum and current car-parking counts. Every public method
 * opens its own connection through the BaseDB helpers and frees it in a finally block or a using.
 * Each row is mapped by one shared reader-to-entity method, and writes go through small Hashtables
 * of column names to values. Description/area, current count and maximum count are written by
 * separate methods. The methods that change data raise an entity-changed event after the SQL runs,
 * and the deletes read the rows first so the event can carry them.
 */
#region Using directives

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Data;
using Brarenix.Musketeer.Shared.RILShared;


#endregion Using directives


namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class UserGroupCarParkingDB : BaseDB<UserGroupCarParkingDB>, IUserGroupCarParking
    {
        #region Consts

        /// <summary>
        /// Passed to GetID together with the table and key column when a free IdUserGroup is
        /// sought.
        /// </summary>
        private const int MAX_ID = 255;

        #endregion Consts

        #region Private Methods

        /// <summary>
        /// Maps the current reader row to an entity, using 0 or an empty string as the default for
        /// each column. The int and string casts unbox, so a column of another type throws
        /// InvalidCastException. The description is localized only after all fields are set.
        /// </summary>
        private static UserGroupCarParkingInfo FillUserGroupCarParkingWithDataReader(IDataReader dr)
        {
            UserGroupCarParkingInfo grp = new UserGroupCarParkingInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdUserGroup", 0),

                tDesc = (string)GetDataReaderItem(dr, "tUserGroupDesc", string.Empty),
                iAccessAreaId = (int)GetDataReaderItem(dr, "iAccessAreaId", 0),
                iCarParkingMaxCount = (int)GetDataReaderItem(dr, "iCarParkingMaxCount", 0),
                iCarParkingCurrCount = (int)GetDataReaderItem(dr, "iCarParkingCurrCount", 0)
            };

            grp.LocalizeDescription();
            return grp;
        }

        /// <summary>
        /// Holds only the key, description and access area, so inserts and full updates built from
        /// it never write either car-parking counter; those are written by the two single-column
        /// builders below.
        /// </summary>
        private static Hashtable FilUserGroupCarParkingToHashTable(UserGroupCarParkingInfo grp)
        {
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, "IdUserGroup", grp.ID);
            AddObj2Hash(hash, "tUserGroupDesc", grp.tDesc);
            AddObj2Hash(hash, "iAccessAreaId", grp.iAccessAreaId);

            return hash;
        }

        private static Hashtable FilUserGroupCarParkingCurrCountToHashTable(UserGroupCarParkingInfo grp)
        {
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, "iCarParkingCurrCount", grp.iCarParkingCurrCount);

            return hash;
        }

        private static Hashtable FilUserGroupCarParkingMaxCountToHashTable(UserGroupCarParkingInfo grp)
        {
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, "iCarParkingMaxCount", grp.iCarParkingMaxCount);

            return hash;
        }

        #endregion Private Methods

        #region IUserGroupCarParking Members

        /// <summary>
        /// The lastInterface argument is ignored; both overloads return the same value.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID("tblUserGroupCarParking", "IdUserGroup", MAX_ID, string.Empty, false);
        }

        public UserGroupCarParkingInfo[] GetUserGroupCarParking()
        {
            List<UserGroupCarParkingInfo> userGrpCarParkingLst = new List<UserGroupCarParkingInfo>();
            IDataReader dr = null;
            IDbConnection conn = CreateConnection();
            string selectExpr = CreateSELECTExpr("tblUserGroupCarParking");

            IDbCommand selectCmd = CreateCommand(selectExpr, conn);
            try
            {
                dr = selectCmd.ExecuteReader();
                while (dr.Read())
                {
                    userGrpCarParkingLst.Add(FillUserGroupCarParkingWithDataReader(dr));
                }
            }
            finally
            {
                // The reader is closed before the connection is freed, and only if ExecuteReader
                // got far enough to assign it.
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(conn);
            }

            return userGrpCarParkingLst.ToArray();
        }

        /// <summary>
        /// Only the first matching row is read. When nothing matches, the result is a new, default
        /// UserGroupCarParkingInfo rather than null, so callers must check its ID (0) to detect a
        /// missing group.
        /// </summary>
        public UserGroupCarParkingInfo GetUserGroupCarParkingById(int IdGrp)
        {
            IDbConnection conn = CreateConnection();

            string filter = FilterBuilder("IdUserGroup", IdGrp, OperatorsEnum.Equal);
            string selectString = CreateSELECTExpr("tblUserGroupCarParking", filter);

            IDbCommand selectCmd = CreateCommand(selectString, conn);

            UserGroupCarParkingInfo grp = new UserGroupCarParkingInfo();
            IDataReader dr = null;
            try
            {
                dr = selectCmd.ExecuteReader();
                if (dr.Read())
                {
                    grp = FillUserGroupCarParkingWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                FreeConnection(conn);
            }

            return grp;
        }

        /// <summary>
        /// Despite the parameter name, IdGrp is matched against iAccessAreaId, so this returns all
        /// groups linked to one access area, or an empty array.
        /// </summary>
        public UserGroupCarParkingInfo[] GetUserGroupCarParkingByAccAreaId(int IdGrp)
        {
            IDbConnection conn = CreateConnection();

            string filter = FilterBuilder("iAccessAreaId", IdGrp, OperatorsEnum.Equal);
            string selectString = CreateSELECTExpr("tblUserGroupCarParking", filter);

            IDbCommand selectCmd = CreateCommand(selectString, conn);

            List<UserGroupCarParkingInfo> userGrpCarParkingLst = new List<UserGroupCarParkingInfo>();

            IDataReader dr = null;
            try
            {
                dr = selectCmd.ExecuteReader();
                while (dr.Read())
                {
                    userGrpCarParkingLst.Add(FillUserGroupCarParkingWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                FreeConnection(conn);
            }

            return userGrpCarParkingLst.ToArray();
        }

        public int GetUserGroupCarParkingNum()
        {
            IDbConnection conn = CreateConnection();

            string selectCount = CreateSELECTCOUNTExpr("tblUserGroupCarParking", "");

            IDbCommand selectCmdCount = CreateCommand(selectCount, conn);

            try
            {
                // An empty filter counts all rows. A null scalar becomes 0, and the cast requires
                // the provider to return a boxed int.
                return (int)(selectCmdCount.ExecuteScalar() ?? 0);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public int InsertUserGroupCarParking(UserGroupCarParkingInfo grp)
        {
            IDbConnection conn = CreateConnection();
            // ID 0 is treated as unset: nothing is inserted, 0 is returned, and the connection is
            // still freed before the early return.
            if (grp.ID == 0)
            {
                FreeConnection(conn);
                return 0;
            }
            else
            {
                string insertCommand = CreateINSERTExpr("tblUserGroupCarParking", FilUserGroupCarParkingToHashTable(grp), true);
                try
                {
                    // The event is raised and the ID returned only when the insert reports at
                    // least one affected row; otherwise the result is 0.
                    if (CreateCommand(insertCommand, conn).ExecuteNonQuery() > 0)
                    {
                        RaiseEntityChanged(grp, EntityAction.Insert);
                        return grp.ID;
                    }
                    return 0;
                }
                finally
                {
                    FreeConnection(conn);
                }
            }
        }

        public void UpdateUserGroupCarParking(UserGroupCarParkingInfo grp)
        {
            IDbConnection conn = CreateConnection();

            string filter = FilterBuilder("IdUserGroup", grp.ID, OperatorsEnum.Equal);
            string updateExpr = CreateUPDATEExpr("tblUserGroupCarParking", filter, FilUserGroupCarParkingToHashTable(grp));

            try
            {
                // The affected-row count is ignored, so the Update event fires even when no row
                // has this ID.
                CreateCommand(updateExpr, conn).ExecuteNonQuery();
                RaiseEntityChanged(grp, EntityAction.Update);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Same as the two-argument overload with hidden set to false.
        /// </summary>
        public void UpdateUserGroupCarParkingCounter(UserGroupCarParkingInfo grp)
        {
            UpdateUserGroupCarParkingCounter(grp, false);
        }

        public void UpdateUserGroupCarParkingCounter(UserGroupCarParkingInfo grp, bool hidden)
        {
            IDbConnection conn = CreateConnection();

            string filter = FilterBuilder("IdUserGroup", grp.ID, OperatorsEnum.Equal);
            // Only iCarParkingCurrCount goes into the SET list, so the description, area and
            // maximum stored in the row are left unchanged.
            Hashtable val = FilUserGroupCarParkingCurrCountToHashTable(grp);
            string updateExpr = CreateUPDATEExpr("tblUserGroupCarParking", filter, val);

            try
            {
                CreateCommand(updateExpr, conn).ExecuteNonQuery();
                // hidden is passed straight to the event, along with the explicit entity type.
                RaiseEntityChanged(grp, EntityType.UserGroupCarParking, EntityAction.Update, hidden);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public void UpdateUserGroupCarParkingMaxCounter(UserGroupCarParkingInfo grp)
        {
            IDbConnection conn = CreateConnection();

            string filter = FilterBuilder("IdUserGroup", grp.ID, OperatorsEnum.Equal);
            Hashtable val = FilUserGroupCarParkingMaxCountToHashTable(grp);
            string updateExpr = CreateUPDATEExpr("tblUserGroupCarParking", filter, val);

            try
            {
                CreateCommand(updateExpr, conn).ExecuteNonQuery();
                // The third argument is always true here, whereas the current-count update passes
                // it through from its caller.
                RaiseEntityChanged(grp, EntityAction.Update, true);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public void DeleteUserGroupCarParkingById(int grpinfoID)
        {
            // The row is fetched on its own connection before deletion so the Delete event can
            // carry its data. If the ID does not exist, the event gets a default entity.
            UserGroupCarParkingInfo grp = GetUserGroupCarParkingById(grpinfoID);
            IDbConnection conn = CreateConnection();

            string filter = FilterBuilder("IdUserGroup", grpinfoID, OperatorsEnum.Equal);

            try
            {
                var deleteExpr = CreateDELETEExpr("tblUserGroupCarParking", filter);
                CreateCommand(deleteExpr, conn).ExecuteNonQuery();

                RaiseEntityChanged(grp, EntityAction.Delete);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        public void DeleteUserGroupCarParkingByAccArea(int accId)
        {
            // Snapshot of the rows about to be deleted, taken first because afterwards the filter
            // would match nothing.
            var grpinstArr = GetUserGroupCarParkingByAccAreaId(accId);
            IDbConnection conn = CreateConnection();

            string filter = FilterBuilder("iAccessAreaId", accId, OperatorsEnum.Equal);

            try
            {
                var deleteExpr = CreateDELETEExpr("tblUserGroupCarParking", filter);
                CreateCommand(deleteExpr, conn).ExecuteNonQuery();

                // One Delete event covers the whole batch, even an empty one. Cast requires every
                // UserGroupCarParkingInfo to be a BaseEntityInfo, or ToArray throws
                // InvalidCastException.
                RaiseEntityChanged(grpinstArr.Cast<BaseEntityInfo>().ToArray(), EntityAction.Delete, false, false);

            }
            finally
            {
                FreeConnection(conn);
            }
        }
#endregion IUserGroupCarParking Members
    }
}
