/*
 * Tests the report helpers in memory, with no database and no collection: date text, missing-day
 * rows and attendance rows. User and Event build the minimal ReportInfo records that
 * AddMissingDays and GetAttendance take, keyed by employee number. AddMissingDays receives the
 * users, holidays, a date range and work days numbered from Sunday = 1, and adds rows to the list
 * it is given. The last test checks that ReportingDBContext hands its connection to the release
 * callback only once.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Brarenix.Musketeer.Server.ACDAL.Reporting;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// The date and attendance rules of the report helpers: the dates they print, which days of a
    /// range count as absence, holiday or day off, and how the daily rows are built.
    /// </summary>
    public class ReportingRulesTests
    {
        /// <summary>
        /// A user record with only the employee number, name and department, as the users
        /// dictionary holds them.
        /// </summary>
        private static ReportInfo User(string number) => new ReportInfo
        {
            iEmployeeNum = number,
            tFullName = "Smith,John #" + number,
            IdDepartment = "1",
            tDescDepartment = "General"
        };

        /// <summary>
        /// An event at a given time. readerOut marks an exit and names the reader "Exit"; otherwise
        /// it is an entry.
        /// </summary>
        private static ReportInfo Event(string number, DateTime when, bool readerOut = false) => new ReportInfo
        {
            iEmployeeNum = number,
            dtTime = when,
            dtEventReal = when.ToString(),
            tDescReader = readerOut ? "Exit" : "Entry",
            bReaderOut = readerOut,
            tFullName = "Smith,John #" + number
        };

        [Fact]
        public void RollCallCoversTheLast99Hours()
        {
            // Culture is per-thread state, so it is saved and restored in finally. That keeps
            // other tests on this thread from seeing the invariant culture.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

                string text = eLanguage.English.GetDateTimeRollCall();

                // The text must have the form "From: <date> To: <date>". The lazy first group
                // stops at the whitespace before "To:".
                Match m = Regex.Match(text, @"^From: (.+?)\s+To: (.+)$");
                Assert.True(m.Success, text);
                // Both dates are parsed with the invariant culture that was set above, and the
                // span is To minus From.
                TimeSpan span = DateTime.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) - DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                Assert.Equal(99, span.TotalHours);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void FarsiReportsPrintPersianDates()
        {
            var nowruz = new DateTime(2024, 3, 20, 9, 5, 0);

            // 20 March 2024 is the first day of 1403 in the Persian calendar, so Farsi gives
            // 1403/01/01 while English keeps the Gregorian date.
            Assert.Equal("1403/01/01", nowruz.ToLocalDateString("yyyy/MM/dd", eLanguage.Farsi));
            Assert.Equal("2024/03/20", nowruz.ToLocalDateString("yyyy/MM/dd", eLanguage.English));
        }

        [Fact]
        public void FarsiReportsPrintPersianDateAndTime()
        {
            // Date and time print as year/month/day and 24-hour hours:minutes, so 9:05 becomes
            // 09:05.
            Assert.Equal("1403/01/01 09:05", new DateTime(2024, 3, 20, 9, 5, 0).ToLocalDateTimeString(eLanguage.Farsi));
        }

        [Fact]
        public void MissingDaysAreAbsenceHolidayOrDayOff()
        {
            // Monday 4 March 2024 has an event; Tuesday and Wednesday are work days (Sunday = 1),
            // Wednesday is a holiday, Thursday is not a work day.
            var monday = new DateTime(2024, 3, 4);
            var rows = new List<ReportInfo> { Event("7", monday.AddHours(8)) };
            var users = new Dictionary<string, ReportInfo> { ["7"] = User("7") };
            var holidays = new[] { new HolidayInfo { dtDate = new DateTime(2024, 3, 6), bEnabled = true, tDesc = "Feast" } };

            // Worked through Monday to Thursday with work days 2, 3 and 4: Monday keeps its event,
            // Tuesday becomes an absence of 1, Wednesday a holiday of 0 and Thursday a day off of
            // 0.
            ReportProcessingHelper.AddMissingDays(rows, users, holidays, monday, monday.AddDays(3), new[] { 2, 3, 4 });

            // The rows come back in time order. Each added day is at midnight, after Monday's
            // 08:00 event.
            Assert.Equal(new[] { monday.AddHours(8), monday.AddDays(1), monday.AddDays(2), monday.AddDays(3) }, rows.Select(r => r.dtTime));
            Assert.Equal(Strings.strAbsence, rows[1].comments);
            Assert.Equal(1, rows[1].iAbsenceDays);
            Assert.Equal(Strings.strHoliday, rows[2].comments);
            Assert.Equal(0, rows[2].iAbsenceDays);
            Assert.Equal(Strings.strDayOff, rows[3].comments);
            Assert.Equal(0, rows[3].iAbsenceDays);
        }

        [Fact]
        public void UsersWithoutEventsGetARowForEveryDayAndUnknownUsersAreDropped()
        {
            var monday = new DateTime(2024, 3, 4);
            var rows = new List<ReportInfo> { Event("99", monday.AddHours(8)) };
            var users = new Dictionary<string, ReportInfo> { ["7"] = User("7") };

            // Holidays are null here. User 7 gets Monday and Tuesday as absences, while the event
            // of employee 99, who is not in the users dictionary, disappears.
            ReportProcessingHelper.AddMissingDays(rows, users, null, monday, monday.AddDays(1), new[] { 2, 3 });

            Assert.Equal(2, rows.Count);
            Assert.All(rows, r => Assert.Equal("7", r.iEmployeeNum));
            Assert.All(rows, r => Assert.Equal(1, r.iAbsenceDays));
        }

        [Fact]
        public void AHolidayCountsAsAWorkDayWhenHolidaysAreReportDays()
        {
            var wednesday = new DateTime(2024, 3, 6);
            var rows = new List<ReportInfo>();
            var users = new Dictionary<string, ReportInfo> { ["7"] = User("7") };
            // A yearly holiday dated in 2000 still matches 6 March 2024, on the strength of
            // bEvery.
            var yearly = new[] { new HolidayInfo { dtDate = new DateTime(2000, 3, 6), bEvery = true, bEnabled = true } };

            ReportProcessingHelper.AddMissingDays(rows, users, yearly, wednesday, wednesday, new[] { 4 });
            Assert.Equal(Strings.strHoliday, rows.Single().comments);

            rows.Clear();
            // Adding 8, which lies outside the weekday numbers 1 to 7, makes the holiday count as
            // a work day. The Wednesday then becomes an absence instead of a holiday.
            ReportProcessingHelper.AddMissingDays(rows, users, yearly, wednesday, wednesday, new[] { 4, 8 });
            Assert.Equal(Strings.strAbsence, rows.Single().comments);
        }

        [Fact]
        public void AttendanceOfNoEventsIsEmpty()
        {
            // A null array and an empty array both give an empty list.
            Assert.Empty(ReportProcessingHelper.GetAttendance(null, 1, false, false, DateTime.Today.AddHours(8), DateTime.Today.AddHours(17)));
            Assert.Empty(ReportProcessingHelper.GetAttendance(new ReportInfo[0], 2, false, false, DateTime.Today.AddHours(8), DateTime.Today.AddHours(17)));
        }

        [Fact]
        public void AnAutoArrivalOnTheFirstEventKeepsTheNextEvent()
        {
            var monday = new DateTime(2024, 3, 4);
            ReportInfo[] events =
            {
                Event("7", monday.AddHours(12), true),
                Event("7", monday.AddHours(13)),
                Event("7", monday.AddHours(17), true)
            };

            // The first event is an exit at 12:00. With auto arrival on, the first row starts at
            // the shift start of 08:00, giving 4 hours. The 13:00 entry still opens its own row to
            // the 17:00 exit, also 4 hours.
            List<ReportInfo> rows = ReportProcessingHelper.GetAttendance(events, 1, true, false, monday.AddHours(8), monday.AddHours(17));

            // timeIn is compared after Trim, so the test checks only the hours and minutes.
            Assert.Equal(new[] { "08:00", "13:00" }, rows.Select(r => r.timeIn.Trim()));
            Assert.Equal(new[] { "04:00", "04:00" }, rows.Select(r => r.timeTotal));
        }

        [Fact]
        public void ReportContextHandsItsConnectionBackOnce()
        {
            // The connection is never opened. The test only follows who gets it back.
            var connection = new SqlConnection();
            var freed = new List<System.Data.IDbConnection>();
            var context = new ReportingDBContext(connection, c => freed.Add(c));

            context.Dispose();
            // The second Dispose must not call the callback again. freed.Single requires exactly
            // one hand-back, of the same object.
            context.Dispose();

            Assert.Same(connection, freed.Single());
            // A null connection is rejected when the context is built.
            Assert.Throws<ArgumentNullException>(() => new ReportingDBContext(null, c => { }));
        }
    }
}
