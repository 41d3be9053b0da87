/*
 * Stores and reads time-attendance preview rows, one per employee per day of a report, in
 * tblTAPreview, and reads the joined ViewTAPreview. Read methods build a filter string with
 * FilterBuilder and FilterBuilderConcat and hand it to GetPreviews, GetPreview or GetPreviewView.
 * Those open a named connection, run the SELECT, turn each row into a TAPreviewInfo through
 * FillInfoWithDataReader, and free the connection in a finally block. Writes go the other way:
 * FillInfoToHashTable turns an info object into column/value pairs for INSERT and UPDATE
 * expressions. InsertPreview builds the rows of a report from the holiday, day-schedule and
 * schedule singletons. DeletePreviewByReport removes detail rows before their previews.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// data processing
    /// </summary>
    public sealed class TAPreviewDB : BaseDB<TAPreviewDB>, ITAPreview
    {
        #region private

        #region Fill
        /// <param name="dr">DataReader of selected data</param>
        /// <returns>TA preview info filled in from DataReader</returns>
        private static TAPreviewInfo FillInfoWithDataReader(IDataReader dr)
        {
            // Each column is read with a typed default, and the cast unboxes to exactly that type,
            // so the default literal must match the column's type on both paths. ID is unboxed as
            // long and then narrowed to int, eDay as short, and eShiftType as byte before it
            // becomes the enum. IdOperator falls back to 1 while the other ids fall back to 0. The
            // date columns fall back to DateTime.Now.
            TAPreviewInfo tAInfo = new TAPreviewInfo
            {
                ID = (int)(long)GetDataReaderItem(dr, "ID", 0L, true),
                IdSchedule = (int)GetDataReaderItem(dr, "IdSchedule", 0, true),
                IdReport = (int)GetDataReaderItem(dr, "IdReport", 0, true),
                IdUser = (int)GetDataReaderItem(dr, "IdUser", 0, true),
                eDay = (short)GetDataReaderItem(dr, "eDay", (short)0, true),
                dtDatePreview = (DateTime)GetDataReaderItem(dr, "dtDatePreview", DateTime.Now, true),
                eShiftType = (eTAShiftType)(byte)GetDataReaderItem(dr, "eShiftType", (byte)0, true),
                IdOperator = (int)GetDataReaderItem(dr, "IdOperator", 1, true),
                iPay = (int)GetDataReaderItem(dr, "iPay", 0, true),
                iLate = (int)GetDataReaderItem(dr, "iLate", 0, true),
                iLeave = (int)GetDataReaderItem(dr, "iLeave", 0, true),
                tDay = (string)GetDataReaderItem(dr, "tDay", String.Empty, true),
                dtDayPay = (DateTime)GetDataReaderItem(dr, "dtDayPay", DateTime.Now, true),
                dtDayLate = (DateTime)GetDataReaderItem(dr, "dtDayLate", DateTime.Now, true),
                dtDayLeave = (DateTime)GetDataReaderItem(dr, "dtDayLeave", DateTime.Now, true),
                iDayPay = (int)GetDataReaderItem(dr, "iDayPay", 0, true),
                iDayLate = (int)GetDataReaderItem(dr, "iDayLate", 0, true),
                iDayLeave = (int)GetDataReaderItem(dr, "iDayLeave", 0, true),
                tComments = (string)GetDataReaderItem(dr, "tComments", String.Empty, true),
                IdLeave = (int)GetDataReaderItem(dr, "IdLeave", 0, true),
                iLeavePay = (int)GetDataReaderItem(dr, "iLeavePay", 0, true),
                bLeaveDay = (bool)GetDataReaderItem(dr, "bLeaveDay", false, true),
                bMissingDay = (bool)GetDataReaderItem(dr, "bMissingDay", false, true),
                iTotalRegHours = (int)GetDataReaderItem(dr, "iTotalRegHours", 0, true),
                iTotalOverTime = (int)GetDataReaderItem(dr, "iTotalOverTime", 0, true),
                iTotalExtraTime = (int)GetDataReaderItem(dr, "iTotalExtraTime", 0, true)
            };
            return tAInfo;
        }

        /// <summary>
        /// function which creates hashtable list from TA Information to be used for any DB operation
        /// </summary>
        /// <param name="info">TA Information</param>
        /// <returns>hashtable list with filled in TA information</returns>
        private static Hashtable FillInfoToHashTable(TAPreviewInfo info)
        {
            // ID is never put in the hashtable. UpdatePreview therefore never rewrites the key,
            // which it uses only as the filter, and the INSERT in InsertPreview sends no ID
            // column.
            Hashtable hashtable = new Hashtable();
            AddObj2Hash(hashtable, "IdSchedule", info.IdSchedule);
            AddObj2Hash(hashtable, "IdReport", info.IdReport);
            AddObj2Hash(hashtable, "IdUser", info.IdUser);
            AddObj2Hash(hashtable, "eDay", info.eDay);
            AddObj2Hash(hashtable, "dtDatePreview", info.dtDatePreview);
            AddObj2Hash(hashtable, "eShiftType", info.eShiftType);
            AddObj2Hash(hashtable, "IdOperator", info.IdOperator);
            AddObj2Hash(hashtable, "iPay", info.iPay);
            AddObj2Hash(hashtable, "iLate", info.iLate);
            AddObj2Hash(hashtable, "iLeave", info.iLeave);
            AddObj2Hash(hashtable, "dtDayPay", info.dtDayPay);
            AddObj2Hash(hashtable, "dtDayLate", info.dtDayLate);
            AddObj2Hash(hashtable, "dtDayLeave", info.dtDayLeave);
            AddObj2Hash(hashtable, "iDayPay", info.iDayPay);
            AddObj2Hash(hashtable, "iDayLate", info.iDayLate);
            AddObj2Hash(hashtable, "iDayLeave", info.iDayLeave);
            AddObj2Hash(hashtable, "tComments", info.tComments);
            AddObj2Hash(hashtable, "IdLeave", info.IdLeave);
            AddObj2Hash(hashtable, "iLeavePay", info.iLeavePay);
            AddObj2Hash(hashtable, "bLeaveDay", info.bLeaveDay);
            AddObj2Hash(hashtable, "bMissingDay", info.bMissingDay);
            AddObj2Hash(hashtable, "iTotalRegHours", info.iTotalRegHours);
            AddObj2Hash(hashtable, "iTotalOverTime", info.iTotalOverTime);
            AddObj2Hash(hashtable, "iTotalExtraTime", info.iTotalExtraTime);
            AddObj2Hash(hashtable, "tDay", info.tDay);
            return hashtable;
        }
        #endregion Fill

        #region Get
        /// <param name="flt">filter</param>
        /// <returns>list of all matching preview</returns>
        private TAPreviewInfo[] GetPreviews(string flt)
        {

            List<TAPreviewInfo> arr = new List<TAPreviewInfo>();

            IDataReader dr = null;
            // The string only labels the connection for CreateConnection. The same label is used
            // by both GetPreviews overloads.
            IDbConnection dbCon = CreateConnection("GetPreviews");

            //1. prepare a command
            string expr = CreateSELECTExpr("tblTAPreview", flt);
            // The reader is opened inside the try so that the finally block can close it and
            // release the connection even when execution or row mapping throws.
            IDbCommand dbCmd = CreateCommand(expr, dbCon);
            try
            {
                //4. read the query results
                dr = dbCmd.ExecuteReader();

                //5. loop through each row selected
                while (dr.Read())
                {
                    // Rows are added in the order the database returns them, because this overload
                    // passes no ORDER BY.
                    arr.Add(FillInfoWithDataReader(dr));
                }
            }
            finally
            {
                // dr is still null here if ExecuteReader itself threw, so it is only closed when
                // it was actually opened.
                if (dr != null)
                {
                    dr.Close();
                }
                // FreeConnection runs on every path out of the try, including exceptions, after
                // the reader is closed.
                FreeConnection(dbCon);
            }

            //7. create the return value
            return (arr.ToArray());
        }

        /// <summary>
        /// Same flow as the one-argument overload, but it calls the four-argument CreateSELECTExpr
        /// with an empty column argument and the caller's ordering. For example,
        /// GetPreviewByReportOrderUser passes "IdUser" to group each employee's days together.
        /// </summary>
        private TAPreviewInfo[] GetPreviews(string flt, string orderby)
        {

            List<TAPreviewInfo> arr = new List<TAPreviewInfo>();

            IDataReader dr = null;
            IDbConnection dbCon = CreateConnection("GetPreviews");

            //1. prepare a command
            string expr = CreateSELECTExpr("tblTAPreview", "", flt, orderby);
            IDbCommand dbCmd = CreateCommand(expr, dbCon);
            try
            {
                //4. read the query results
                dr = dbCmd.ExecuteReader();

                //5. loop through each row selected
                while (dr.Read())
                {
                    arr.Add(FillInfoWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(dbCon);
            }

            //7. create the return value
            return (arr.ToArray());
        }
        /// <param name="flt">filter</param>
        /// <returns>single preview with filter</returns>
        private TAPreviewInfo GetPreview(string flt)
        {
            // Returns a freshly constructed TAPreviewInfo, not null, when no row matches. When
            // several rows match, only the first one read is kept.
            IDbConnection dbCon = CreateConnection("GetPreview");

            //1. prepare a command
            string expr = CreateSELECTExpr("tblTAPreview", flt);
            IDbCommand dbCmd = CreateCommand(expr, dbCon);

            //3. create the return object

            TAPreviewInfo TAInfo = new TAPreviewInfo();

            //4. read the query results
            IDataReader dr = null;
            try
            {
                dr = dbCmd.ExecuteReader();

                //5. loop through each row selected
                if (dr.Read())
                {
                    // The default object from above is replaced only when a row exists. Callers
                    // must therefore check its fields, not null, to detect a miss.
                    TAInfo = FillInfoWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(dbCon);
            }

            //7. create the return value
            return (TAInfo);
        }

        /// <param name="flt">filter</param>
        /// <returns>list of all matching preview</returns>
        private TAPreviewInfo[] GetPreviewView(string flt)
        {
            // Reads the view rather than the table, ordered by ID and then iOrderLine. Only the
            // columns FillInfoWithDataReader knows are kept, and any other view columns are
            // dropped.
            List<TAPreviewInfo> arr = new List<TAPreviewInfo>();

            IDataReader dr = null;
            IDbConnection dbCon = CreateConnection("GetPreviewView");

            //1. prepare a command
            string expr = CreateSELECTExpr("ViewTAPreview", "*", flt, "ID, iOrderLine");
            IDbCommand dbCmd = CreateCommand(expr, dbCon);
            try
            {
                //4. read the query results
                dr = dbCmd.ExecuteReader();
                //5. loop through each row selected
                while (dr.Read())
                {
                    // Every view row becomes its own TAPreviewInfo. Rows sharing an ID are not
                    // merged, so the array can hold several entries for one preview, adjacent
                    // because of the ordering.
                    TAPreviewInfo TAInfo = FillInfoWithDataReader(dr);
                    arr.Add(TAInfo);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(dbCon);
            }

            //7. create the return value
            return (arr.ToArray());
        }


        #endregion Get
        #region misc.
        /// <summary>
        /// last Database ID limit
        /// </summary>
        private const int MAX = 10000000;
        #endregion
        #endregion

        #region ITAPreview Members
        /// <summary>
        /// lastInterface is ignored, and the call gives the same result as the parameterless
        /// overload.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return this.GetFreeID();
        }

        /// <summary>
        /// Delegates to BaseDB.GetID for the ID column of tblTAPreview, passing MAX (10,000,000) as
        /// the limit.
        /// </summary>
        public int GetFreeID()
        {

            //maximum value according to the message size
            int currId = GetID("tblTAPreview", "ID", MAX);
            return currId;
        }

        ///////////////////////////////////////////////////////////////////
        //////////////////////Collection///////////////////////////////////
        ///////////////////////////////////////////////////////////////////
        #region Get Functions
        /// <returns>collection of Preview by Report ID</returns>
        internal IEnumerable<TAPreviewInfo> GetPreviewByReport(int IdReport)
        {
            // Every preview of the report, in database order. DeletePreviewByReport uses it to
            // find the ids whose detail rows must go first.
            string flt = FilterBuilder("IdReport", IdReport);
            return GetPreviews(flt);
        }

        /// <returns>collection of Preview by Report ID</returns>
        internal IEnumerable<TAPreviewInfo> GetPreviewByReportOrderUser(int IdReport)
        {
            string flt = FilterBuilder("IdReport", IdReport);
            // Same rows as GetPreviewByReport, but sorted by IdUser.
            return GetPreviews(flt, "IdUser");
        }
        /// <returns>collection of Preview by Report ID</returns>
        internal IEnumerable<TAPreviewInfo> GetPreviewByNonWorking(int IdReport)
        {
            string flt = FilterBuilder("IdReport", IdReport);

            // Adds the condition eShiftType = NonWorkingDay, wrapped in parentheses, to the report
            // filter.
            flt = FilterBuilderConcat(flt, "eShiftType", eTAShiftType.NonWorkingDay, OperatorsEnum.Equal, addParenthesis: true);

            return GetPreviews(flt);
        }
        /// <returns>collection of Preview by Report ID</returns>
        internal TAPreviewInfo[] GetPreviewByAbsence(int IdReport)
        {
            string flt = FilterBuilder("IdReport", IdReport);

            // Absence candidates are working-day rows whose bLeaveDay is false. Both conditions
            // are added one after the other to the report filter.
            flt = FilterBuilderConcat(flt, "eShiftType", eTAShiftType.WorkingDay, OperatorsEnum.Equal, addParenthesis: true);
            flt = FilterBuilderConcat(flt, "bLeaveDay", false, OperatorsEnum.Equal, addParenthesis: true);

            return GetPreviews(flt);
        }
        /// <returns>collection of Preview by Report ID</returns>
        internal TAPreviewInfo[] GetPreviewByOldAbsence(int IdReport)
        {
            string flt = FilterBuilder("IdReport", IdReport);

            // Selects non-working-day rows of the report that carry bMissingDay = true.
            flt = FilterBuilderConcat(flt, "eShiftType", eTAShiftType.NonWorkingDay, OperatorsEnum.Equal, addParenthesis: true);
            flt = FilterBuilderConcat(flt, "bMissingDay", true, OperatorsEnum.Equal, addParenthesis: true);

            return GetPreviews(flt);
        }

        /// <returns>TA previews collection by employee ID and Report ID</returns>
        public TAPreviewInfo[] GetPreviewByUser(int IdReport, int IdUser)
        {
            string flt = FilterBuilder("IdReport", IdReport);
            // The IdUser condition uses FilterBuilderConcat's default comparison, because no
            // operator is passed.
            flt = FilterBuilderConcat(flt, "IdUser", IdUser, addParenthesis: true);

            return GetPreviews(flt);
        }
        /// <returns>TA previews by employee ID, Report ID and date</returns>
        internal TAPreviewInfo GetPreviewByDate(int IdReport, int IdUser, DateTime dtDatePreview)
        {
            // The date condition comes from TAHelper.DateBuilder and is the base of the filter;
            // report and user are appended after it. GetPreview then returns the first match or an
            // empty info.
            string flt = TAHelper.DateBuilder("dtDatePreview", dtDatePreview);
            flt = FilterBuilderConcat(flt, "IdReport", IdReport, addParenthesis: true);
            flt = FilterBuilderConcat(flt, "IdUser", IdUser, addParenthesis: true);
            return GetPreview(flt);
        }
        /// <returns>TA previews by ID</returns>
        internal TAPreviewInfo GetPreviewById(Int64 IdPreview)
        {
            // Takes an Int64 id, although TAPreviewInfo.ID is read as int.
            string flt = FilterBuilder("ID", IdPreview);

            return GetPreview(flt);
        }
        /// <returns>TA Missing days from view</returns>
        internal TAPreviewInfo[] GetViewByMissingDay(TAReportInfo reportInfo)
        {
            // Filters the view by the report's ID and bMissingDay = false, and returns one entry
            // per view row.
            string flt = FilterBuilder("IdReport", reportInfo.ID);
            flt = FilterBuilderConcat(flt, "bMissingDay", false, OperatorsEnum.Equal, addParenthesis: true);
            return GetPreviewView(flt);
        }


        #endregion Get Functions

        #region DataSet
        /// <summary>
        /// most useful function
        /// it retrieves the DataSet of the previews
        /// </summary>
        /// <param name="IdReport">the requested IdReport - requested </param>
        /// <returns>DataSet containing: ViewTAPreview</returns>
        public DataSet GetTAPreviewDS(int IdReport)
        {

            // The connection is opened before the report lookup and the filter are built, and it
            // is freed only in the finally block around the fill.
            IDbConnection dbCon = CreateConnection("GetTAPreviewDS");
            DataSet dsInfo = new DataSet();
            //1. create query expression
            string flt = FilterBuilder("IdReport", IdReport);
            // The report type decides the filter. For an Absence report, only rows with
            // bMissingDay = true are returned; for any other type, all rows of the report are
            // returned.
            var rep = TAReportDB.Instance.GetTAReportById(IdReport);
            if (rep.eReportType == eTAReportType.Absence)
                flt = FilterBuilderConcat(flt, "bMissingDay", true, OperatorsEnum.Equal, addParenthesis: true);
            // Rows are sorted by ID, then date, then iOrderLine.
            string expr = CreateSELECTExpr("ViewTAPreview", "*", flt, "ID, dtDatePreview, iOrderLine");

            try
            {

                IDataAdapter dAdap = CreateAdapter(expr, dbCon);
                dAdap.Fill(dsInfo);
                // The first filled table is renamed so callers can reach it as "ViewTAPreview".
                // This assumes Fill produced at least one table.
                dsInfo.Tables[0].TableName = "ViewTAPreview";
            }
            finally
            {
                FreeConnection(dbCon);
            }
            return dsInfo;

        }

        /// <summary>
        /// retrieves the DataSet of the previews
        /// </summary>
        /// <param name="IdReport">the requested IdReport - requested </param>
        /// <returns>DataSet containing: tblTAPreview</returns>
        public DataSet GetTAPreviewAbsenceDS(int IdReport)
        {

            // Unlike GetTAPreviewDS, this always applies bMissingDay = true whatever the report
            // type. It reads the base table instead of the view and sorts by ID and then date.
            IDbConnection dbCon = CreateConnection("GetTAPreviewAbsenceDS");
            DataSet dsInfo = new DataSet();
            //1. create query expression
            string flt = FilterBuilder("IdReport", IdReport);
            flt = FilterBuilderConcat(flt, "bMissingDay", true, OperatorsEnum.Equal, addParenthesis: true);
            string expr = CreateSELECTExpr("tblTAPreview", "*", flt, "ID, dtDatePreview");

            try
            {

                IDataAdapter dAdap = CreateAdapter(expr, dbCon);
                dAdap.Fill(dsInfo);
                // Renamed so the result exposes the table under the name "tblTAPreview".
                dsInfo.Tables[0].TableName = "tblTAPreview";
            }
            finally
            {
                FreeConnection(dbCon);
            }
            return dsInfo;

        }
        #endregion DataSet

        #region Update
        /// <summary>
        /// Create temporary previews for selected users in tblTAPreview with defaults
        /// </summary>
        /// <param name="empInfos">list of selected employees for report</param>
        /// <returns>-1 is for failure, 0 is for success</returns>
        public int InsertPreview(TAReportInfo reportInfo, EmployeeInfo[] empInfos)
        {
            // Inserts one row per employee per calendar day from dtFrom to dtTo inclusive. For
            // example, 2 employees and a Monday-to-Wednesday report give 6 INSERTs. All of them
            // run on this one connection, each executed at once. If one fails, the rows inserted
            // before it stay and the exception leaves the method.
            IDbConnection dbCon = CreateConnection("InsertPreview");

            try
            {
                // One object is reused for every row. The fields set in the loop are overwritten
                // each time, while the pay, late, leave and total fields keep their constructor
                // values in every inserted row.
                TAPreviewInfo TAInfo = new TAPreviewInfo();
                foreach (EmployeeInfo empInfo in empInfos)
                {
                    // The loop compares tmpDate before it is truncated to midnight further down.
                    // If dtFrom is 08:00 on Monday and dtTo is 00:00 on Wednesday, the rows are
                    // Monday, Tuesday and Wednesday, because after truncation the steps land on
                    // midnight.
                    for (DateTime tmpDate = reportInfo.dtFrom; tmpDate <= reportInfo.dtTo; tmpDate = tmpDate.AddDays(1))
                    {
                        //unchanging variables

                        TAInfo.IdReport = reportInfo.ID;
                        // Report, user and operator are reassigned on each pass, although only the
                        // user changes between employees.
                        TAInfo.IdUser = empInfo.ID;
                        TAInfo.IdOperator = reportInfo.IdOperator;

                        //changing variables
                        TAInfo.dtDatePreview = tmpDate.Date;

                        //day of week code
                        switch (tmpDate.DayOfWeek)
                        {
                            // Maps the .NET weekday to the localized day name and the eDays code.
                            // That code later selects the employee's schedule.
                            case DayOfWeek.Sunday:
                                TAInfo.tDay = Strings.strSunday;
                                TAInfo.eDay = (int)eDays.eSunday;
                                break;
                            case DayOfWeek.Monday:
                                TAInfo.tDay = Strings.strMonday;
                                TAInfo.eDay = (int)eDays.eMonday;
                                break;
                            case DayOfWeek.Tuesday:
                                TAInfo.tDay = Strings.strTuesday;
                                TAInfo.eDay = (int)eDays.eTuesday;
                                break;
                            case DayOfWeek.Wednesday:
                                TAInfo.tDay = Strings.strWednesday;
                                TAInfo.eDay = (int)eDays.eWednesday;
                                break;
                            case DayOfWeek.Thursday:
                                TAInfo.tDay = Strings.strThursday;
                                TAInfo.eDay = (int)eDays.eThursday;
                                break;
                            case DayOfWeek.Friday:
                                TAInfo.tDay = Strings.strFriday;
                                TAInfo.eDay = (int)eDays.eFriday;
                                break;
                            case DayOfWeek.Saturday:
                                TAInfo.tDay = Strings.strSaturday;
                                TAInfo.eDay = (int)eDays.eSaturday;
                                break;
                        }

                        //check if day is a holiday
                        tmpDate = tmpDate.Date;
                        // A holiday overrides the weekday name and code, so the schedule lookup
                        // below asks for the holiday schedule instead of the weekday's. tmpDate
                        // has just been cut to midnight, so the holiday check and the next AddDays
                        // work on whole dates.
                        if (HolidayDB.Instance.GetIsHolidayEnabled(tmpDate))
                        {
                            TAInfo.tDay = Strings.strHoliday;
                            TAInfo.eDay = (int)eDays.eHoliday;
                        }

                        //Find schedule for specific user and day (requires user ID and day ID)
                        TAInfo.IdSchedule = TADaysDB.Instance.GetScheduleByUser(TAInfo.IdUser, TAInfo.eDay);

                        //get shift type from schedule
                        TAInfo.eShiftType = TAScheduleDB.Instance.GetScheduleById(TAInfo.IdSchedule).eShiftType;

                        // The hashtable is rebuilt from the object's current state for each day,
                        // so each INSERT carries that day's date, day code, schedule and shift
                        // type.
                        string expr = CreateINSERTExpr("tblTAPreview", FillInfoToHashTable(TAInfo), true);
                        IDbCommand dbCmd = CreateCommand(expr, dbCon);
                        dbCmd.ExecuteNonQuery();
                    }
                }

            }
            finally
            {
                // Frees the shared connection even when a lookup or INSERT threw partway through
                // the loop.
                FreeConnection(dbCon);
            }

            // No path returns -1. Failures leave the method as exceptions instead.
            return 0;
        }

        /// <summary>
        /// Updates a specific tblTAPreview data
        /// </summary>
        public void UpdatePreview(TAPreviewInfo Preview)
        {
            // Opens the connection before the schedule lookup and the expression are built; it is
            // freed only after the command runs.
            IDbConnection dbCon = CreateConnection("UpdatePreview");
            string flt = FilterBuilder("ID", Preview.ID);
            // The caller's eShiftType is overwritten on the passed object with the shift type of
            // its IdSchedule, so the stored value always follows the schedule.
            Preview.eShiftType = TAScheduleDB.Instance.GetScheduleById(Preview.IdSchedule).eShiftType;
            // Every column except ID is rewritten with the object's values, filtered by its ID.
            string expr = CreateUPDATEExpr("tblTAPreview", flt, FillInfoToHashTable(Preview));
            try
            {
                IDbCommand dbCmd = CreateCommand(expr, dbCon);
                dbCmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }

        #endregion Update

        #region Delete

        /// <summary>
        /// Deletes all Previews by Report ID and from all detail tables.
        /// </summary>
        public void DeletePreviewByReport(Int32 IdReport)
        {
            // Detail rows are deleted before the previews because their ids are found by reading
            // the previews. Deleting the previews first would leave nothing to look up.
            // GetPreviewByReport opens its own connection while dbCon is already held.
            IDbConnection dbCon = CreateConnection("DeletePreviewByReport");
            string flt = FilterBuilder("IdReport", IdReport);
            try
            {
                //delete all sub table data
                var ids = GetPreviewByReport(IdReport);
                foreach (var id in ids)
                {
                    // Each preview's details are deleted through TADetailDB by preview ID, once
                    // per preview row.
                    TADetailDB.Instance.DeleteDetailByPreview(id.ID);
                }

                //delete TA preview data
                string expr = CreateDELETEExpr("tblTAPreview", flt);
                IDbCommand dbCmd = CreateCommand(expr, dbCon);
                dbCmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }
        /// <summary>
        /// Deletes all Previews by Exception flag and Report ID
        /// </summary>
        public void DeletePreviewByException(Int32 IdReport)
        {
            // Deletes the report's rows whose iLate and iLeave are both 0. Only rows with a late
            // or leave value remain. For example, a row with iLate 15 survives, and one with 0 and
            // 0 is removed.
            IDbConnection dbCon = CreateConnection("DeletePreviewByException");
            string flt = FilterBuilder("iLate", 0);
            flt = FilterBuilderConcat(flt, "iLeave", 0, OperatorsEnum.Equal, addParenthesis: true);
            flt = FilterBuilderConcat(flt, "IdReport", IdReport, addParenthesis: true);


            try
            {
                //delete TA preview data
                string expr = CreateDELETEExpr("tblTAPreview", flt);
                // One DELETE covers all matching rows, and the affected-row count is discarded.
                IDbCommand dbCmd = CreateCommand(expr, dbCon);
                dbCmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }
        #endregion Delete
        #endregion
    }
}
