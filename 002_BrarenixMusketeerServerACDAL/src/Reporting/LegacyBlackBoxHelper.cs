/*
 * Builds attendance report rows from stored access events. The events are read first, then
 * enriched with each employee's name, department and company number. A shared processing helper
 * turns them into daily attendance rows and fills in the days that have no events, using the
 * holiday table and the selected work days. One database command is reused for all three queries,
 * and the result is mapped to DTOs. If no events are found, the method returns null rather than an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Brarenix.Reporting.Data.Queries;
using Brarenix.Reporting.Data;
using Brarenix.Reporting.Data.Extentions;

using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL.Reporting
{
	public class LegacyBlackBoxHelper : ILegacyBlackBoxHelper
	{
		private ReportInfo AsReportInfo(IDataReader dr)
		{
			var reportInfo = new ReportInfo();

			reportInfo.dtTime = dr.ToDataItem<DateTime>("dtEventReal");
			// The int employee id is stored as a string. It must match the string key built in
			// AsReportInfoUser, or no user details are merged.
			reportInfo.iEmployeeNum = dr.ToDataItem<int>("IdEmpNum").ToString();
			reportInfo.IdReader = dr.ToDataItem<int>("IdReader").ToString();
			reportInfo.tDescReader = dr.ToDataItem<string>("tDescReader");
			reportInfo.bReaderOut = dr.ToDataItem<bool>("bReaderOut");
			// Uses the current culture's default format. The DTO mapping parses it back with
			// DateTime.Parse, which also uses the current culture, so the round trip depends on
			// both running under the same culture.
			reportInfo.dtEventReal = reportInfo.dtTime.ToString();

			return reportInfo;
		}

		private ReportInfo AsReportInfoUser(IDataReader dr)
		{
			var reportInfo = new ReportInfo();

			reportInfo.iEmployeeNum = dr.ToDataItem<int>("iEmployeeNum").ToString();
			reportInfo.tDescDepartment = dr.ToDataItem<string>("tDescDepartment");
			reportInfo.IdDepartment = dr.ToDataItem<int>("IdDepartment").ToString();
			reportInfo.tFirstName = dr.ToDataItem<string>("tFirstName");
			reportInfo.tLastName = dr.ToDataItem<string>("tLastName");
			reportInfo.EmpNumCompany = dr.ToDataItem<int>("EmpNumCompany").ToString();

			// Trimming commas and spaces covers missing names. For example, "Smith" with an empty
			// first name gives "Smith", and two empty names followed by company number 42 give
			// "#42".
			string lastFirstName = string.Format("{0},{1}", reportInfo.tLastName, reportInfo.tFirstName).Trim(new char[] { ',', ' ' });
			reportInfo.tFullName = string.Format("{0} #{1}", lastFirstName, reportInfo.EmpNumCompany).Trim(new char[] { ',', ' ' });

			return reportInfo;
		}

		private HolidayInfo AsHolidayInfo(IDataReader dr)
		{
			var holidayInfo = new HolidayInfo();

			holidayInfo.ID = dr.ToDataItem<Int16>("IdHoliday");
			holidayInfo.dtDate = dr.ToDataItem<DateTime>("dtDate");
			holidayInfo.tDesc = dr.ToDataItem<string>("tDescHoliday");
			holidayInfo.bEvery = dr.ToDataItem<bool>("bEvery");
			holidayInfo.bEnabled = dr.ToDataItem<bool>("bEnabledHoliday");

			return holidayInfo;
		}

		/// <summary>
		/// Converts a single-bit flag to a one-based position. For example, 1 gives 1 and 4 gives
		/// log2(4)+1 = 3.
		/// </summary>
		private int GetDayIndex(WorkDays b)
		{
			return (int)Math.Log((int)b, 2) + 1;
		}

		public IList<AttendanceReportDTO> ProcessAttendance(AttendanceReportQuery query, IReportingDBContext DBContext, 
			IEnumerable<int> users)
		{
			// Forces a full blocking collection and waits for finalizers. The same is done again
			// just before returning.
			GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
			GC.WaitForPendingFinalizers();

			// Collects the index of every WorkDays flag set in the query. AddMissingDays receives
			// this list.
			var sundays = new List<int>();
			foreach (WorkDays day in Enum.GetValues(typeof(WorkDays)))
			{
				if ((query.WorkDays & day) == day)
				{
					sundays.Add(GetDayIndex(day));
				}
			}

			var reportData = default(IList<AttendanceReportDTO>);

			using (var cmd = DBContext.CreateCommand())
			{
				cmd.WithCommandText("spReportAttendanceEvents", CommandType.StoredProcedure)
					.AddParameter("@listUserId", users.ToDelimitedString(","))
					.AddParameter("@listReadersId", query.Readers.ToDelimitedString(","))
					.AddParameter("@dateFrom", query.DateSettings.FromDate)
					.AddParameter("@dateTo", query.DateSettings.ToDate);

				var infos = default(ReportInfo[]);
				using (var dr = cmd.ExecuteReader())
				{
					infos = dr.ToItemsCollection<ReportInfo>(AsReportInfo).ToArray();
				}

				// With no events, the user and holiday queries are skipped and reportData stays
				// null.
				if (infos != null && infos.Length > 0)
				{
					var userById = default(Dictionary<string, ReportInfo>);

					// Reset clears the previous procedure and parameters, so the same command can
					// run the next query.
					cmd.Reset().WithCommandText("spReportUsersByIDs", CommandType.StoredProcedure)
						.AddParameter("@listUserId", users.ToDelimitedString(","));

					using (var dr = cmd.ExecuteReader())
					{
						// Each employee number must appear only once, because ToDictionary throws
						// on a duplicate key.
						userById = dr.ToItemsCollection<ReportInfo>(AsReportInfoUser).ToDictionary(k => k.iEmployeeNum, v => v);
					}

					if (userById != null && userById.Count > 0)
					{
						foreach (var reportInfoItem in infos)
						{
							// Events whose employee is not returned by the user query keep blank
							// name and department fields.
							if (userById.ContainsKey(reportInfoItem.iEmployeeNum))
							{
								reportInfoItem.tFirstName = userById[reportInfoItem.iEmployeeNum].tFirstName;
								reportInfoItem.tLastName = userById[reportInfoItem.iEmployeeNum].tLastName;
								reportInfoItem.tFullName = userById[reportInfoItem.iEmployeeNum].tFullName;
								reportInfoItem.IdDepartment = userById[reportInfoItem.iEmployeeNum].IdDepartment;
								reportInfoItem.tDescDepartment = userById[reportInfoItem.iEmployeeNum].tDescDepartment;
								reportInfoItem.EmpNumCompany = userById[reportInfoItem.iEmployeeNum].EmpNumCompany;
							}
						}
					}

					var attendanceReportItems = ReportProcessingHelper.GetAttendance(infos, (int)query.ReportType + 1, query.AutoArrival, query.AutoExit,
								query.DateWorkStart, query.DateWorkEnd);
					// Drops the event array once the attendance rows have been derived from it.
					infos = null;

					var holidayInfo = new HolidayInfo[0];
					cmd.Reset().WithCommandText("SELECT IdHoliday, dtDate, tDescHoliday, bEvery, bEnabledHoliday " +
						 " FROM tblHolidays", CommandType.Text);

					using (var dr = cmd.ExecuteReader())
					{
						holidayInfo = dr.ToItemsCollection<HolidayInfo>(AsHolidayInfo).ToArray();
					}

					ReportProcessingHelper.AddMissingDays(attendanceReportItems, userById, holidayInfo,
						   query.DateSettings.FromDate, query.DateSettings.ToDate, sundays);

					// Reapplies the company number to every row whose employee is in userById.
					foreach (var reportInfo in attendanceReportItems)
					{
						if (userById.ContainsKey(reportInfo.iEmployeeNum))
						{
							reportInfo.EmpNumCompany = userById[reportInfo.iEmployeeNum].EmpNumCompany;
						}
					}

					reportData = attendanceReportItems.Select(r =>
					{
						var attendanceData = new AttendanceReportDTO
						{
							Date = DateTime.Parse(r.dtEventReal).Date,
							IdEmployee = r.iEmployeeNum, // user id
							Day = r.weekday,
							In = r.timeIn,
							Out = r.timeOut,
							Hours = r.timeTotal,
							UserName = r.tFullName,
							LateDays = r.iLateDays,
							EarlyLeave = r.iEarlyLeave,
							AutoArrival = r.iAutoArrival,
							AutoExit = r.iAutoExit,
							Department = r.tDescDepartment,
							WorkingDays = r.iWorkingDays,
							AbsenceDays = r.iAbsenceDays,
							EmpNumCompany = r.EmpNumCompany,
							Comments = r.comments,
						};
						return attendanceData;
					}).ToList();

					holidayInfo = null;
					userById = null;
				}
			}

			GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
			GC.WaitForPendingFinalizers();

			return reportData;
		}
	}
}
