using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by EmployeeUserFieldDB.
    /// </summary>
    public interface IEmployeeUserField
    {
        EmployeeUserFieldInfo[] GetEmployeeUserFieldByUserId(int IdUser);
        EmployeeUserFieldInfo[] InsertEmployeeUserFields(EmployeeUserFieldInfo[] field);
    }
}
