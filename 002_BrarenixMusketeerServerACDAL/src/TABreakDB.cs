/*
 * Reads and writes the rows of tblTABreak as TABreakInfo objects. Each query method builds a
 * filter string with FilterBuilder, optionally extends it with FilterBuilderConcat, and hands it
 * to GetBreaks or GetBreak, which run the SELECT and turn each row into an object through
 * FillBreakWithDataReader. Writes go the other way: FillBreakToHashTable maps an object to column
 * names for the INSERT and UPDATE builders. Every database method opens its own connection and
 * releases it with FreeConnection in a finally block, so no connection state is shared between
 * calls.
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
	/// Break DAL (Data Access Class)
	/// </summary>
	public sealed class TABreakDB : BaseDB<TABreakDB>, ITABreak
	{
		#region Private
		/// <summary>
		/// Upper bound passed to GetID when a new IdBreak is picked.
		/// </summary>
		const int MAX_BREAK = 10000000;
		#endregion

		#region Public
        /// <summary>
        /// Each value is unboxed with a direct cast, so the column's runtime type must match
        /// exactly; an int cast over a long or short value throws InvalidCastException. eLevel
        /// instead goes through Convert.ToByte, which accepts any numeric type.
        /// </summary>
        private static TABreakInfo FillBreakWithDataReader(IDataReader dr)
		{
			TABreakInfo Break = new TABreakInfo
			{
				ID = (int)GetDataReaderItem(dr, "IdBreak", 0, true),
				IdSchedule = (int)GetDataReaderItem(dr, "IdSchedule", 0, true),
				eLevel = Convert.ToByte(GetDataReaderItem(dr, "eLevel", (byte)1, true)),
				bBreak = (bool)GetDataReaderItem(dr, "bBreak", false, true),
				dtBreakHours = (DateTime)GetDataReaderItem(dr, "dtBreakHours", DateTime.Now, true),
				dtMinStart = (DateTime)GetDataReaderItem(dr, "dtMinStart", DateTime.Now, true),
				dtMaxEnd = (DateTime)GetDataReaderItem(dr, "dtMaxEnd", DateTime.Now, true),
				iPayValue = (int)GetDataReaderItem(dr, "iPayValue", 0, true)
			};

			return Break;
		}

        /// <summary>
        /// Includes IdBreak, so an UPDATE also writes the key column back with its current value.
        /// </summary>
        private static Hashtable FillBreakToHashTable(TABreakInfo Break)
		{
			Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdBreak", Break.ID);
            AddObj2Hash(ht, "IdSchedule", Break.IdSchedule);
            AddObj2Hash(ht, "eLevel", Break.eLevel);
            AddObj2Hash(ht, "bBreak", Break.bBreak);
            AddObj2Hash(ht, "dtBreakHours", Break.dtBreakHours);
            AddObj2Hash(ht, "dtMinStart", Break.dtMinStart);
            AddObj2Hash(ht, "dtMaxEnd", Break.dtMaxEnd);
            AddObj2Hash(ht, "iPayValue", Break.iPayValue);

			return ht;
		}

        /// <summary>
        /// The lastInterface argument is ignored; the result is the same as the parameterless
        /// overload.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return GetFreeID();
        }

		/// <summary>
		/// Finds Max DB Identity and adds 1 (to avoid InterBase open table). Method should be called in the Insert operation.
		/// </summary>
		/// <returns>Return new ID to be insterted</returns>
		public int GetFreeID()
		{
			return GetID("tblTABreak", "IdBreak", MAX_BREAK, "", false);
		}

		/// <summary>
		/// Gets Breaks
		/// </summary>
		/// <param name="flt">Filter expression</param>
		/// <returns>TABreakInfo[]</returns>
		TABreakInfo[] GetBreaks(string flt)
		{
			// Results are collected into a list and returned as an array, so they are fully read
			// before the connection is freed.
			List<TABreakInfo> resBreak = new List<TABreakInfo>();
			IDataReader dr = null;
			IDbConnection cn = CreateConnection("GetBreaks");
			// An empty filter selects every row of the table, which is how GetBreaks() returns all
			// breaks.
			string strCommand = CreateSELECTExpr("tblTABreak", flt);
			IDbCommand cm = CreateCommand(strCommand, cn);

			try
			{
				dr = cm.ExecuteReader();
				while (dr.Read())
				{
					resBreak.Add(FillBreakWithDataReader(dr));
				}
			}
			finally
			{
				if (dr != null)
					dr.Close();
				FreeConnection(cn);
			}
			return resBreak.ToArray();
		}

		/// <summary>
		/// Gets Break
		/// </summary>
		/// <param name="flt">Filter expression</param>
		/// <returns>TABreakInfo</returns>
		TABreakInfo GetBreak(string flt)
		{
			IDbConnection cn = CreateConnection("GetBreak");
			string strCommand = CreateSELECTExpr("tblTABreak", flt);
			IDbCommand cm = CreateCommand(strCommand, cn);
			// When no row matches, the caller gets this default-constructed object rather than
			// null, so an ID of 0 is the practical "not found" test.
			TABreakInfo user = new TABreakInfo();
			IDataReader dr = null;

			try
			{
				dr = cm.ExecuteReader();
				// Only the first row is read; further matches are ignored.
				if (dr.Read())
				{
					user = FillBreakWithDataReader(dr);
				}
			}
			finally
			{
				if (dr != null)
					dr.Close();
				FreeConnection(cn);
			}
			return user;
		}

		/// <summary>
		/// Gets all Breaks
        /// </summary>
		/// <returns></returns>
		public TABreakInfo[] GetBreaks()
		{
			return GetBreaks(string.Empty);
		}

		/// <summary>
		/// Gets Break by Id
		/// </summary>
		/// <param name="IdBreak">Break Id number</param>
		/// <returns></returns>
		public TABreakInfo GetBreakById(int IdBreak)
		{
			string strFilter = FilterBuilder("IdBreak", IdBreak, OperatorsEnum.Equal);

			return GetBreak(strFilter);
		}

		/// <summary>
		/// Gets Break by Id Schedule and Level
		/// </summary>
		/// <param name="IdSchedule">Schedule Id number</param>
		/// <returns></returns>
		public TABreakInfo GetBreakBySchedule(int IdSchedule, byte eLevel)
		{
			string strFilter1 = FilterBuilder("IdSchedule", IdSchedule, OperatorsEnum.Equal);
			// Joins the two conditions with And, so only the break for that schedule at that level
			// is returned.
			string strFilter = FilterBuilderConcat(strFilter1, "eLevel", eLevel, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);

			return GetBreak(strFilter);
		}
        
		/// <summary>
		/// Gets Breaks by schedule Id
		/// </summary>
        /// <returns>TABreakInfo[]</returns>
		public TABreakInfo[] GetBreaksBySchedule(int IdSchedule)
		{
			string strFilter = FilterBuilder("IdSchedule", IdSchedule, OperatorsEnum.Equal);

			return GetBreaks(strFilter);
		}

		public TABreakInfo[] GetBreaksBySchedule(int IdSchedule, bool enabled)
		{
			string strFilter1 = FilterBuilder("IdSchedule", IdSchedule, OperatorsEnum.Equal);
			// Narrows the schedule's breaks to those whose bBreak flag equals enabled; passing
			// false returns the disabled ones.
			string strFilter = FilterBuilderConcat(strFilter1, "bBreak", enabled, OperatorsEnum.Equal, false, null, RelationsEnum.And, true);

			return GetBreaks(strFilter);
		}

        internal TABreakInfo[] GetBreakEnabled()
		{
			string strFilter = FilterBuilder("bBreak", true, OperatorsEnum.Equal);

			return GetBreaks(strFilter);
		}
		
		/// <summary>
		/// Create new Break
		/// </summary>
		/// <param name="Break">Break object</param>
		/// <returns>Return DB action result</returns>
		public int InsertBreak(TABreakInfo Break)
		{
            IDbConnection cn = CreateConnection("InsertBreak");
			// The new ID is written into the caller's object before the insert runs, so it stays
			// set even if the insert affects no rows.
			Break.ID = GetFreeID();
			string strCommand = CreateINSERTExpr("tblTABreak", FillBreakToHashTable(Break), true);
			try
			{
				// Returns the new ID on success and 0 when no row was inserted, so callers can
				// test for 0.
				return (CreateCommand(strCommand, cn).ExecuteNonQuery() > 0) ?
					Break.ID : 0;
			}
			finally
			{
				FreeConnection(cn);
			}
		}

		/// <summary>
		/// Update Break
		/// </summary>
		/// <param name="Break">Break object</param>
		public void UpdateBreak(TABreakInfo Break)
		{
            IDbConnection cn = CreateConnection("UpdateBreak");
			// Matches on IdBreak alone; if no row has that ID the update silently changes nothing.
			string strFilter = FilterBuilder("IdBreak", Break.ID, OperatorsEnum.Equal);
			string strCommand = CreateUPDATEExpr("tblTABreak", strFilter, FillBreakToHashTable(Break));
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
		/// Delete Breaks of a Schedule
		/// </summary>
		/// <param name="IdSchedule">Schedule Id</param>
		public void DeleteBreak(int IdSchedule)
		{
            IDbConnection cn = CreateConnection("DeleteBreak");
			// Filters on IdSchedule, not IdBreak, so every break belonging to the schedule is
			// removed in one statement.
			string strFilter = FilterBuilder("IdSchedule", IdSchedule, OperatorsEnum.Equal);
			try
			{
				string strCommand = CreateDELETEExpr("tblTABreak", strFilter);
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
