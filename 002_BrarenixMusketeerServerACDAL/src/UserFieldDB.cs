/*
 * Reads and writes user field definitions in tblUserField and keeps the items of each List-type
 * field in tblUserFieldList in step, handing item rows to the UserFieldListDB singleton. Rows
 * become UserFieldInfo objects through FillUserFieldWithDataReader. Writes go through the
 * hashtable from FillIUserFieldToHashTable, which feeds the inherited INSERT and UPDATE builders.
 * Inserts take a new ID from GetFreeID before the SQL is built, then stamp that ID onto the list
 * items as their FieldId. Updates reconcile the incoming items against the stored ones, and
 * deletes also remove a field's list items and, in some paths, its employee values.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Server.ACDAL;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Reaches the other tables through BaseDB&lt;T&gt;.Instance. Each method here that runs SQL
    /// opens its own named connection and frees it in a finally block, so an exception still
    /// releases it.
    /// </summary>
    public sealed class UserFieldDB : BaseDB<UserFieldDB>, IUserField
    {
        #region Static Functions
        // Map Data Reader to Object;
        private static UserFieldInfo FillUserFieldWithDataReader(IDataReader dr)
        {
            // IdField is unboxed straight to int, so the helper must return a boxed Int32 for it.
            // eUserFieldType is unboxed to int and then cast, which also accepts a boxed
            // eUserFields such as the Text fallback given here. FieldList is not filled by this
            // mapper.
            UserFieldInfo UserFieldInfo = new UserFieldInfo
                                   {
                                       ID = (int)GetDataReaderItem(dr, "IdField", 0),
                                       eUserFieldType = (eUserFields)(int)GetDataReaderItem(dr, "eUserFieldType", eUserFields.Text),
                                       tDesc = (string)GetDataReaderItem(dr, "tDescription", String.Empty)
                                   };
            return UserFieldInfo;
        }

        /// <summary>
        /// Serializes the entity to a hashtable
        /// Used when inserting or updating for BaseDB
        /// The keys aren't necessarily equal to the columns
        /// i.e. hashtable may have unneeded parameters
        /// </summary>
        /// <param name="userField"></param>
        private static Hashtable FillIUserFieldToHashTable(UserFieldInfo userField)
        {
            // Only the three scalar columns go in; a field's list items are never part of this
            // hashtable and are written separately through UserFieldListDB.
            Hashtable hash = new Hashtable();
            AddObj2Hash(hash, "IdField", userField.ID);
            AddObj2Hash(hash, "eUserFieldType", userField.eUserFieldType);
            AddObj2Hash(hash, "tDescription", userField.tDesc);
            return hash;
        }
        #endregion

        #region IUserFieldDB Members
        /// <summary>
        /// Returns every field row. For each List-type row, a separate item query runs while this
        /// reader is still open, so a table holding N list fields costs N+1 queries.
        /// </summary>
        public UserFieldInfo[] GetUserFields()
        {
            IDbConnection dbConnection = CreateConnection("GetUserFields");
            string sql = CreateSELECTExpr("tblUserField", "", "", "IdField", 0);
            IDbCommand dbCommand = CreateCommand(sql, dbConnection);
            List<UserFieldInfo> lstUserfieldInfos = new List<UserFieldInfo>();
            IDataReader dr = null;
            try
            {
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    UserFieldInfo userfieldInfo = FillUserFieldWithDataReader(dr);

                    // Only List fields get their items loaded; other types keep whatever FieldList
                    // the entity starts with.
                    if(userfieldInfo.eUserFieldType == eUserFields.List)
                    {
                        userfieldInfo.FieldList = BaseDB<UserFieldListDB>.Instance.GetUserFieldListByField(userfieldInfo.ID);
                    }

                    lstUserfieldInfos.Add(userfieldInfo);
                }
            }
            finally
            {
                // The null check covers ExecuteReader throwing before dr is set. The reader is
                // closed before the connection is freed.
                if (dr != null) dr.Close();
                FreeConnection(dbConnection);
            }
            return lstUserfieldInfos.ToArray();
        }

        /// <summary>
        /// If no row matches, the fresh UserFieldInfo created below is returned instead of null.
        /// Unlike GetUserFields, FieldList is not loaded here even for a List field.
        /// </summary>
        public UserFieldInfo GetUserFieldByFieldID(int IdField)
        {
            IDbConnection dbConnection = CreateConnection("GetUserFieldByFieldID");
            string sql = CreateSELECTExpr("tblUserField", "", "IdField = " + IdField);
            IDbCommand dbCommand = CreateCommand(sql, dbConnection);
            IDataReader dr = null;
            UserFieldInfo userfieldInfo = new UserFieldInfo();
            
            try
            {
                dr = dbCommand.ExecuteReader();
                if (dr.Read())
                {
                    userfieldInfo = FillUserFieldWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(dbConnection);
            }
            return userfieldInfo;
        }

        /// <summary>
        /// Returns the next unused ID
        /// </summary>
        public int GetFreeID()
        {
            // Delegates to the inherited GetID with this table and its key column. The insert
            // paths call it once for each new row, just before building the INSERT.
            return GetID("tblUserField", "IdField", 10000, "", false);
        }

        /// <summary>
        /// Returns the new ID when the INSERT affects at least one row, else 0. The ID is written
        /// into the passed entity first, so the caller's object carries it even when 0 is returned.
        /// </summary>
        public int InsertUserField(UserFieldInfo userField)
        {
            //Getting Connection
            IDbConnection dbConnection = CreateConnection("InsertUserField");
            try
            {
                userField.ID = GetFreeID();

                string sql = CreateINSERTExpr("tblUserField", FillIUserFieldToHashTable(userField), true);

                if (CreateCommand(sql, dbConnection).ExecuteNonQuery() > 0)
                {
                    if (userField.eUserFieldType == eUserFields.List)
                    {
                        // Items are stored by FieldId, so they must carry the new parent ID before
                        // the bulk insert. For a List field, FieldList must be non-null or foreach
                        // throws. InsertUserFieldListList then gives each item its own IdList.
                        foreach (UserFieldListInfo userFieldList in userField.FieldList)
                        {
                            userFieldList.FieldId = userField.ID;
                        }
                        BaseDB<UserFieldListDB>.Instance.InsertUserFieldListList(userField.FieldList);
                    }
                    return userField.ID;
                }
                else
                    return 0;
            }
            finally
            {
                //Freeing Connection
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// The field row is always updated by IdField; for List fields the items are then
        /// reconciled. Example: stored items 5, 6 and 7, incoming items 6 and one with ID 0: 6 is
        /// updated, the new one is inserted, and 5 and 7 are deleted.
        /// </summary>
        public void UpdateUserField(UserFieldInfo userField)
        {
            //Getting Connection
            IDbConnection dbConnection = CreateConnection("UpdateUserField");

            //filter by id
            string filter = FilterBuilder("IdField", userField.ID, OperatorsEnum.Equal);

            //sql update
            string sql = CreateUPDATEExpr("tblUserField", filter, FillIUserFieldToHashTable(userField));
            try
            {
                ////Executing Query
                CreateCommand(sql, dbConnection).ExecuteNonQuery();

                if (userField.eUserFieldType == eUserFields.List)
                {
                    //get current user field list
                    UserFieldListInfo[] userFieldLists = BaseDB<UserFieldListDB>.Instance.GetUserFieldListByField(userField.ID);
                    // The dictionary doubles as the set of stored items not yet matched.
                    // ToDictionary throws ArgumentException if two stored rows share an IdList.
                    Dictionary<int, UserFieldListInfo> currentUserFieldLists = userFieldLists.ToDictionary(usfl => usfl.ID);

                    foreach (UserFieldListInfo userFieldList in userField.FieldList)
                    {
                        //need to add new data
                        if (userFieldList.ID == 0 || !currentUserFieldLists.ContainsKey(userFieldList.ID))
                        {
                            BaseDB<UserFieldListDB>.Instance.InsertUserFieldList(userFieldList);
                        }
                        //need to update
                        else
                        {
                            BaseDB<UserFieldListDB>.Instance.UpdateUserFieldList(userFieldList);

                            //we used this value, so we no longer need it for delete
                            currentUserFieldLists.Remove(userFieldList.ID);
                        }

                    }

                    //remove all the rest, los references
                    foreach (UserFieldListInfo userFieldListInfo in currentUserFieldLists.Values)
                    {
                        // Whatever the loop above did not match is no longer wanted and is deleted
                        // one row at a time.
                        BaseDB<UserFieldListDB>.Instance.DeleteUserFieldListByID(userFieldListInfo.ID);
                    }
                }
            }
            finally
            {
                //Freeing Connection
                FreeConnection(dbConnection);
            }
        }            

        /// <summary>
        /// Runs all inserts first, then all updates, then all deletes, each with the same steps as
        /// the single-item methods. None of the three arrays may be null, since foreach on null
        /// throws; empty arrays simply skip their phase.
        /// </summary>
        public void MassUpdateUserFields(UserFieldInfo[] toinsert, UserFieldInfo[] toupdate, UserFieldInfo[] todelete)
        {
            //Getting Connection
            IDbConnection dbConnection = CreateConnection("MassUpdateUserFields");
            try
            {
                //Insert
                foreach (UserFieldInfo userField in toinsert)
                {
                    userField.ID = GetFreeID();
                    //sql insert
                    string sql = CreateINSERTExpr("tblUserField", FillIUserFieldToHashTable(userField), false);

                    // Unlike InsertUserField, nothing is returned; each new ID is left only on its
                    // entity in toinsert.
                    if (CreateCommand(sql, dbConnection).ExecuteNonQuery() > 0)
                    {
                        if (userField.eUserFieldType == eUserFields.List)
                        {
                            foreach (UserFieldListInfo userFieldList in userField.FieldList)
                            {
                                userFieldList.FieldId = userField.ID;
                            }
                            BaseDB<UserFieldListDB>.Instance.InsertUserFieldListList(userField.FieldList);
                        }
                    }
                }

                //Update
                foreach (UserFieldInfo userField in toupdate)
                {
                    //Execute update
                    //filter by id
                    string filter = FilterBuilder("IdField", userField.ID, OperatorsEnum.Equal);
                    //sql update
                    string sql = CreateUPDATEExpr("tblUserField", filter, FillIUserFieldToHashTable(userField));
                    CreateCommand(sql, dbConnection).ExecuteNonQuery();
                    //// END:Execute update

                    if (userField.eUserFieldType == eUserFields.List)
                    {
                        //get current user field list
                        UserFieldListInfo[] userFieldLists = BaseDB<UserFieldListDB>.Instance.GetUserFieldListByField(userField.ID);
                        // Same reconciliation as UpdateUserField: matched IDs are removed from
                        // this dictionary, and the rest are deleted after the loop.
                        Dictionary<int, UserFieldListInfo> currentUserFieldLists = userFieldLists.ToDictionary(usfl => usfl.ID);

                        foreach (UserFieldListInfo userFieldList in userField.FieldList)
                        {
                            //need to add new data
                            if (userFieldList.ID == 0 || !currentUserFieldLists.ContainsKey(userFieldList.ID))
                            {
                                BaseDB<UserFieldListDB>.Instance.InsertUserFieldList(userFieldList);
                            }
                            //need to update
                            else
                            {
                                BaseDB<UserFieldListDB>.Instance.UpdateUserFieldList(userFieldList);

                                //we used this value, so we no longer need it for delete
                                currentUserFieldLists.Remove(userFieldList.ID);
                            }

                        }

                        //remove all the rest, los references
                        foreach (UserFieldListInfo userFieldListInfo in currentUserFieldLists.Values)
                        {
                            BaseDB<UserFieldListDB>.Instance.DeleteUserFieldListByID(userFieldListInfo.ID);
                        }
                    }
                }

                //Delete
                foreach (UserFieldInfo userField in todelete)
                {
                    //filter by id
                    string filter = FilterBuilder("IdField", userField.ID, OperatorsEnum.Equal);
                    //sql delete
                    string sql = CreateDELETEExpr("tblUserField", filter);
                    // The field row goes first, then its list items by FieldId, then every
                    // employee value stored for that field.
                    CreateCommand(sql, dbConnection).ExecuteNonQuery();
                    BaseDB<UserFieldListDB>.Instance.DeleteUserFieldListByFieldId(userField.ID);
                    BaseDB<EmployeeUserFieldDB>.Instance.DeleteEmployeeUserFieldByFieldId(userField.ID);
                }
            }
            finally
            {
                //Freeing Connection
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Same cascade as the delete phase of MassUpdateUserFields: field row, then its list
        /// items, then its employee values.
        /// </summary>
        public void DeleteUserFieldByID(int FieldId)
        {
            //Getting Connection
            IDbConnection dbConnection = CreateConnection("DeleteUserFieldByID");

            //filter by id
            string filter = FilterBuilder("IdField", FieldId, OperatorsEnum.Equal);
            //sql delete
            string sql = CreateDELETEExpr("tblUserField", filter);
            try
            {
                //Executing Query
                CreateCommand(sql, dbConnection).ExecuteNonQuery();

                BaseDB<UserFieldListDB>.Instance.DeleteUserFieldListByFieldId(FieldId);
                BaseDB<EmployeeUserFieldDB>.Instance.DeleteEmployeeUserFieldByFieldId(FieldId);
            }
            finally
            {
                //Freeing Connection
                FreeConnection(dbConnection);
            }
        }

        /// <summary>
        /// Removes every field row and then every list item row, not only those of List fields;
        /// employee values are not touched here.
        /// </summary>
        public void DeleteUserFields()
        {
            //Getting Connection
            IDbConnection dbConnection = CreateConnection("DeleteUserFields");
            
            //sql delete
            string sql = CreateDELETEAllExpr("tblUserField");
            try
            {
                //Executing Query
                CreateCommand(sql, dbConnection).ExecuteNonQuery();
                BaseDB<UserFieldListDB>.Instance.DeleteUserFieldList();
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
