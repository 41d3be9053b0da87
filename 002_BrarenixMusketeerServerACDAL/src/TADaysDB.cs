/*
 * Stores which schedule applies to each day within a time group, in tblTADays, and looks up the
 * schedule that holds for an employee on a given day. Rows are read into TADaysInfo objects
 * through FillDaysWithDataReader and written from a column hashtable made by FillDaysToHashTable.
 * Queries go through GetDays with a filter built by FilterBuilder, and each method opens its own
 * connection and frees it in finally. UpdateSceduleToDefault combines a query and repeated updates
 * to move days off a schedule and onto schedule 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server.ACDAL
{
	/// <summary>
	/// Days DAL
	/// </summary>
	public sealed class TADaysDB: BaseDB<TADaysDB>
	{
		#region Private Methods

        private static TADaysInfo FillDaysWithDataReader(IDataReader dr)
		{
			// IdDay is unboxed as long and then narrowed to int, unlike the other columns, which
			// are unboxed straight to int or short.
			TADaysInfo days = new TADaysInfo
			{
				ID = (int)(long)GetDataReaderItem(dr, "IdDay", (long)0, true),
				IdTimegroup = (int)GetDataReaderItem(dr, "IdTimegroup", 0, true),
				IdSchedule = (int)GetDataReaderItem(dr, "IdSchedule", 0, true),
				eDay = (short)GetDataReaderItem(dr, "eDay", (short)0, true)
			};

			return days;
		}

        /// <summary>
        /// IdDay is left out, so inserts do not supply it and updates never change it.
        /// </summary>
        private static Hashtable FillDaysToHashTable(TADaysInfo net)
		{
			Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdTimegroup", net.IdTimegroup);
			AddObj2Hash(ht, "IdSchedule", net.IdSchedule);
			AddObj2Hash(ht, "eDay", net.eDay);

            return ht;
		}
		#endregion
		
        #region TADays DB

        internal int GetScheduleByUser(int IdUser, short eDay)
        {
            IDbConnection cn = CreateConnection("GetScheduleByUser");
            // Joins days to employees through the time group, so the result is the schedule of the
            // employee's time group for that day; only integers are concatenated into the SQL
            // text.
            string strCommand = "SELECT tblTADays.IdSchedule FROM tblTADays INNER JOIN tblEmployees ON tblTADays.IdTimegroup = tblEmployees.IdTimeGroup WHERE iEmployeeNum = " +
                IdUser.ToString() + " AND eDay = " + eDay.ToString();
            IDbCommand cm = CreateCommand(strCommand, cn);
            try
            {
                // ExecuteScalar returns null when no row matches, and the code then falls back to
                // schedule 1, the same value UpdateSceduleToDefault assigns. With several matches,
                // only the first row's IdSchedule is used.
                return (int)(cm.ExecuteScalar() ?? 1);
            }
            finally
            {
                FreeConnection(cn);
            }
        }
		/// <summary>
		/// Gets Days
		/// </summary>
		/// <param name="flt">Filter expression</param>
		/// <returns></returns>
		IEnumerable<TADaysInfo> GetDays(string flt)
		{
			IDbConnection cn = CreateConnection("GetDays");
            // Unlike the break queries, this call also passes eDay and 0 to CreateSELECTExpr
            // alongside the filter.
            string strCommand = CreateSELECTExpr("tblTADays", "", flt, "eDay", 0);
			IDbCommand cm = CreateCommand(strCommand, cn);
			List<TADaysInfo> resDays = new List<TADaysInfo>();
			IDataReader dr = null;

			try
			{
				dr = cm.ExecuteReader();
				while (dr.Read())
				{
					resDays.Add(FillDaysWithDataReader(dr));
				}
			}
			finally
			{
				if (dr != null)
					dr.Close();
				FreeConnection(cn);
			}
            
			// Materialised into an array so the reader and connection are closed before callers
			// enumerate.
			return resDays.ToArray();
		}

		/// <summary>
		/// Gets Days by Timegroup
		/// </summary>
		/// <param name="IdTimegroup">Timegroup Id</param>
		/// <returns>TADaysInfo list</returns>
		internal IEnumerable<TADaysInfo> GetDaysByTimegroup(int IdTimegroup)
		{
			string strFilter = FilterBuilder("IdTimegroup", IdTimegroup, OperatorsEnum.Equal);

			return GetDays(strFilter);			
		}

		/// <summary>
		/// Gets Days by Schedule
		/// </summary>
		/// <param name="IdSchedule">Schedule Id</param>
		/// <returns>TADaysInfo list</returns>
		IEnumerable<TADaysInfo> GetDaysBySchedule(int IdSchedule)
		{
			string strFilter = FilterBuilder("IdSchedule", IdSchedule, OperatorsEnum.Equal);

			return GetDays(strFilter);
		}
		
        /// <summary>
        /// Create Day
        /// </summary>
        /// <param name="Days">TADaysInfo object</param>
		internal void InsertDays(TADaysInfo Days)
		{
			IDbConnection cn = CreateConnection("InsertDays");
			string strCommand = CreateINSERTExpr("tblTADays", FillDaysToHashTable(Days), true);
			try
			{
				CreateCommand(strCommand, cn).ExecuteNonQuery();
			}
            finally
            {
                FreeConnection(cn);
            }
		}


        /// <summary>
        /// Update Day
        /// </summary>
        /// <param name="day">TADaysInfo object</param>
        void UpdateDays(TADaysInfo day)
        {
            IDbConnection cn = CreateConnection("UpdateDays");
            string strFilter = FilterBuilder("IdDay", day.ID, OperatorsEnum.Equal);
            string strCommand = CreateUPDATEExpr("tblTADays", strFilter, FillDaysToHashTable(day));
            try
            {
                CreateCommand(strCommand, cn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(cn);
            }
        }

		/// <summary>
		/// Moves every day that uses IdSchedule onto schedule 1, one UPDATE per day on separate
		/// connections. Any exception is logged and swallowed, so days updated before the failure
		/// keep schedule 1 while the rest keep the old schedule, and the caller is not told.
		/// </summary>
		internal void UpdateSceduleToDefault(int IdSchedule)
		{
			try
			{
				IEnumerable<TADaysInfo> DayList = GetDaysBySchedule(IdSchedule);
				foreach (TADaysInfo day in DayList)
				{
					day.IdSchedule = 1;
					UpdateDays(day);
				}
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}


		/// <summary>
		/// Delete Days by Timegroup Id
		/// </summary>
		/// <param name="IdTimegroup">Timegroup Id</param>		
		internal void DeleteDays(int IdTimegroup)
		{
			// Removes every day row of the time group in a single statement.
			IDbConnection cn = CreateConnection("DeleteDays");
            string strFilter = FilterBuilder("IdTimegroup", IdTimegroup, OperatorsEnum.Equal);
            string strCommand = CreateDELETEExpr("tblTADays", strFilter);
            try
            {
                CreateCommand(strCommand, cn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(cn);
            }
		}

        #endregion 
	}
}
