/*
 * Maps tblUserFieldList rows, the items of List-type user fields, to UserFieldListInfo objects and
 * back. Reads go through FillUserFieldListWithDataReader; writes go through the hashtable from
 * FillIUserFieldListToHashTable, which BaseDB's expression builders consume. Both insert methods
 * overwrite the incoming ID with one from GetFreeID, so an ID set by the caller never reaches the
 * table on insert. UserFieldDB uses this class through BaseDB<UserFieldListDB>.Instance to load
 * items, reconcile them and delete them by FieldId; each method that runs SQL opens and frees its
 * own connection.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class UserFieldListDB : BaseDB<UserFieldListDB>, IUserFieldList
    {
        #region Static Functions
        // Map Data Reader to Object;
        private static UserFieldListInfo FillUserFieldListWithDataReader(IDataReader dr)
        {
            // IdList is unboxed as Int64 before narrowing, so the helper must return a boxed long
            // for that column. The 0L fallback keeps the default the same type. FieldId, by
            // contrast, is unboxed directly as Int32.
            UserFieldListInfo UserFieldListInfo = new UserFieldListInfo
                                      {
                                          ID = (Int32)(Int64)GetDataReaderItem(dr, "IdList", 0L),
                                          FieldId = (Int32)GetDataReaderItem(dr, "FieldId", 0),
                                          tDesc = (string)GetDataReaderItem(dr, "tListItem", String.Empty)
                                      };
            return UserFieldListInfo;
        }

        /// <summary>
        /// Serializes the entity to a hashtable
        /// Used when inserting or updating for BaseDB
        /// The keys aren't necessarily equal to the columns
        /// i.e. hashtable may have unneeded parameters
        /// </summary>
        /// <param name="UserFieldList"></param>
        private static Hashtable FillIUserFieldListToHashTable(UserFieldListInfo UserFieldList)
        {
            // FieldId ties the item to its parent tblUserField row. Callers must set it before an
            // insert, as UserFieldDB does for new fields.
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, "IdList", UserFieldList.ID);
            AddObj2Hash(hash, "FieldId", UserFieldList.FieldId);
            AddObj2Hash(hash, "tListItem", UserFieldList.tDesc);
            return hash;
        }
        #endregion

        #region IUserFieldListDB Members
        /// <summary>
        /// Returns items of all fields together, with no filter, and an empty array when the table
        /// is empty.
        /// </summary>
        public UserFieldListInfo[] GetUserFieldList()
        {
            IDbConnection dbConnection = CreateConnection("GetUserFieldList");
            string sql = CreateSELECTExpr("tblUserFieldList");
            IDbCommand dbCommand = CreateCommand(sql, dbConnection);
            List<UserFieldListInfo> lstUserFieldListInfos = new List<UserFieldListInfo>();
            IDataReader dr = null;
            try
            {
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    lstUserFieldListInfos.Add(FillUserFieldListWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbConnection);
            }
            return lstUserFieldListInfos.ToArray();
        }

        /// <summary>
        /// Returns only the items whose FieldId matches, or an empty array if there are none.
        /// UserFieldDB uses this both to load List fields and to find stored items during
        /// reconciliation.
        /// </summary>
        public UserFieldListInfo[] GetUserFieldListByField(int FieldId)
        {
            IDbConnection dbConnection = CreateConnection("GetUserFieldListByField");
            string sql = CreateSELECTExpr("tblUserFieldList", "", "FieldId = " + FieldId);
            IDbCommand dbCommand = CreateCommand(sql, dbConnection);
            List<UserFieldListInfo> lstUserFieldListInfos = new List<UserFieldListInfo>();
            IDataReader dr = null;
            try
            {
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    lstUserFieldListInfos.Add(FillUserFieldListWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbConnection);
            }
            return lstUserFieldListInfos.ToArray();
        }

        /// <summary>
        /// Returns the next unused ID
        /// </summary>
        public int GetFreeID()
        {
            // Uses the same inherited GetID as UserFieldDB, with this table and its IdList key
            // column.
            return GetID("tblUserFieldList", "IdList", 10000, "", false);
        }

        /// <summary>
        /// The passed entity's ID is always replaced before the INSERT. The method returns that new
        /// ID when a row was affected, else 0, though the entity keeps the new ID either way.
        /// </summary>
        public int InsertUserFieldList(UserFieldListInfo userFieldListInfo)
        {
            //Getting Connection
            IDbConnection dbConnection = CreateConnection("InsertUserFieldList");
            try
            {
                userFieldListInfo.ID = GetFreeID();
                string sql = CreateINSERTExpr("tblUserFieldList", FillIUserFieldListToHashTable(userFieldListInfo), true);
                return CreateCommand(sql, dbConnection).ExecuteNonQuery() > 0 ? userFieldListInfo.ID : 0;
            }
            finally
            {
                //Freeing Connection
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Returns the same array it received, with each element's ID replaced by a fresh one. All
        /// INSERTs run on the one connection, and their affected-row counts are ignored. An empty
        /// array runs no INSERT and is returned unchanged.
        /// </summary>
        public UserFieldListInfo[] InsertUserFieldListList(UserFieldListInfo[] userFieldListInfo)
        {
            //Getting Connection
            IDbConnection dbConnection = CreateConnection("InsertUserFieldListList");
            try
            {
                foreach (UserFieldListInfo userFieldList in userFieldListInfo)
                {
                    userFieldList.ID = GetFreeID();
                    string sql = CreateINSERTExpr("tblUserFieldList", FillIUserFieldListToHashTable(userFieldList), true);
                    CreateCommand(sql, dbConnection).ExecuteNonQuery();
                }

                return userFieldListInfo;
            }
            finally
            {
                //Freeing Connection
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Updates the row matched by IdList. If no row matches, nothing changes, because the
        /// affected-row count is ignored.
        /// </summary>
        public void UpdateUserFieldList(UserFieldListInfo userFieldListInfo)
        {
            //Getting Connection
            IDbConnection dbConnection = CreateConnection("UpdateUserFieldList");

            //filter by id
            string filter = FilterBuilder("IdList", userFieldListInfo.ID, OperatorsEnum.Equal);

            //sql update
            string sql = CreateUPDATEExpr("tblUserFieldList", filter, FillIUserFieldListToHashTable(userFieldListInfo));
            try
            {
                ////Executing Query
                CreateCommand(sql, dbConnection).ExecuteNonQuery();
            }
            finally
            {
                //Freeing Connection
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Removes every item of one field. UserFieldDB calls it after deleting the field row so
        /// that no items are left pointing at a missing FieldId.
        /// </summary>
        public void DeleteUserFieldListByFieldId(int FieldId)
        {
            //Getting Connection
            IDbConnection dbConnection = CreateConnection("DeleteUserFieldListByFieldId");

            //filter by id
            string filter = FilterBuilder("FieldId", FieldId, OperatorsEnum.Equal);

            //sql delete
            string sql = CreateDELETEExpr("tblUserFieldList", filter);
            try
            {
                ////Executing Query
                CreateCommand(sql, dbConnection).ExecuteNonQuery();
            }
            finally
            {
                //Freeing Connection
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Removes a single item by IdList. UserFieldDB uses it for stored items that no incoming
        /// item matched.
        /// </summary>
        public void DeleteUserFieldListByID(int IdList)
        {
            //Getting Connection
            IDbConnection dbConnection = CreateConnection("DeleteUserFieldListByID");

            //filter by id
            string filter = FilterBuilder("IdList", IdList, OperatorsEnum.Equal);

            //sql delete
            string sql = CreateDELETEExpr("tblUserFieldList", filter);
            try
            {
                ////Executing Query
                CreateCommand(sql, dbConnection).ExecuteNonQuery();
            }
            finally
            {
                //Freeing Connection
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Empties the whole table. UserFieldDB.DeleteUserFields calls it after removing all
        /// fields.
        /// </summary>
        public void DeleteUserFieldList()
        {
            //Getting Connection
            IDbConnection dbConnection = CreateConnection("DeleteUserFieldList");

            //sql delete
            string sql = CreateDELETEAllExpr("tblUserFieldList");
            try
            {
                ////Executing Query
                CreateCommand(sql, dbConnection).ExecuteNonQuery();
            }
            finally
            {
                //Freeing Connection
                FreeConnection(dbConnection);
            }
        }
        #endregion
    }
}
