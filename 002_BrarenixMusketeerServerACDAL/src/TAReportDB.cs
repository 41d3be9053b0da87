/*
 * Reads and writes time-attendance report definitions in tblTAReport, together with their user and
 * department selections, which are kept as rows in tblTAReportFilter through TAReportFilterDB.
 * Each public method opens its own connection, builds SQL from a filter string or a Hashtable of
 * column values, and frees the connection in a finally block. Reading a single report loads its
 * filter rows into arrUsers and arrDepartments. Inserting, updating and deleting keep those rows
 * in step, and deleting also removes the report's previews and totals. Other read methods return
 * the employees and departments a report can be built from, and expand a report's selections into
 * employees.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;


namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class TAReportDB : BaseDB<TAReportDB>, ITAReport
    {
        /// <summary>
        /// Passed as an argument to GetID whenever a new report ID is allocated.
        /// </summary>
        private const int MAX = 10000000;

        #region Private Methods
        #region Filters
        /// <summary>
        /// Runs one SELECT on tblTAReport with the given WHERE filter and maps every row into a
        /// TAReportInfo. Filter rows are not loaded here, so arrUsers and arrDepartments stay as
        /// the entity creates them. An empty result gives an empty array.
        /// </summary>
        private TAReportInfo[] GetReports(string flt)
        {
            var ret = new List<TAReportInfo>();
            IDataReader dr = null;
            var conn = CreateConnection("GetReports");
            var query = CreateSELECTExpr("tblTAReport", flt);
            var comm = CreateCommand(query, conn);
            try
            {
                dr = comm.ExecuteReader();
                while(dr.Read())
                    ret.Add(FillRptWithDataReader(dr));
            }
            finally
            {
                // dr stays null if ExecuteReader throws, so this check keeps the finally block
                // from hiding that exception behind a NullReferenceException.
                if(dr != null)
                    dr.Close();
                FreeConnection(conn);
            }
            return ret.ToArray();
        }
        #endregion

        #region Filler Functions
        /// <summary>
        /// Each value is unboxed to the exact type the column yields (byte for the enum columns,
        /// short for iDays and iMonths), and only then is the byte converted to the enum. A column
        /// of any other type makes the unbox throw InvalidCastException.
        /// </summary>
        private static TAReportInfo FillRptWithDataReader(IDataReader dr)
        {
            var ret = new TAReportInfo
            {
                ID = (int)GetDataReaderItem(dr, "ID", 0, true),
                tDesc = (string)GetDataReaderItem(dr, "tDescReport", string.Empty, true),
                eReportType = (eTAReportType)(byte)GetDataReaderItem(dr, "eReportType", (byte)eTAReportType.TimeAttend, true),
                eViewReport = (eTAViewReport)(byte)GetDataReaderItem(dr, "eViewReport", (byte)eTAViewReport.Details, true),
                eSortReport = (eTASortReport)(byte)GetDataReaderItem(dr, "eSortReport", (byte)eTASortReport.User, true),
                eTADates = (eTADates)(byte)GetDataReaderItem(dr, "eTADates", (byte)eTADates.ByDays, true),
                iDays = (short)GetDataReaderItem(dr, "iDays", (short)7, true),
                iMonths = (short)GetDataReaderItem(dr, "iMonths", (short)1, true),
                IdOperator = (int)GetDataReaderItem(dr, "IdOperator", 1, true),
                dtFrom = (DateTime)GetDataReaderItem(dr, "dtFrom", DateTime.Now, true),
                dtTo = (DateTime)GetDataReaderItem(dr, "dtTo", DateTime.Now, true),
                dtModified = (DateTime)GetDataReaderItem(dr, "dtMofidied", DateTime.Now, true)
            };
            return ret;
        }

        /// <summary>
        /// Builds the column-to-value map that both the INSERT and the UPDATE builders use. The
        /// column names must match those read back in FillRptWithDataReader, including dtMofidied.
        /// dtFrom and dtTo are stored without their time of day, so 14:30 on a date is saved as
        /// midnight of that date.
        /// </summary>
        private static Hashtable FillRptToHashTable(TAReportInfo Rpt)
        {
            var ht = new Hashtable();
            AddObj2Hash(ht, "ID", Rpt.ID);
            AddObj2Hash(ht, "tDescReport", Rpt.tDesc);
            AddObj2Hash(ht, "eReportType", Rpt.eReportType);
            AddObj2Hash(ht, "eViewReport", Rpt.eViewReport);
            AddObj2Hash(ht, "eTADates", Rpt.eTADates);
            AddObj2Hash(ht, "iDays", Rpt.iDays);
            AddObj2Hash(ht, "iMonths", Rpt.iMonths);
            AddObj2Hash(ht, "dtFrom", Rpt.dtFrom.Date);
            AddObj2Hash(ht, "dtTo", Rpt.dtTo.Date);
            AddObj2Hash(ht, "dtMofidied", Rpt.dtModified);
            AddObj2Hash(ht, "eSortReport", Rpt.eSortReport);
            return ht;
        }
        #endregion
        #endregion

        #region Public Methods
        public TAReportInfo[] GetTAReports()
        {
            string flt;
            // Returns only reports whose eReportType is TimeAttend.
            flt = FilterBuilder("eReportType", eTAReportType.TimeAttend, OperatorsEnum.Equal);
            return GetReports(flt);
        }
        public TAReportInfo[] GetTAReportsAndExcept(bool bExcept)
        {
            string flt;
            // Returns only reports whose eReportType is Exception.
            flt = FilterBuilder("eReportType", eTAReportType.Exception, OperatorsEnum.Equal);
            return GetReports(flt);
        }
        public TAReportInfo[] GetTAReportsByType(eTAReportType etypeRpt)
        {
            string flt;
            flt = FilterBuilder("eReportType", etypeRpt, OperatorsEnum.Equal);
            return GetReports(flt);
        }
        /// <summary>
        /// Loads the first row that matches the filter and then its filter rows. When nothing
        /// matches, a new TAReportInfo with its constructor defaults is returned instead of null.
        /// </summary>
        private TAReportInfo GetReport(string flt)
        {
            var conn = CreateConnection("GetReport");
            var query = CreateSELECTExpr("tblTAReport", flt);
            var comm = CreateCommand(query, conn);
            var rpt = new TAReportInfo();
            IDataReader dr = null;
            try
            {
                dr = comm.ExecuteReader();
                if(!dr.Read()) return rpt;
                rpt = FillRptWithDataReader(dr);
                // The filter rows are read on a separate connection opened by TAReportFilterDB
                // while this reader is still open. GetFilterByIdReport returns an array, so its
                // own connection is already freed before the loop runs.
                var Ffilters = BaseDB<TAReportFilterDB>.Instance.GetFilterByIdReport(rpt.ID);
                foreach(var f in Ffilters)
                {
                    // A filter row may carry a user, a department or both, and 0 in a field means
                    // that field is unset. For example, a row with IdUser 5 and IdDep 0 adds only
                    // user 5.
                    if(f.IdUser > 0) rpt.arrUsers.Add(f.IdUser);
                    if(f.IdDep > 0)
                        rpt.arrDepartments.Add(f.IdDep);
                }
            }
            finally
            {
                if(dr != null)
                    dr.Close();
                FreeConnection(conn);
            }
            return rpt;
        }
        public TAReportInfo GetTAReportById(int IdReport)
        {
            string flt;
            flt = FilterBuilder("ID", IdReport, OperatorsEnum.Equal);
            return GetReport(flt);
        }
        /// <summary>
        /// Returns the known employees from qryRptEmployees followed by the unknown users from
        /// qryRptUnknownUsers, both read through one connection.
        /// </summary>
        public EmployeeInfo[] GetEmployeesTAReport()
        {
            var conn = CreateConnection("GetEmployeesTAReport");
            List<EmployeeInfo> ret = new List<EmployeeInfo>();
            IDataReader dr = null;
            try
            {
                var query = CreateSELECTExpr("qryRptEmployees");
                var comm = CreateCommand(query, conn);
                dr = comm.ExecuteReader();
                while(dr.Read())
                    ret.Add(FillEmployees(dr));
                // The first reader is closed here so the second command can run on the same
                // connection. dr is then reassigned, so the finally block closes whichever reader
                // is current.
                dr.Close();

                query = CreateSELECTExpr("qryRptUnknownUsers");
                comm = CreateCommand(query, conn);
                dr = comm.ExecuteReader();
                while(dr.Read())
                    ret.Add(FillUnknownEmployees(dr));
            }
            finally
            {
                if(dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return ret.ToArray();
        }
        public DepartmentInfo[] GetDepartmentsTAReport()
        {
            var conn = CreateConnection("GetDepartmentsTAReport");
            var ret = new List<DepartmentInfo>();
            IDataReader dr = null;
            try
            {
                var query = CreateSELECTExpr("qryRptDepartment");
                var comm = CreateCommand(query, conn);
                dr = comm.ExecuteReader();
                while(dr.Read())
                    ret.Add(FillDepartments(dr));
                dr.Close();
            }
            finally
            {
                if(dr != null)
                    dr.Close();
                FreeConnection(conn);
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Every employee of each selected department is added, plus each individually selected
        /// user whose department is not already selected. This way a user who is in a selected
        /// department appears once, not twice. Any exception is logged, and the employees gathered
        /// up to that point are returned.
        /// </summary>
        public EmployeeInfo[] GetEmployeesByReport(TAReportInfo reportInfo)
        {
            var ret = new List<EmployeeInfo>();

            try
            {
                foreach(var IdDep in reportInfo.arrDepartments)
                    ret.AddRange(BaseDB<EmployeesDB>.Instance.GetEmployeesByDep(IdDep));
                foreach(var IdUser in reportInfo.arrUsers)
                {
                    var emp = BaseDB<EmployeesDB>.Instance.GetEmployeeByNumber(IdUser, false);
                    if(!reportInfo.arrDepartments.Contains(emp.UserDepartment.ID))
                        ret.Add(emp);
                }
            }
            catch(Exception exp)
            {
                RILCommonDebug.ErrorLog(exp);
            }
            return ret.ToArray();
        }

        private static EmployeeInfo FillEmployees(IDataReader dr)
        {
            var emp = new EmployeeInfo
            {
                ID = (int)GetDataReaderItem(dr, "iEmployeeNum", 0, true),
                tFirstName = (string)GetDataReaderItem(dr, "tFirstName", string.Empty, true),
                tLastName = (string)GetDataReaderItem(dr, "tLastName", string.Empty, true)
            };
            return emp;
        }
        private static DepartmentInfo FillDepartments(IDataReader dr)
        {
            var emp = new DepartmentInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdDepartment", 0, true),
                tDesc = (string)GetDataReaderItem(dr, "tDescDepartment", string.Empty, true)
            };
            return emp;
        }

        /// <summary>
        /// The ID comes from IdEmpNum rather than iEmployeeNum, and tFullName is turned into text
        /// with ToString instead of a cast.
        /// </summary>
        private static EmployeeInfo FillUnknownEmployees(IDataReader dr)
        {
            var emp = new EmployeeInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdEmpNum", 0, true),
                tDesc = GetDataReaderItem(dr, "tFullName", string.Empty, true).ToString()
            };
            return emp;
        }
        /// <summary>
        /// Delegates to the parameterless overload, so lastInterface does not affect the result.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }
        public int GetFreeID()
        {
            return GetID("tblTAReport", "ID", MAX, string.Empty, false);
        }
        public int InsertTAReport(TAReportInfo TAReport)
        {
            var conn = CreateConnection("InsertTAReport");
            // The new ID is written into the caller's object before the insert, so that object
            // carries it even when 0 is returned.
            TAReport.ID = GetFreeID();
            var query = CreateINSERTExpr("tblTAReport", FillRptToHashTable(TAReport), true);
            try
            {
                bool bInsert = CreateCommand(query, conn).ExecuteNonQuery() > 0;
                // When no row is affected, the report was not stored, so no filter rows are
                // written and 0 is returned.
                if(!bInsert)
                    return 0;

                // One filter row is written per selected user and one per selected department,
                // each through its own TAReportFilterDB call and connection.
                foreach (var fUser in TAReport.arrUsers.Select(IdUser => new TAReportFilterInfo { IdReport = TAReport.ID, IdUser = IdUser }))
                    BaseDB<TAReportFilterDB>.Instance.InsertTAReportFilter(fUser);

                foreach (var fDep in TAReport.arrDepartments.Select(IdDep => new TAReportFilterInfo { IdReport = TAReport.ID, IdDep = IdDep }))
                    BaseDB<TAReportFilterDB>.Instance.InsertTAReportFilter(fDep);

                return TAReport.ID;
            }
            finally
            {
                FreeConnection(conn);
            }
        }
        /// <summary>
        /// Overwrites the report row matched by ID, then replaces the selections by deleting every
        /// filter row of the report and inserting the current arrUsers and arrDepartments. Without
        /// the delete, removed users or departments would remain, and re-saved ones would be
        /// duplicated.
        /// </summary>
        public void UpdateTAReport(TAReportInfo TAReport)
        {
            var conn = CreateConnection("UpdateTAReport");
            var flt = FilterBuilder("ID", TAReport.ID, OperatorsEnum.Equal);
            var query = CreateUPDATEExpr("tblTAReport", flt, FillRptToHashTable(TAReport));
            try
            {
                CreateCommand(query, conn).ExecuteNonQuery();

                flt = FilterBuilder("IdReport", TAReport.ID, OperatorsEnum.Equal);
                query = CreateDELETEExpr("tblTAReportFilter", flt);
                CreateCommand(query, conn).ExecuteNonQuery();

                foreach (var fUser in TAReport.arrUsers.Select(IdUser => new TAReportFilterInfo { IdReport = TAReport.ID, IdUser = IdUser }))
                    BaseDB<TAReportFilterDB>.Instance.InsertTAReportFilter(fUser);

                foreach (var fDep in TAReport.arrDepartments.Select(IdDep => new TAReportFilterInfo { IdReport = TAReport.ID, IdDep = IdDep }))
                    BaseDB<TAReportFilterDB>.Instance.InsertTAReportFilter(fDep);
            }
            finally
            {
                FreeConnection(conn);
            }
        }
        /// <summary>
        /// Removes, in this order, the report row, its filter rows, and then through TAPreviewDB
        /// and TATotalDB the previews and totals kept under the same report ID.
        /// </summary>
        public void DeleteTAReport(int IdReport)
        {
            var conn = CreateConnection("DeleteTAReport");
            var flt = FilterBuilder("ID", IdReport, OperatorsEnum.Equal);
            try
            {
                var query = CreateDELETEExpr("tblTAReport", flt);
                CreateCommand(query, conn).ExecuteNonQuery();

                flt = FilterBuilder("IdReport", IdReport, OperatorsEnum.Equal);
                query = CreateDELETEExpr("tblTAReportFilter", flt);
                CreateCommand(query, conn).ExecuteNonQuery();

                BaseDB<TAPreviewDB>.Instance.DeletePreviewByReport(IdReport);
                BaseDB<TATotalDB>.Instance.DeleteTotalByReport(IdReport);
            }
            finally
            {
                FreeConnection(conn);
            }
        }
        #endregion
    }
}
