/*
 * Declares reads and writes of DepartmentInfo, reached through IACCSService.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by DepartmentDB.
    /// </summary>
    public interface IDepartment
    {
        /// <summary>
        /// The bVisitor flag is the only argument of the full read.
        /// </summary>
        DepartmentInfo[] GetDepartment(bool bVisitor);
        DepartmentInfo GetDepartmentById(int IdDep);
        /// <summary>
        /// Returns bare int ids, not DepartmentInfo records.
        /// </summary>
        int[] GetDepartmentsWithCards();
        int InsertDepartment(DepartmentInfo dep);
        void UpdateDepartment(DepartmentInfo dep);
        void DeleteDepartment(int depinfoID);
    }
}
