/*
 * Turns raw reader events into attendance report rows, and adds placeholder rows for report days
 * that have no events. GetAttendance runs ProcessAttendanceQuery first, which expects events
 * grouped by employee and date in time order. It walks them once, pairs each IN with the following
 * OUT, and flags lateness, early leave, auto arrival and auto exit. Depending on the report type,
 * those pair rows may then be collapsed per employee and day by AttendanceRptGlobal or
 * AttendanceRptOnce. AddMissingDays works on its own, filling in days with no events as absence,
 * holiday or day off. Times travel as "HH:MM" strings in which a leading "*" flags an in time and
 * "**" flags an out time; the helpers at the top convert these to and from minutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL.Reporting
{
    /// <summary>
    /// Class that is used to process the raw report data from the database into readable data.
    /// </summary>
    public static class ReportProcessingHelper
    {
        #region Conputing Methods

        /// <summary>
        /// Computes the Date Difference between each HH:MM time units.
        /// </summary>
        /// <param name="tIn">The start time.</param>
        /// <param name="tOut">The end time.</param>
        /// <returns></returns>
        static string ComputeDateDiff(string tIn, string tOut)
        {
            // Result is the time elapsed from tIn to tOut in "HH:MM", or "00:00" when either is
            // blank or tOut is not later than tIn. For example, "08:15" to "17:45" gives 495 and
            // 1065 minutes, a difference of 570, and so "09:30".
            var iSum = "00:00";

            // Both inputs are trimmed before the blank test, so an all-space time counts as
            // missing rather than failing to parse.
            if (!String.IsNullOrEmpty(tIn.Trim()) && !String.IsNullOrEmpty(tOut.Trim()))
            {
                // The "*" markers are stripped so that flagged times such as "*08:10" or "**16:30"
                // still parse. Only the first two parts are read, so any seconds part would be
                // ignored.
                string[] tInArr = tIn.Replace("*", "").Split(':');
                string[] tOutArr = tOut.Replace("*", "").Split(':');

                var t1 = Convert.ToInt32(tInArr[0]) * 60 + Convert.ToInt32(tInArr[1]);
                var t2 = Convert.ToInt32(tOutArr[0]) * 60 + Convert.ToInt32(tOutArr[1]);

                var difference = t2 - t1;

                // Callers treat a "00:00" result as a test that tOut is not after tIn. Hours are
                // padded to two digits but not capped, so 6000 minutes would give "100:00".
                if (difference > 0)
                    iSum = Convert.ToDouble(decimal.Truncate(((decimal)difference / 60))).ToString().PadLeft(2, '0') + ":" +
                           (difference % 60).ToString().PadLeft(2, '0');
            }

            return iSum;
        }

        /// <summary>
        /// Converts the string time to minuts.
        /// </summary>
        /// <param name="time1">The time1.</param>
        /// <returns></returns>
        private static int ConvertStringTimeToMinute(string time1 = "")
        {
            // Converts "HH:MM" to minutes since midnight; a blank string gives 0. "*08:10" gives
            // 490. Convert.ToInt32 allows surrounding white space, so padded values such as "
            // 08:10" also parse.
            decimal iSum=0;

            if (time1.Trim() != "")
            {
                var timestr = time1.Replace("*", "").Split(':');

                iSum = Convert.ToInt32(timestr[0]) * 60 + Convert.ToInt32(timestr[1]);
            }

            return Convert.ToInt32(iSum);
        }

        /// <summary>
        /// Computes the Date Interval differences.
        /// </summary>
        /// <param name="typem">The type.</param>
        /// <param name="tIn">The start time.</param>
        /// <param name="tOut">The end time.</param>
        /// <returns></returns>
        static int DateDiff(string typem, string tIn, string tOut)
        {
            // Returns the signed minute difference tOut minus tIn, or 0 when either value is null
            // or empty. For example, "08:00" to "17:00" gives 540, and the reverse gives -540.
            var iSum = "";
            var dif1 = 0;

            if (!String.IsNullOrEmpty(tIn) && !String.IsNullOrEmpty(tOut))
            {
                string[] tInArr = tIn.Replace("*", "").Split(':');
                string[] tOutArr = tOut.Replace("*", "").Split(':');

                var t1 = Convert.ToInt32(tInArr[0]) * 60 + Convert.ToInt32(tInArr[1]);
                var t2 = Convert.ToInt32(tOutArr[0]) * 60 + Convert.ToInt32(tOutArr[1]);

                dif1 = Convert.ToInt32(t2 - t1);

                if (dif1 > 0)
                    iSum = Convert.ToDouble(decimal.Truncate(((dif1))/60)).ToString().PadLeft(2, '0') + ":" + (dif1 % 60).ToString().PadLeft(2, '0');
            }

            return dif1;
        }

        /// <summary>
        /// Returns the total string in the HH:MM format.
        /// </summary>
        /// <param name="iSum">The total number of minutes.</param>
        /// <returns></returns>
        private static string ComputeTotal(int iSum)
        {
            // Formats a minute count as "HH:MM". For example, 570 gives hour 9 and remainder 30,
            // which become "09:30".
            var strResult = "";

            strResult = "00:00";

            var hour = Convert.ToInt32(decimal.Truncate(((decimal)iSum / 60)));

            iSum = iSum % 60;

            strResult = hour.ToString("d2") + ":" + iSum.ToString("d2");

            return strResult;
        }
        #endregion

        #region Attendance Report Methods

        /// <summary>
        /// Inits the attendance report.
        /// </summary>
        /// <param name="recEvent">Report info entity containing the relevant start time for the report.</param>
        /// <param name="tDescReaderIn">The description reader in.</param>
        /// <param name="timeIn">Start of the working day.</param>
        /// <returns></returns>
        private static ReportInfo InitAttendanceReport(ReportInfo recEvent, string tDescReaderIn, string timeIn)
        {
            // Starts a pair row with the event's employee, department, date and weekday. timeIn is
            // padded with one space and timeOut with two, so that the flagged forms "*HH:MM" and
            // "**HH:MM" have the same width. The total starts at "00:00", so a row that never gets
            // an exit keeps a zero total.
            ReportInfo Report = new ReportInfo();

            Report.IdDepartment = recEvent.IdDepartment;
            Report.tDescDepartment = recEvent.tDescDepartment;
            Report.iEmployeeNum = recEvent.iEmployeeNum;
            Report.tFullName = recEvent.tFullName;
            Report.dtEventReal = recEvent.dtTime.ToSystemDateString();
            Report.dtTime = recEvent.dtTime;
            Report.weekday = recEvent.dtTime.DayOfWeek.ToString();
            Report.tDescReaderIn = tDescReaderIn;
            Report.timeIn = " " + timeIn;
            Report.timeOut = "  ";
            Report.timeTotal = "00:00";

            return Report;
        }

        /// <summary>
        /// Processes the attendance query.
        /// </summary>
        /// <param name="recEvents">The results that came from the database that need to be processed.</param>
        /// <param name="autoArrival">boolean if Auto Arrivals are used.</param>
        /// <param name="autoExit">boolean if Auto Exists are used.</param>
        /// <param name="startWorking">The start working time.</param>
        /// <param name="endWorking">The end working time.</param>
        /// <returns></returns>
        private static List<ReportInfo> ProcessAttendanceQuery(ReportInfo[] recEvents, bool autoArrival, bool autoExit, DateTime startWorking, DateTime endWorking)
        {
            // CurEmployeeNum and dttTemp identify the current group, meaning one employee on one
            // date. timeIn holds the pending IN time as "HH:MM", or "" when none is open.
            // isFirstEvent stays true until a row of the group has taken the working-day and
            // lateness checks.
            string CurEmployeeNum = string.Empty;
            //datetime in sql server datatype doesnt support less than January 1, 1753, 
            //System.Datetime's min supported value is different so supplying the min value does not work. 
            //Ease of development required a dttTemp that does not throw an error except when comparing it either for null or for a value 
            //so that a sql min date  does not interfe in the dates when evaluating
            DateTime dttTemp = new DateTime();

            string timeIn = string.Empty;
            string tDescReaderIn = string.Empty;
            string timeOut, timeOutstr;

            bool bFirstEvent;
            bool bLastEvent;
            bool isFirstEvent = true;

            // The working-day bounds are reduced to "HH:MM" strings, dropping seconds, so they can
            // be compared as text with event times and passed to ComputeDateDiff.
            string strEndWorking = endWorking.Hour.ToString("d2") + ":" + endWorking.Minute.ToString("d2");
            string strStartWorking = startWorking.Hour.ToString("d2") + ":" + startWorking.Minute.ToString("d2");

            var reportResult = new List<ReportInfo>();

            int index = 0;
            ReportInfo recCurEvent = null;
            // On an empty array the loop never runs and recCurEvent stays null. The closing check
            // after the loop then adds nothing, because timeIn is still "".
            if (recEvents.Length > 0)
            {
                recCurEvent = recEvents[index];
                CurEmployeeNum = recCurEvent.iEmployeeNum;
                dttTemp = recCurEvent.dtTime.Date;
            }

            while (index < recEvents.Length)
            {
                // A new group starts whenever the date or the employee differs from the current
                // group; a same-date change of employee counts as well.
                var bNewDate = dttTemp != recCurEvent.dtTime.Date || (CurEmployeeNum != recCurEvent.iEmployeeNum && dttTemp.Date == recCurEvent.dtTime.Date);
                
                //If lastevent isnt out and this is a new date-/ new employee event then sum the list
                if (bNewDate)
                {
                    // Steps back to the previous event, the last one of the finished group, so
                    // that any closing row carries that group's employee and date.
                    if ((index - 1) >= 0 && (index - 1) < recEvents.Length)
                    {
                        index -= 1;
                        recCurEvent = recEvents[index];
                    }

                    //if Last event is in then auto exit this user
                    if (timeIn != "")
                    {
                        ReportInfo recResult = InitAttendanceReport(recCurEvent, tDescReaderIn.ToString(), timeIn);
                        //Working day
                        if (isFirstEvent == true)
                        {
                            // ComputeDateDiff(timeIn, start) is "00:00" when the start is not
                            // after timeIn. Together with the inequality this means arrival
                            // strictly after the start. For example, with timeIn "08:10" and start
                            // "08:00" the difference is -10, so the row is marked late and timeIn
                            // becomes "*08:10".
                            if (timeIn != strStartWorking) //determine if lateness or overtime
                            {
                                timeOut = ComputeDateDiff(timeIn, strStartWorking);
                                if (timeOut == "00:00")
                                {
                                    recResult.iLateDays = 1;
                                    recResult.timeIn = "*" + timeIn;
                                }
                            }
                            recResult.iWorkingDays = 1;
                            
                        }

                        //Auto exit
                        if (autoExit)
                        {
                            // The auto exit closes the open IN at the end of the working day. For
                            // example, an IN at 13:00 with an end of 17:00 gives "04:00". An IN at
                            // or after the end leaves the total at "00:00" and stars the in time.
                            timeOut = ComputeDateDiff(timeIn, strEndWorking);
                            if (timeOut != "00:00")
                            {
                                recResult.timeTotal = timeOut;
                            }
                            else
                            {
                                recResult.timeTotal = "00:00";
                                recResult.timeIn = "*" + timeIn;
                            }

                            recResult.bReaderOut = true;
                            recResult.timeOut = "  " + strEndWorking;
                            recResult.iAutoExit = 1;
                            recResult.comments = Strings.strAutoExit;
                        }

                        reportResult.Add(recResult);
                    }
                    // The pending IN is cleared and index moves forward again to the first event
                    // of the new group. That event is then handled as a normal IN or OUT further
                    // down in the same pass.
                    timeIn = "";
                    isFirstEvent = true;
                    index += 1;
                    if (index >= 0 && index < recEvents.Length)
                    {
                        recCurEvent = recEvents[index];
                    }

                    dttTemp = recCurEvent.dtTime.Date;
                }//Rearange by employee number
                // The new-group branch does not update CurEmployeeNum, so the first event of a new
                // employee is caught here and resets the first-event flag.
                if (CurEmployeeNum != recCurEvent.iEmployeeNum)
                {
                    CurEmployeeNum = recCurEvent.iEmployeeNum;
                    isFirstEvent = true;
                }
                if (!recCurEvent.bReaderOut) // IN event
                {
                    // If last event is in, add it without an exit
                    if (timeIn != "")
                    {
                        // Two IN events in a row: the earlier IN becomes a row with a blank exit
                        // and a "00:00" total, and the newer IN becomes the pending one.
                        ReportInfo recResult = InitAttendanceReport(recCurEvent, tDescReaderIn, timeIn);
                        if (isFirstEvent == true)
                        {
                            if (timeIn != strStartWorking) //determine if lateness or overtime
                            {
                                timeOut = ComputeDateDiff(timeIn, strStartWorking);
                                if (timeOut == "00:00")
                                {
                                    recResult.iLateDays = 1;
                                    recResult.timeIn = "*" + timeIn;
                                }
                            }
                            isFirstEvent = false;
                            recResult.iWorkingDays = 1;
                        }
                        reportResult.Add(recResult);
                    }
                    // The IN time is held as pending until an OUT, another IN, or the end of the
                    // group closes it.
                    timeIn = recCurEvent.dtTime.Hour.ToString("d2") + ":" + recCurEvent.dtTime.Minute.ToString("d2");
                    // This branch only sees IN events, so the reader description always gets the
                    // "1" suffix here.
                    tDescReaderIn = recCurEvent.tDescReader + (recCurEvent.bReaderOut ? "0" : "1");
                }
                else //Out event
                {
                    // The OUT row is built with the pending IN time; if none is open, its timeIn
                    // is just the single padding space.
                    ReportInfo recResult = InitAttendanceReport(recCurEvent, tDescReaderIn, timeIn);
                    timeOutstr = recCurEvent.dtTime.Hour.ToString("D2") + ":" + recCurEvent.dtTime.Minute.ToString("d2");
                    recResult.timeOut = "  " + timeOutstr;

                    // If no in event before out then set in time to the start working time
                    if ((timeIn == ""))
                    {
                        // Auto arrival applies only when this OUT is the first event of its group.
                        // An OUT that follows a closed pair in the same group keeps a blank in
                        // time.
                        if (autoArrival)
                        {
                            bool bSteppedBack = false;
                            // Steps back to look at the previous event. bSteppedBack records this
                            // so the index can be restored afterwards.
                            if ((index - 1) >= 0 && (index - 1) < recEvents.Length)
                            {
                                index -= 1;
                                recCurEvent = recEvents[index];
                                bSteppedBack = true;
                            }

                            if (index == 0)
                                bFirstEvent = true;
                            else
                            {
                                // If the previous event has another date, or the same date but
                                // another employee, this OUT opens its group.
                                if ((recCurEvent.dtTime.Date != dttTemp || (recCurEvent.dtTime.Date == dttTemp && recCurEvent.iEmployeeNum != CurEmployeeNum)))
                                    bFirstEvent = true;
                                else
                                    bFirstEvent = false;
                            }
                            if (bFirstEvent)
                            {
                                bFirstEvent = false;

                                // The arrival is set to the working-day start. For example, a
                                // start of 08:00 and an out of 12:00 give "04:00". An out at or
                                // before the start leaves the total at "00:00" and flags the out
                                // time with "**".
                                timeOut = ComputeDateDiff(strStartWorking, timeOutstr);

                                recResult.comments = Strings.strAutoArrival;
                                recResult.iAutoArrival = 1;
                                // This timeIn is cleared again before the next event is read, so
                                // it never becomes a pending IN.
                                timeIn = strStartWorking;
                                recResult.timeIn = " " + strStartWorking;

                                if (timeOut != "00:00")
                                {
                                    recResult.timeTotal = timeOut;
                                }
                                else
                                {
                                    recResult.timeOut = "**" + timeOutstr;
                                }
                            }

                            if (bSteppedBack)
                                index += 1;
                            if (index >= 0 && index < recEvents.Length)
                            {
                                recCurEvent = recEvents[index];
                            }
                        }
                    }
                    else
                    {
                        // Only the group's first pair is checked for lateness, using the same
                        // strict-after-start test as for IN rows.
                        if (isFirstEvent)
                            if (timeIn != strStartWorking) //determine if lateness or overtime
                            {
                                timeOut = ComputeDateDiff(timeIn, strStartWorking);
                                if (timeOut == "00:00")
                                {
                                    recResult.iLateDays = 1;
                                    recResult.timeIn = "*" + timeIn;
                                }
                            }
                        recResult.tDescReaderIn = tDescReaderIn;
                        // The pair total runs from the pending IN to this OUT's hour and minute.
                        timeOut = ComputeDateDiff(timeIn, recCurEvent.dtTime.Hour.ToString("d2") + ":" + recCurEvent.dtTime.Minute.ToString("d2"));
                        recResult.timeTotal = timeOut;
                    }
                    
                    // Looks ahead one event to decide whether this OUT is the last of its group.
                    index += 1;
                    if (index >= 0 && index < recEvents.Length)
                    {
                        recCurEvent = recEvents[index];
                    }

                    // The OUT is last when the array ends, or when the next event has another date
                    // or another employee.
                    if (index == recEvents.Length)
                        bLastEvent = true;
                    else
                    {
                        if ((recCurEvent.dtTime.Date != dttTemp || (recCurEvent.dtTime.Date == dttTemp && recCurEvent.iEmployeeNum != CurEmployeeNum)))
                            bLastEvent = true;
                        else
                            bLastEvent = false;
                    }

                    //determine early exit
                    if (bLastEvent)
                    {
                        bLastEvent = false;
                        // Early leave needs the out time to be before the working-day end and
                        // after the row's in time. ConvertStringTimeToMinute strips the "*" and
                        // tolerates the padding, and a blank in time counts as 0. For example, an
                        // out at 16:30, an end of 17:00 and an in of "*08:10" give 990 against
                        // 490, so the out becomes "**16:30".
                        if (timeOutstr != strEndWorking)
                        {
                            timeOut = ComputeDateDiff(timeOutstr, strEndWorking);
                            if (timeOut != "00:00")
                            {
                                if (ConvertStringTimeToMinute(timeOutstr) > ConvertStringTimeToMinute(recResult.timeIn))
                                {
                                    recResult.iEarlyLeave = 1;
                                    recResult.timeOut = "**" + timeOutstr;
                                }
                            }
                        }
                    }

                    // Steps back to this OUT so that the common increment at the end of the loop
                    // moves on to the next event exactly once.
                    if ((index - 1) >= 0 && (index - 1) < recEvents.Length)
                    {
                        index -= 1;
                        recCurEvent = recEvents[index];
                    }

                    // Only the first row of a group records the working day, so each employee-date
                    // counts at most one day here.
                    if (isFirstEvent)
                    {
                        recResult.iWorkingDays = 1;
                    }

                    isFirstEvent = false;

                    timeIn = "";

                    reportResult.Add(recResult);
                }
                // This is the single forward step per pass. recCurEvent is reloaded only while the
                // index is still inside the array.
                index += 1;
                if (index >= 0 && index < recEvents.Length)
                {
                    recCurEvent = recEvents[index];
                }
            }
            #region Check   last event is in then do the following

            // After the loop index equals the array length, so it steps back to the final event,
            // whose identity is used for a trailing row.
            if ((index - 1) >= 0 && (index - 1) < recEvents.Length)
            {
                index -= 1;
                recCurEvent = recEvents[index];
            }

            // An IN left open at the very end becomes a row. With auto exit it is closed at the
            // working-day end, as on a group change, and the auto exit is also written to
            // tDescReaderOut.
            if (timeIn != "" )
            {
                ReportInfo temp = InitAttendanceReport(recCurEvent, tDescReaderIn, timeIn);

                //Auto exit
                if (autoExit)
                {
                    timeOut = ComputeDateDiff(timeIn, strEndWorking);
                    if (timeOut != "00:00")
                    {
                        temp.timeTotal = timeOut;
                    }
                    else
                    {
                        temp.timeTotal = "00:00";
                        temp.timeIn = "*" + timeIn;
                    }
                    temp.tDescReaderOut = Strings.strAutoExit;
                    temp.timeOut = "  " + strEndWorking;
                    temp.iAutoExit = 1;
                    temp.comments = Strings.strAutoExit;
                }
                reportResult.Add(temp);
            } 
            #endregion
            return reportResult;
        }

        /// <summary>
        /// Attendances the RPT global.
        /// </summary>
        /// <param name="recEvents">Returns the grand total of all the hours worked.</param>
        /// <returns></returns>
        private static List<ReportInfo> AttendanceRptGlobal(List<ReportInfo> recEvents)
        {
            // Collapses pair rows into one row per employee and dtEventReal date. The counters are
            // summed, the in time is the first non-blank in time, and the out time is the last
            // non-blank out time. The caller's list is not changed; a new list is returned.
            List<ReportInfo> riList = new List<ReportInfo>();

            ReportInfo tempResult;
            string CurEmployeeNum, CurDate;
            string timeIn = "";
            string timeOut = "";
            string DateTotal;

            Int32 getWorkingDays = 0;
            Int32 getAbsenceDays = 0;
            Int32 getLateDays = 0;
            Int32 getEarlyLeave = 0;
            Int32 getAutoArrival = 0;
            Int32 getAutoExit = 0;
            int index = 0;
            // An empty input returns an empty list at once, which also keeps the final block from
            // indexing an empty list.
            if (recEvents.Count > 0)
            {
                CurEmployeeNum = recEvents[index].iEmployeeNum;
                CurDate = recEvents[index].dtEventReal;
            }
            else
            {
                return new List<ReportInfo>();
            }

            while (index < recEvents.Count)
            {
                // A group boundary was reached. Stepping back one row takes the employee, date and
                // weekday from the last row of the finished group.
                if (CurDate != recEvents[index].dtEventReal || CurEmployeeNum != recEvents[index].iEmployeeNum)
                {
                    if (index > 0)
                        index -= 1;
                    tempResult = new ReportInfo();
                    tempResult.IdDepartment = recEvents[index].IdDepartment;
                    tempResult.tDescDepartment = recEvents[index].tDescDepartment;
                    tempResult.iEmployeeNum = recEvents[index].iEmployeeNum;
                    tempResult.tFullName = recEvents[index].tFullName;
                    tempResult.dtEventReal = recEvents[index].dtEventReal;
                    tempResult.dtTime = recEvents[index].dtTime;
                    // Rows closed inside the loop store the trimmed times without padding. The
                    // final row after the loop re-adds one and two spaces.
                    tempResult.timeIn = timeIn;
                    tempResult.timeOut = timeOut;

                    // A "-" comes from the dashed "----------" placeholders that CreateMissing
                    // writes. Such a day gets a zero total and keeps its absence, holiday or
                    // day-off comment.
                    if (timeIn.IndexOf("-") != -1 || timeOut.IndexOf("-") != -1)
                    {
                        tempResult.timeTotal = "00:00";
                        tempResult.comments = recEvents[index].comments;
                    }
                    else
                    {
                        // Only one marker character is cut, so "**16:30" becomes "*16:30";
                        // ComputeDateDiff removes the rest. The total spans the first in to the
                        // last out, so gaps between pairs are included. For example, "*08:10" and
                        // "**16:30" give "08:20".
                        if (timeIn.IndexOf("*") != -1)
                            timeIn = timeIn.Substring(1);
                        if (timeOut.IndexOf("**") != -1)
                            timeOut = timeOut.Substring(1);

                        DateTotal = ComputeDateDiff(timeIn, timeOut);
                        tempResult.timeTotal = DateTotal;
                    }

                    tempResult.weekday = recEvents[index].weekday;
                    tempResult.iWorkingDays = getWorkingDays;
                    tempResult.iAbsenceDays = getAbsenceDays;
                    tempResult.iLateDays = getLateDays;
                    tempResult.iEarlyLeave = getEarlyLeave;
                    tempResult.iAutoArrival = getAutoArrival;
                    tempResult.iAutoExit = getAutoExit;
                    // A comment is set only when a count is exactly 1. When both counts are 1 the
                    // comment combines the two texts. Counts of 2 or more leave comments unset.
                    if (tempResult.iAutoArrival == 1)
                    {
                        tempResult.comments = Strings.strAutoArrival;
                    }

                    if (tempResult.iAutoExit == 1)
                    {
                        tempResult.comments = Strings.strAutoExit;
                    }

                    if (tempResult.iAutoExit == 1 && tempResult.iAutoArrival == 1)
                    {
                        tempResult.comments = string.Format("{0} {1} {2}",Strings.strAutoArrival, Strings.strAnd, Strings.strAutoExit);
                    }
                    riList.Add(tempResult);

                    // The counters are reset, and index moves forward to the first row of the new
                    // group. That row is accumulated below in the same pass, so it is not skipped.
                    timeIn = "";
                    timeOut = "";
                    getWorkingDays = 0;
                    getAbsenceDays = 0;
                    getLateDays = 0;
                    getEarlyLeave = 0;
                    getAutoArrival = 0;
                    getAutoExit = 0;
                    index += 1;
                    CurDate = recEvents[index].dtEventReal;
                }

                if (CurEmployeeNum != recEvents[index].iEmployeeNum)
                    CurEmployeeNum = recEvents[index].iEmployeeNum;

                getWorkingDays += recEvents[index].iWorkingDays;
                getAbsenceDays += recEvents[index].iAbsenceDays;
                getLateDays += recEvents[index].iLateDays;
                getEarlyLeave += recEvents[index].iEarlyLeave;
                getAutoArrival += recEvents[index].iAutoArrival;
                getAutoExit += recEvents[index].iAutoExit;

                // A padded blank in time trims to "", so a later row of the same group can still
                // supply the in time.
                if (timeIn == "" && recEvents[index].dtEventReal != "")
                {
                    timeIn = (recEvents[index].timeIn ?? "").Trim();
                }

                // Each non-blank out time overwrites the last one, so the group keeps its latest
                // exit.
                if (recEvents[index].timeOut.Trim() != "")
                {
                    timeOut = (recEvents[index].timeOut ?? "").Trim();
                }

                index += 1;
            }//if

            // The loop leaves index one past the end, so stepping back selects the last row, whose
            // still-open group is closed here.
            index -= 1;

            tempResult = new ReportInfo();
            tempResult.IdDepartment = recEvents[index].IdDepartment;
            tempResult.tDescDepartment = recEvents[index].tDescDepartment;
            tempResult.iEmployeeNum = recEvents[index].iEmployeeNum;
            tempResult.tFullName = recEvents[index].tFullName;
            tempResult.dtEventReal = recEvents[index].dtEventReal;
            tempResult.dtTime = recEvents[index].dtTime;
            tempResult.timeIn = " " + timeIn;
            tempResult.timeOut = "  " + timeOut;

            if (timeIn.IndexOf("-") != -1 || timeOut.IndexOf("-") != -1)
            {
                tempResult.timeTotal = "00:00";
                tempResult.comments = recEvents[index].comments;
            }
            else
            {
                if (timeIn.IndexOf("*") != -1)
                    timeIn = timeIn.Substring(1);
                if (timeOut.IndexOf("**") != -1)
                    timeOut = timeOut.Substring(1);

                DateTotal = ComputeDateDiff(timeIn, timeOut);
                tempResult.timeTotal = DateTotal;
            }

            tempResult.weekday = recEvents[index].weekday;
            tempResult.iWorkingDays = getWorkingDays;
            tempResult.iAbsenceDays = getAbsenceDays;
            tempResult.iLateDays = getLateDays;
            tempResult.iEarlyLeave = getEarlyLeave;
            tempResult.iAutoArrival = getAutoArrival;
            tempResult.iAutoExit = getAutoExit;
            if (tempResult.iAutoArrival == 1)
            {
                tempResult.comments = Strings.strAutoArrival;
            }

            if (tempResult.iAutoExit == 1)
            {
                tempResult.comments = Strings.strAutoExit;
            }

            if (tempResult.iAutoExit == 1 && tempResult.iAutoArrival == 1)
            {
                tempResult.comments = string.Format("{0} {1} {2}", Strings.strAutoArrival, Strings.strAnd, Strings.strAutoExit);
            }

            riList.Add(tempResult);

            // The new list replaces only the local reference; the caller's list keeps the pair
            // rows.
            recEvents = riList;

            

            return recEvents;
        }

        /// <summary>
        /// Attendances the RPT once.
        /// </summary>
        /// <param name="recData">Returns the amount of hours worked on a specific day.</param>
        /// <param name="m_tStartTime">The m_t start time.</param>
        /// <param name="m_tEndTime">The m_t end time.</param>
        /// <returns></returns>
        private static List<ReportInfo> AttendanceRptOnce(List<ReportInfo> recData, DateTime m_tStartTime, DateTime m_tEndTime)
        {
            // Emits one row per employee and date, taken from the first pair row of that group.
            // Every row's total is the scheduled working-day length, not the time actually worked.
            List<ReportInfo> reportResult = new List<ReportInfo>();

            string CurEmployeeNum;
            DateTime CurrentDate;

            string TimeIn = "";
            int Total = 0;

            if (recData.Count == 0)
            {
                return new List<ReportInfo>();
            }
            int index = 0;

            CurEmployeeNum = recData[0].iEmployeeNum;
            CurrentDate = DateTime.Parse(recData[0].dtEventReal).Date;
            // The scheduled length is computed once. For example, 08:00 to 17:00 gives 540
            // minutes, which ComputeTotal later formats as "09:00". The date strings must be
            // parseable by DateTime.Parse.
            Total = DateDiff("m", (m_tStartTime.Hour).ToString("d2") + ":" + m_tStartTime.Minute.ToString("d2"), m_tEndTime.Hour.ToString("d2") + ":" + m_tEndTime.Minute.ToString("d2"));

            while (index < recData.Count)
            {
                // TimeIn holds the date string of the group that has already produced a row.
                // Clearing it on a date change lets the next row open a new group.
                if (recData[index].dtEventReal != CurrentDate.ToSystemDateString())
                    TimeIn = "";

                CurrentDate = DateTime.Parse(recData[index].dtEventReal).Date;

                // A change of employee on the same date also opens a new group.
                if (CurEmployeeNum != recData[index].iEmployeeNum)
                {
                    TimeIn = "";
                    CurEmployeeNum = recData[index].iEmployeeNum;
                }

                // Only the first row of each group is turned into output; later rows of the same
                // group are skipped.
                if (TimeIn == "")
                {
                    ReportInfo tempResult = new ReportInfo();
                    tempResult.IdDepartment = recData[index].IdDepartment;
                    tempResult.tDescDepartment = recData[index].tDescDepartment;
                    tempResult.iEmployeeNum = recData[index].iEmployeeNum;
                    tempResult.tFullName = recData[index].tFullName;
                    tempResult.dtEventReal = recData[index].dtEventReal;
                    tempResult.dtTime = recData[index].dtTime;
                    tempResult.weekday = recData[index].weekday;

                    CurrentDate = DateTime.Parse(recData[index].dtEventReal).Date;
                    // The recorded in time is used when it holds more than the padding and the row
                    // is not an auto arrival or auto exit. A leading "*" is replaced by a space,
                    // so "*08:10" becomes " 08:10".
                    if (recData[index].timeIn.Length > 2 && recData[index].iAutoArrival == 0 && recData[index].iAutoExit == 0)
                    {
                        if (recData[index].timeIn.IndexOf("*") != -1)
                            tempResult.timeIn = " " + recData[index].timeIn.Substring(1);
                        else
                            tempResult.timeIn = recData[index].timeIn;
                    }
                    else
                    {
                        // Otherwise the out time is shown in the in column, with a "**" marker
                        // dropped and replaced by a space, so "**16:30" becomes " 16:30".
                        if (recData[index].timeOut.IndexOf("**") != -1)
                            tempResult.timeIn = " " + recData[index].timeOut.Substring(2);
                        else
                            tempResult.timeIn = recData[index].timeOut;
                    }

                    // Each emitted row counts as one working day.
                    tempResult.iWorkingDays = 1;

                    TimeIn = recData[index].dtEventReal;

                    tempResult.timeTotal = ComputeTotal(Total);
                    tempResult.weekday = recData[index].weekday;

                    tempResult.comments = "";

                    reportResult.Add(tempResult);
                }
                index += 1;
            }

            return reportResult;
        }
        #endregion

        #region Missing Days Report Methods

        /// <summary>
        /// Determines whether the given date is a holiday as defined by the holidays settings.
        /// </summary>
        /// <param name="dt">The date-time to check.</param>
        /// <param name="hols">The holidays array from the settings.</param>
        /// <returns>
        ///   <c>true</c> if the specified dt is holiday; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsHoliday(DateTime dt, HolidayInfo[] hols)
        {
            // A holiday matches on month and day. Its year must also match unless bEvery is set,
            // which makes it repeat every year. Disabled entries never match, and a null array
            // gives false.
            return hols != null && hols.Any(hol => hol.bEnabled 
                && hol.dtDate.Month == dt.Month 
                && hol.dtDate.Day == dt.Day
                && (hol.bEvery || (hol.dtDate.Year == dt.Year)));
        }

        /// <summary>
        /// DateToReports type enum.
        /// </summary>
        public enum TypeDay
        {
            /// <summary>
            /// The absence type
            /// </summary>
            Absence,
            /// <summary>
            /// The holiday type
            /// </summary>
            Holiday,
            /// <summary>
            /// The day off type
            /// </summary>
            DayOff
        }

        /// <summary>
        /// Contains info about a date, and if it is a holiday/absence/dayoff.
        /// </summary>
        public class DatesToReports
        {
            /// <summary>
            /// Gets or sets the date.
            /// </summary>
            public DateTime EventDate { get; set; }
            /// <summary>
            /// Gets or sets the type of day.
            /// </summary>
            public TypeDay TypeDays { get; set; }
        }

        /// <summary>
        /// Gets the days of the week that should be included in the report from the given settings.
        /// </summary>
        /// <param name="fromDate">From date.</param>
        /// <param name="ToDate">To date.</param>
        /// <param name="Days">The days.</param>
        /// <param name="hols">The holidays array.</param>
        /// <returns></returns>
        private static List<DatesToReports> GetReportDaysList(DateTime fromDate, DateTime ToDate, IEnumerable<int> Days, HolidayInfo[] hols)
        {
            // Builds one entry per calendar day from fromDate to ToDate inclusive; a reversed
            // range gives an empty list.
            List<DatesToReports> returnResult = new List<DatesToReports>();
            for (DateTime strD = fromDate.Date; strD.Date <= ToDate.Date; strD = strD.AddDays(1.0))
            {
                //Days==('Sunday','Monday','Tuesday','Wednesday','Thursday','Friday','Saturday','Holiday') 
                //in the DB .Includes Holiday is (8)
                bool isDayinReportDays = Days.Contains(Convert.ToInt32(strD.DayOfWeek) + 1);

                // DayOfWeek plus one gives Sunday 1 through Saturday 7. A day not in Days is a day
                // off. A listed day that matches a holiday becomes Holiday only when 8 is absent
                // from Days; otherwise it stays Absence. For example, with Days {2,3,4,5,6}, a
                // Saturday is DayOff and a Monday holiday is Holiday.
                TypeDay typeDay = TypeDay.Absence;
                if (!isDayinReportDays)
                {
                    typeDay = TypeDay.DayOff;
                }
                else if (!Days.Contains(8))
                {//if 8 (holiday) is not one of the "regular" report days but the date is holiday set it as holiday
                    if (IsHoliday(strD.Date, hols))
                        typeDay = TypeDay.Holiday;
                }

                // Each entry is stored at midnight, so it can be matched against event dates that
                // are also taken by .Date.
                returnResult.Add(new DatesToReports() { EventDate = strD.Date, TypeDays = typeDay });
            }
            return returnResult;
        }

        /// <summary>
        /// Creates the missing report record of the missing dates that are given based on the given user info.
        /// </summary>
        /// <param name="userDetails">The user details.</param>
        /// <param name="missingDay">The missing day.</param>
        /// <returns></returns>
        private static ReportInfo CreateMissing(ReportInfo userDetails, DatesToReports missingDay)
        {
            // Only Absence counts one absence day; holidays and days off count zero.
            String commantsText = "";
            int IabcenceDays = 0;
            switch (missingDay.TypeDays)
            {
                case TypeDay.DayOff:
                    commantsText = Strings.strDayOff;
                    break;
                case TypeDay.Holiday:
                    commantsText = Strings.strHoliday;
                    break;
                case TypeDay.Absence:
                    commantsText = Strings.strAbsence;
                    IabcenceDays = 1;
                    break;
            }
            // The dashed in and out times make AttendanceRptGlobal give the day a zero total and
            // keep this comment.
            return new ReportInfo
            {
                comments = commantsText,
                dtEventReal = missingDay.EventDate.ToSystemDateString(),
                dtTime = missingDay.EventDate,
                iEmployeeNum = userDetails.iEmployeeNum,
                tFullName = userDetails.tFullName,
                IdDepartment = userDetails.IdDepartment,
                tDescDepartment = userDetails.tDescDepartment,
                iAbsenceDays = IabcenceDays,
                timeIn = "----------",
                timeOut = "----------",
                timeTotal = "00:00",
                weekday = missingDay.EventDate.DayOfWeek.ToString(),
            };
            
        }

        /// <summary>
        /// Adds the missing days into the raw data based on the given settings.
        /// </summary>
        /// <param name="recData">The record data.</param>
        /// <param name="dicUsers">The dictionary users.</param>
        /// <param name="hols">The holidays.</param>
        /// <param name="strDateFrom">From date.</param>
        /// <param name="strDateTo">To date.</param>
        /// <param name="days">The days that will be included in the report.</param>
        public static void AddMissingDays(List<ReportInfo> recData, Dictionary<string, ReportInfo> dicUsers,
            HolidayInfo[] hols, DateTime strDateFrom, DateTime strDateTo, IEnumerable<int> days)
        {
            // recData is grouped, emptied and refilled in place, so the caller sees the result in
            // its own list.
            List<DatesToReports> reportDateList = GetReportDaysList(strDateFrom, strDateTo, days, hols);

            // Groups the events by employee number and then by calendar date, giving a
            // per-employee dictionary of date to that day's rows.
            var dicAll = (from r in recData
                          group r by r.iEmployeeNum into k
                          select new { key = k.Key, value = (from v in k group v by v.dtTime.Date into g select new { key = g.Key, values = g.ToList() }).ToDictionary(g => g.key, gv => gv.values) })
                            .ToDictionary(k => k.key, v => v.value);
            //destroy the original list to allow memory to be returned to the system.
            recData.Clear();
            // Only employees found in dicUsers are written back, so events of anyone else are left
            // out of the refilled list.
            foreach (var grp in dicAll)
            {
                if (dicUsers.ContainsKey(grp.Key))
                {
                    ReportInfo riUser = dicUsers[grp.Key];
                    // These are report dates with no events for this employee. Days outside the
                    // report range that do have events are kept as they are.
                    var ms = reportDateList.Where(a => !grp.Value.ContainsKey(a.EventDate));
                    if (ms.Any())
                    {
                        foreach (var miss in ms)
                        {
                            ReportInfo missingRec = CreateMissing(riUser, miss);
                            if (missingRec != null)
                            {
                                // Each missing date gets a one-row list holding its placeholder.
                                grp.Value[miss.EventDate] = new List<ReportInfo>(1);
                                grp.Value[miss.EventDate].Add(missingRec);
                            }
                        }
                    }
                    // The employee's days are appended in date order, with real and placeholder
                    // days mixed.
                    recData.AddRange(grp.Value.OrderBy(a => a.Key).SelectMany(a => a.Value));
                }
            }
            // Users with no events at all get a placeholder for every report date.
            var usersWithoutActualEvents = dicUsers.Values.Where(u => !dicAll.ContainsKey(u.iEmployeeNum));
            if (usersWithoutActualEvents.Any())
            {
                foreach (var riUser in usersWithoutActualEvents)
                {
                    recData.AddRange(reportDateList.Select(miss => CreateMissing(riUser, miss)));
                }
            }

            // Final order is by employee number as a string comparison, then by event time.
            // List.Sort is not stable, so rows equal on both keys may swap places.
            recData.Sort(delegate(ReportInfo a, ReportInfo b) {
                var compVal = a.iEmployeeNum.CompareTo(b.iEmployeeNum);
                if (compVal == 0)
                    compVal = a.dtTime.CompareTo(b.dtTime);
                return compVal;
            });

            // Drops the grouping and forces a full blocking collection of all generations, then
            // waits for pending finalizers before returning.
            dicAll.Clear();
            dicAll = null;
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            GC.WaitForPendingFinalizers();
        }
        #endregion

        #region Get Report
        /// <summary>
        /// Processes the attendance data into readable data.
        /// </summary>
        /// <param name="riAttendanceEvents">The attendance events.</param>
        /// <param name="reportType">Type of the report.</param>
        /// <param name="autoArrival">boolean if Auto Arrivals are used.</param>
        /// <param name="autoExit">boolean if Auto Exists are used.</param>
        /// <param name="startWorking">The start working time.</param>
        /// <param name="endWorking">The end working time.</param>
        /// <returns>The processed data.</returns>
        public static List<ReportInfo> GetAttendance(ReportInfo[] riAttendanceEvents, int reportType, bool autoArrival,
            bool autoExit, DateTime startWorking, DateTime endWorking)
        {
            // A null or empty input returns an empty list. Otherwise the pair rows are built
            // first.
            var reportResult = new List<ReportInfo>();

            if (riAttendanceEvents != null && riAttendanceEvents.Length > 0)
            {
                reportResult = ProcessAttendanceQuery(riAttendanceEvents, autoArrival, autoExit, startWorking, endWorking);

                // Type 2 returns one totalled row per employee and day, and type 3 one row per
                // employee and day with the scheduled length. Any other value returns the pair
                // rows unchanged.
                if (reportType == 2)
                    reportResult = AttendanceRptGlobal(reportResult);
                else if (reportType == 3)
                    reportResult = AttendanceRptOnce(reportResult, startWorking, endWorking);
            }
            return reportResult;
        }
        #endregion
    }
}
