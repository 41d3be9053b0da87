using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using System.Collections;
using System.Linq;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// represents operation performed with employees fields entity
    /// </summary>
    public sealed class EmployeeUserFieldDB : BaseDB<EmployeeUserFieldDB>, IEmployeeUserField
    {
        /// <summary>
        /// create EmployeeUserFieldInfo object from the db row
        /// </summary>
        /// <param name="dr">db row</param>
        /// <returns></returns>
        static EmployeeUserFieldInfo FillEmployeeUserFieldWithDataReader(IDataReader dr)
        {
            EmployeeUserFieldInfo employeeUserFieldInfo = new EmployeeUserFieldInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdEmpField", 0),
                bValue = (bool)GetDataReaderItem(dr, "bValue", false),
                FieldId = int.Parse(GetDataReaderItem(dr, "FieldId", 0).ToString()),
                iUserId = (int)GetDataReaderItem(dr, "iUserId", 0),
                lValue = (long)GetDataReaderItem(dr, "lValue", 0L),
                tValue = (string)GetDataReaderItem(dr, "tValue", string.Empty)
            };

            return employeeUserFieldInfo;
        }

        /// <summary>
        /// create hashtable from EmployeeUserFieldInfo
        /// </summary>
        /// <param name="fiel">EmployeeUserFieldInfo</param>
        /// <returns></returns>
        private static Hashtable FillEmployeeUserFieldToHashTable(EmployeeUserFieldInfo fiel)
        {
            // Keys must be the same column names that FillEmployeeUserFieldWithDataReader reads. A
            // column added to one method but not the other is never saved or never loaded.
            // IdEmpField is included, so an update rewrites the key with its own value.
            Hashtable rt = new Hashtable();
            AddObj2Hash(rt, "IdEmpField", fiel.ID);
            AddObj2Hash(rt, "bValue", fiel.bValue);
            AddObj2Hash(rt, "FieldId", fiel.FieldId);
            AddObj2Hash(rt, "iUserId", fiel.iUserId);
            AddObj2Hash(rt, "lValue", fiel.lValue);
            AddObj2Hash(rt, "tValue", fiel.tValue);
            return rt;
        }

        /// <summary>
        /// gets array of employee user fields by filter
        /// </summary>
        /// <param name="flt">filter string</param>
        /// <returns>arrat of EmployeeUserFieldInfo</returns>
        public EmployeeUserFieldInfo[] GetEmployeeUserFieldByUserId(string flt = "")
        {
            // This overload takes a complete filter expression, not a user ID. A call with no
            // argument binds here and passes an empty filter. The int and IEnumerable overloads
            // build a filter and delegate here.
            IDbConnection conn = CreateConnection("GetEmployeeUserFieldByUserId");
            List<EmployeeUserFieldInfo> eUF = new List<EmployeeUserFieldInfo>();

            try
            {
                string selectCommandText = CreateSELECTExpr("tblEmployeeUserField", "", flt, "FieldId");
                using (IDbCommand selectCommand = CreateCommand(selectCommandText, conn))
                {
                    // The reader is disposed before the finally block frees the connection, so
                    // every row is copied into the list first.
                    using (IDataReader dataReader = selectCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            eUF.Add(FillEmployeeUserFieldWithDataReader(dataReader));
                        }
                    }
                }
            }
            finally
            {
                FreeConnection(conn);
            }

            return eUF.ToArray();
        }



        /// <summary>
        /// gets array of employee user fields by user ID
        /// </summary>
        /// <param name="IdUser">user ID</param>
        /// <returns>array of EmployeeUserFieldInfos</returns>
        public EmployeeUserFieldInfo[] GetEmployeeUserFieldByUserId(int IdUser)
        {
            string filter = FilterBuilder("iUserId", IdUser, OperatorsEnum.Equal);
            return GetEmployeeUserFieldByUserId(filter);
        }

        /// <summary>
        /// gets array of employee user fields by list of IDs
        /// </summary>
        /// <param name="IdUsers">IDs</param>
        /// <returns>array of IDs</returns>
        public EmployeeUserFieldInfo[] GetEmployeeUserFieldByUserIds(IEnumerable<int> IdUsers)
        {
            // IDs are joined with commas, e.g. {3, 7} becomes "3,7". An empty sequence gives an
            // empty string.
            string filter = FilterBuilder("iUserId", string.Join(",", IdUsers), OperatorsEnum.In);
            return GetEmployeeUserFieldByUserId(filter);
        }

        /// <summary>
        /// gets free ID
        /// </summary>
        /// <param name="lastInterface">LastInterfaces</param>
        /// <returns>free ID</returns>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        /// <summary>
        /// gets free ID
        /// </summary>        
        /// <returns>free ID</returns>
        public int GetFreeID()
        {
            return GetID("tblEmployeeUserField", "IdEmpField", 0x5f5e100, "", false);
        }

        /// <summary>
        /// insert array of employee user fields into DB
        /// </summary>
        /// <param name="field">array</param>
        /// <returns>array of inserted employee user fields</returns>
        public EmployeeUserFieldInfo[] InsertEmployeeUserFields(EmployeeUserFieldInfo[] field)
        {
            foreach (EmployeeUserFieldInfo fiel in field)
            {
                // A positive ID marks an existing row to update. A zero or negative ID is inserted
                // and gets a new ID. Elements are changed in place, and the same array is
                // returned.
                if (fiel.ID > 0)
                {
                    UpdateEmployeeUserField(fiel);
                }
                else
                {
                    // Zero is stored here when the insert affects no row.
                    fiel.ID = InsertEmployeeUserField(fiel);
                }
            }

            return field;
        }

        /// <summary>
        /// insert EmployeeUserFieldInfo
        /// </summary>
        /// <param name="field">EmployeeUserFieldInfo</param>
        /// <returns>ID of inserted object</returns>
        public int InsertEmployeeUserField(EmployeeUserFieldInfo field)
        {
            IDbConnection conn = CreateConnection("InsertEmployeeUserField");
            // Any ID already on the object is replaced by a newly allocated one before the INSERT
            // text is built, because the hashtable includes IdEmpField.
            field.ID = GetFreeID();

            string insertCommand = CreateINSERTExpr("tblEmployeeUserField", FillEmployeeUserFieldToHashTable(field));

            try
            {
                // field.ID keeps the allocated value even when 0 is returned.
                return (CreateCommand(insertCommand, conn).ExecuteNonQuery() > 0) ? field.ID : 0;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// updates EmployeeUserFieldInfo object
        /// </summary>
        /// <param name="field">EmployeeUserFieldInfo</param>
        public void UpdateEmployeeUserField(EmployeeUserFieldInfo field)
        {
            IDbConnection conn = CreateConnection("UpdateEmployeeUserField");
            string updFlt = FilterBuilder("IdEmpField", field.ID, OperatorsEnum.Equal);
            string updateCommand = CreateUPDATEExpr("tblEmployeeUserField", updFlt, FillEmployeeUserFieldToHashTable(field));

            try
            {
                CreateCommand(updateCommand, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// deletes EmployeeUserFieldInfo object
        /// </summary>
        /// <param name="FieldId">Employee user field ID</param>
        public void DeleteEmployeeUserFieldByFieldId(int FieldId)
        {
            IDbConnection conn = CreateConnection("DeleteEmployeeUserFieldByFieldId");

            // Filters on FieldId, not IdEmpField, so the rows for that field are removed for every
            // user.
            string flt = FilterBuilder("FieldId", FieldId, OperatorsEnum.Equal);
            string deleteCommand = CreateDELETEExpr("tblEmployeeUserField", flt);

            try
            {
                CreateCommand(deleteCommand, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }
   }
}
