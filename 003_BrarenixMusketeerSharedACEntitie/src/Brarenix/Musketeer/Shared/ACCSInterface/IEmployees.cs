/*
 * Declares the employee operations that IACCSService inherits. These include reads of
 * EmployeeInfo, a multi-criteria filter, picture access as byte arrays, free-number queries,
 * export as a DataSet, and single, bulk and list imports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by EmployeesDB.
    /// </summary>
    public interface IEmployees
    {
        EmployeeInfo[] GetEmployeesColor();
        bool GetIfEmployeesInDep(int IdDep);
        EmployeeInfo[] GetEmployees();
        EmployeeInfo[] GetEmployeesByDep(int IdDep);
        /// <summary>
        /// The picture travels as a raw byte array, and UpdateEmployeePictureById writes it back
        /// the same way.
        /// </summary>
        byte[] GetEmployeePictureByID(int UserId);
        EmployeeInfo GetEmployeeByNumber(int IdEmpNum, bool WithPicture);
        /// <summary>
        /// This call and the two below return an int for a group id, not an array of employees.
        /// </summary>
        int GetEmployeesByAccessGroup(int IdAccessGroup);
        int GetEmployeesByCarParkingGroup(int wParkingSubGroup);
        int GetEmployeesByCardAndCardGroup(int wCardAndCardGroup);
        /// <summary>
        /// All criteria come in one call, with the ByAnd flag and an eUserFilter value beside them.
        /// </summary>
        EmployeeInfo[] GetEmployeesByFilter(string FirstName, string LastName, int UserNumber, ulong CardNumber, string PinCode, int AccessGroup, int ReaderRights, bool ByAnd, string Identification, int CardAndCardGrp, int CarParkGrp, eUserFilter UserFilter);
        int GetFreeEmpCompany();
        int GetFreeEmpCompanySecond();
        EmployeeInfo GetEmployeeByPIN(string tCodePIN);
        /// <summary>
        /// Returns an ADO.NET DataSet rather than an array of entities.
        /// </summary>
        DataSet GetEmployeesDSForExport();
        int InsertEmployee(EmployeeInfo employee);
        /// <summary>
        /// Takes one access-group id for the whole batch and returns an int array.
        /// </summary>
        int[] MassInsertEmployees(EmployeeInfo[] employees, int IdAccGrp);
        /// <summary>
        /// Employees, departments, access groups, cards and card-and-card-group links arrive as
        /// separate lists in a single call.
        /// </summary>
        void ImportEmloyees(List<EmployeeInfo> lstEmployees, List<DepartmentInfo> lstDepartments, List<AccGrpInfo> lstAccessGroups, List<CardInfo> lstCardInfo, List<UserCardAndCardGroupInfo> lstCardCard);
        void UpdateEmployee(EmployeeInfo employee);
        bool UsersWithPhotoValidation(int[] usIds);
        void UpdateEmployeePictureById(int UserId, byte[] bytePic);
        bool ExportPhotos();
        void DeleteEmployee(int employeeID);
    }
}
