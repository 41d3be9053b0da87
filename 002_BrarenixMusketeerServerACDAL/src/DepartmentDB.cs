/*
 * Manages departments in tblDepartment: reading them, handing out free ids, and inserting,
 * updating and deleting them, with writes reported through RaiseEntityChanged. Reads go through
 * FillDepWithDataReader, and writes go through FillDepToHashTable, which carries only the id and
 * the description. Deleting moves the department's employees in tblEmployees to department 1
 * before removing the row. GetDepartment leaves out ids from 10000 up unless bVisitor is true.
 */
using System.Collections.Generic;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Collections;
using Brarenix.Musketeer.Shared.ACCSInterface;
using System.Data;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class DepartmentDB : BaseDB<DepartmentDB>, IDepartment
    {
        /// <summary>
        /// Passed as the limit argument to GetID when a free department id is sought.
        /// </summary>
        private const int MAX_Departments = 10000000;
        private static DepartmentInfo FillDepWithDataReader(IDataReader dr)
        {
            // LocalizeDescription runs on every department built here, so every department
            // returned by the read methods has been through it.
            DepartmentInfo dep = new DepartmentInfo { ID = (int)GetDataReaderItem(dr, "IdDepartment", 0, true), tDesc = (string)GetDataReaderItem(dr, "tDescDepartment", string.Empty, true) };
            dep.LocalizeDescription();
            return dep;
        }
        /// <summary>
        /// Takes any BaseEntityInfo and copies only ID and tDesc.
        /// </summary>
        private static Hashtable FillDepToHashTable(BaseEntityInfo dep)
        {
            Hashtable hash = new Hashtable();            
            AddObj2Hash(hash, "IdDepartment", dep.ID);            
            AddObj2Hash(hash, "tDescDepartment", dep.tDesc);
            return hash;
        }
        /// <summary>
        /// The lastInterface argument is not used; this just returns GetFreeID().
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

        public int GetFreeID()
        {
            return GetID("tblDepartment", "IdDepartment", MAX_Departments, "", false);
        }

        /// <summary>
        /// if Visitor department then return visitor department or all departments
        /// if not return all departments except visitor department
        /// </summary>
        /// <param name="bVisitor">if true, visitor departments are included</param>
        public DepartmentInfo[] GetDepartment(bool bVisitor)
        {
            List<DepartmentInfo> deps = new List<DepartmentInfo>();
            IDataReader dr = null;
            IDbConnection con = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string expr = CreateSELECTExpr("tblDepartment");
            // Example: with ids 1, 5 and 10002 stored, false yields 1 and 5 and true yields all
            // three, ordered by IdDepartment in both cases.
            if (!bVisitor)
                expr = expr + " WHERE IdDepartment < " + 10000.ToString();
            expr = expr + " ORDER BY IdDepartment";
            IDbCommand cmd = CreateCommand(expr, con);
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    deps.Add(FillDepWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
            
            return deps.ToArray();
        }

        public DepartmentInfo GetDepartmentById(int IdDep)
        {
            IDbConnection con = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string strFilter = FilterBuilder("IdDepartment", IdDep, OperatorsEnum.Equal);
            string expr = CreateSELECTExpr("tblDepartment", strFilter);
            IDbCommand cmd = CreateCommand(expr, con);
            // Starts as an empty DepartmentInfo, so an unknown id returns that empty object rather
            // than null.
            DepartmentInfo saInfo = new DepartmentInfo();
            IDataReader dr = null;

            try
            {
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    saInfo = FillDepWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }

            return saInfo;
        }

        public int[] GetDepartmentsWithCards()
        {
            IDbConnection con = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string expr = CreateSELECTExpr("ViewDepartmentsWithCards");
            IDbCommand cmd = CreateCommand(expr, con);
            IDataReader dr = null;
            List<int> iDeps = new List<int>();
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    iDeps.Add(GetDataReaderItemGeneric<int>(dr, "IdDepartment", 0, false));
                }
                // The array is built before finally closes the reader and frees the connection.
                return iDeps.ToArray();
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(con);
            }
        }

        public int InsertDepartment(DepartmentInfo dep)
        {
         
                // The free id overwrites whatever ID the caller set, and the caller's object keeps
                // the new id.
                dep.ID = GetFreeID();
                return this.InsertDepartmentWithID(dep);
            
        }

        internal int InsertDepartmentWithID(DepartmentInfo dep)
        {
            IDbConnection con = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string expr = CreateINSERTExpr("tblDepartment", FillDepToHashTable(dep), true);
            try
            {
                // Returns the new id, and raises the Insert event, only when at least one row was
                // inserted; otherwise it returns 0.
                if (CreateCommand(expr, con).ExecuteNonQuery() > 0)
                {
                    RaiseEntityChanged(dep, EntityAction.Insert, false);
                    return dep.ID;
                }
                return 0;
            }
            finally
            {
                FreeConnection(con);
            }
        }

        /// <summary>
        /// Uses the caller's connection and does not free it, so the caller owns its lifetime. The
        /// Insert event is raised without checking the affected row count.
        /// </summary>
        internal void InsertDepartment(DepartmentInfo dep, IDbConnection con)
        {
            string expr = CreateINSERTExpr("tblDepartment", FillDepToHashTable(dep), true);
            CreateCommand(expr, con).ExecuteNonQuery();
            RaiseEntityChanged(dep, EntityAction.Insert, false);
        }

        public void UpdateDepartment(DepartmentInfo dep)
        {
        
            IDbConnection con = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string strFilter = FilterBuilder("IdDepartment", dep.ID, OperatorsEnum.Equal);
            string expr = CreateUPDATEExpr("tblDepartment", strFilter, FillDepToHashTable(dep));
            try
            {
                CreateCommand(expr, con).ExecuteNonQuery();
                // The Update event is raised once the command returns, even when no row has this
                // ID.
                RaiseEntityChanged(dep, EntityAction.Update, false);
            }
            finally
            {
                FreeConnection(con);
            }
        }

        public void DeleteDepartment(int depinfoID)
        {
                      
            // The department is read before anything is deleted, so the Delete event can carry its
            // data. For an unknown id this is an empty DepartmentInfo.
            DepartmentInfo dep = GetDepartmentById(depinfoID);
            IDbConnection con = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string strFilter = FilterBuilder("IdDepartment", depinfoID, OperatorsEnum.Equal);
            try
            {
                // The same IdDepartment filter is reused on tblEmployees to move that department's
                // employees to department 1 before the department row is removed, so no employee
                // is left pointing at the deleted id.
                string expr = CreateUPDATEExpr("tblEmployees", strFilter, "IdDepartment=1");
                CreateCommand(expr, con).ExecuteNonQuery();
                expr = CreateDELETEExpr("tblDepartment", strFilter);
                CreateCommand(expr, con).ExecuteNonQuery();
                RaiseEntityChanged(dep, EntityAction.Delete, false);
            }
            finally
            {
                FreeConnection(con);
            }
        }

    }
}
