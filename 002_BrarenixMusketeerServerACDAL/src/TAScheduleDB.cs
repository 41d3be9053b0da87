/*
 * Reads and writes the rows of tblTASchedule as TAScheduleInfo entities, each carrying its own
 * breaks and payments. FillSchedWithDataReader and FillSchedToHashTable map between columns and
 * fields using the same column names, so reading and writing stay in step. The read paths first
 * load the schedule rows and then ask TABreakDB and TAPaymentDB for each schedule's children by
 * ID. Insert and update write the schedule row and then rebuild its children through those same
 * singletons, and delete removes the children, resets the days that point at the schedule, and
 * only then removes the schedule row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
	/// <summary>
	/// Data access singleton for schedules; the generic base supplies Instance, connection handling
	/// and the SQL text builders used throughout.
	/// </summary>
	public sealed class TAScheduleDB : BaseDB<TAScheduleDB>, ITASchedule
	{
		/// <summary>
		/// Upper bound handed to GetID when looking for a free schedule ID.
		/// </summary>
		private const int MAX_SCHEDULES = 10000000;

		#region Private Methods

		#region FillSchedWithDataReader
        
		/// <summary>
		/// Filling the schedule class with DataReader information
		/// </summary>
		/// <param name="dr"></param>
		/// <returns></returns>
		static TAScheduleInfo FillSchedWithDataReader(IDataReader dr)
		{
			TAScheduleInfo netInfo = new TAScheduleInfo();

			netInfo.ID = (int)GetDataReaderItem(dr, "IdSchedule", 0);
			netInfo.tDesc = (string)GetDataReaderItem(dr, "tDescSchedule", string.Empty);
			// The column value is unboxed as byte before the enum cast, so the column must come
			// back as a byte; the fallback is written as (byte)0 so that the same unboxing
			// succeeds.
			netInfo.eShiftType = (eTAShiftType)((byte)GetDataReaderItem(dr, "eShiftType", (byte) 0));
            netInfo.eReadCard = (eTAReadCard)((byte)GetDataReaderItem(dr, "eReadCard", (byte) 0));
            // The fallback here is DateTime.Now rather than a fixed date.
            netInfo.dtNotWorkAutoPay = (DateTime)GetDataReaderItem(dr, "dtNotWorkAutoPay", DateTime.Now);
            // iNotWorkSchedule falls back to 2, not 0 like the other integers.
            netInfo.iNotWorkSchedule = (int)GetDataReaderItem(dr, "iNotWorkSchedule", 2);
            netInfo.bOverNight = (bool)GetDataReaderItem(dr, "bOverNight", false);
		            
			return netInfo;
		}
		#endregion
        #region FillSchedToHashTable

		/// <summary>
        /// / Filling the Hasstable from sched class
		/// </summary>
		/// <param name="sched"></param>
		/// <returns></returns>
		private static Hashtable FillSchedToHashTable(TAScheduleInfo sched)
		{
			Hashtable ht = new Hashtable();
            
			AddObj2Hash(ht, "IdSchedule", sched.ID);
			AddObj2Hash(ht, "tDescSchedule", sched.tDesc);
			AddObj2Hash(ht, "eShiftType", sched.eShiftType);
            AddObj2Hash(ht, "eReadCard", sched.eReadCard);
            AddObj2Hash(ht, "dtNotWorkAutoPay", sched.dtNotWorkAutoPay);
            AddObj2Hash(ht, "iNotWorkSchedule", sched.iNotWorkSchedule);
            AddObj2Hash(ht, "bOverNight", sched.bOverNight);
            
			return ht;
		}
		#endregion
		
		#endregion
        #region GetFreeID

        /// <summary>
        /// Getting a Free ID to insert a new schedule
        /// </summary>
        /// <param name="lastInterface"></param>
        /// <returns>An available ID</returns>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            // lastInterface is not used; every caller gets the same ID search.
            return GetFreeID();
        }
		
		/// <summary>
        /// Getting a Free ID to insert a new schedule
		/// </summary>
        /// <returns>An available ID</returns>
		public int GetFreeID()
		{
			return GetID("tblTASchedule", "IdSchedule", MAX_SCHEDULES);
		}

		#region GetSchedulesByFlt
		/// <summary>
		/// Getting Schedule by filter
		/// </summary>
		/// <param name="flt"></param>
		/// <returns></returns>
		private TAScheduleInfo[] GetSchedules(string flt)
		{
			// initialize the return object
            var ret = new List<TAScheduleInfo>();

			// Initialize varaibles
			IDataReader dr = null;
			IDbConnection conn = CreateConnection("GetSchedules");
            string cmdText = CreateSELECTExpr("tblTASchedule", flt);
			IDbCommand cmd = CreateCommand(cmdText, conn);

			try
			{
				// Running the query and filling the array
				dr = cmd.ExecuteReader();
				while (dr.Read())
					ret.Add(FillSchedWithDataReader(dr));

                // Children are loaded only after the reader loop has finished, with one breaks
                // call and one payments call per schedule found.
                foreach (TAScheduleInfo schdInfo in ret)
                {
                    // Clearing first makes the lists hold exactly what is stored for this ID, even
                    // if the entity's constructor had pre-filled them.
                    schdInfo.arrBreaks.Clear();
                    schdInfo.arrBreaks.AddRange(TABreakDB.Instance.GetBreaksBySchedule(schdInfo.ID));

                    schdInfo.arrPayments.Clear();
                    schdInfo.arrPayments.AddRange(TAPaymentDB.Instance.GetPaymentsBySchedule(schdInfo.ID));

                } 
			}
			finally 
			{
				if (dr != null) dr.Close();
				FreeConnection(conn);
			}		
			return ret.ToArray(); 
		}
		#endregion

		/// <summary>
		/// Getting all the TASchedule
		/// </summary>
		/// <returns>TA Schedule information</returns>
		public TAScheduleInfo[] GetSchedule()
		{
			// An empty filter selects every schedule.
			return GetSchedules("");
		}

        ///<summary>
        /// Getting the work schedules
        ///</summary>
        public TAScheduleInfo[] GetScheduleWork()
        {
            // Raw filter text that keeps only rows whose stored shift type equals 0.
            return GetSchedules("eShiftType=0");
        }

		private TAScheduleInfo GetSchedule(string flt)
		{	
			// Initialize varaibles
			IDbConnection conn = CreateConnection("GetSchedule");
            string cmdText = CreateSELECTExpr("tblTASchedule", flt);
			IDbCommand cmd = CreateCommand(cmdText, conn);
			var ret = new TAScheduleInfo();
			IDataReader dr = null;

			try
			{
				// Running the query and filling the array	
				dr = cmd.ExecuteReader();

				// When no row matches, the freshly constructed TAScheduleInfo is returned instead
				// of null, and no children are loaded for it.
				if (dr.Read())
				{
					ret = FillSchedWithDataReader(dr);
					ret.arrBreaks.Clear();
					ret.arrBreaks.AddRange(TABreakDB.Instance.GetBreaksBySchedule(ret.ID));
					ret.arrPayments.Clear();
					ret.arrPayments.AddRange(TAPaymentDB.Instance.GetPaymentsBySchedule(ret.ID));
				}
			}
			finally 
			{
				if (dr != null) dr.Close();
				FreeConnection(conn);
			}		
			return ret; 
		}

		/// <summary>
		/// Gets a schedule by an ID
		/// </summary>
		/// <param name="IdSchedule"></param>
		/// <returns>Schedule information</returns>
		public TAScheduleInfo GetScheduleById(int IdSchedule)
		{	
			// Initialize varaibles
            string flt = FilterBuilder("IdSchedule", IdSchedule);

			return GetSchedule(flt);
		}
		#endregion
		
		#region InsertSchedule
		/// <summary>
		/// Insert a schedule
		/// </summary>
		/// <param name="sched"></param>
		public int InsertSchedule(TAScheduleInfo sched)
		{
			// Initialize varaibles
			IDbConnection conn = CreateConnection("InsertSchedule");
		    // The ID is chosen before the INSERT text is built so that the hashtable and the child
		    // rows all carry it.
		    sched.ID = GetFreeID();
            string cmdText = CreateINSERTExpr("tblTASchedule", FillSchedToHashTable(sched), true);

			try
			{
				// Children are written only if the schedule row was actually inserted; otherwise 0
				// is returned as a "nothing inserted" signal.
				if (CreateCommand(cmdText, conn).ExecuteNonQuery() > 0)
				{
                    // DeletePayment and DeleteBreak are called with the new ID before the entity's
                    // own children are inserted under it.
                    TAPaymentDB.Instance.DeletePayment(sched.ID);
                    TABreakDB.Instance.DeleteBreak(sched.ID);
                   
					foreach(TAPaymentInfo paym in sched.arrPayments)
					{
						// Each child is stamped with the schedule ID before insertion, overwriting
						// whatever IdSchedule it held.
						paym.IdSchedule = sched.ID;
						TAPaymentDB.Instance.InsertPayment(paym);
					}
                    foreach(TABreakInfo paym in sched.arrBreaks)
                    {
                        paym.IdSchedule = sched.ID;
                        TABreakDB.Instance.InsertBreak(paym);
                    }
					return sched.ID;
				}	
				return 0;
			}
			finally 
			{
				FreeConnection(conn);	
			}
		}
		#endregion
		
		#region UpdateSchedule
		/// <summary>
		/// Updating a schedule
		/// </summary>
		/// <param name="sched"></param>
		public void UpdateSchedule(TAScheduleInfo sched)
		{
			// Initialize varaibles
            IDbConnection conn = CreateConnection("UpdateSchedule");
			string flt = FilterBuilder("IdSchedule", sched.ID);
            string cmdText = CreateUPDATEExpr("tblTASchedule", flt, FillSchedToHashTable(sched));

			try
			{
				// Running the update query
				CreateCommand(cmdText, conn).ExecuteNonQuery();
				// update the payment table
				TAPaymentDB.Instance.DeletePayment(sched.ID);
				foreach(TAPaymentInfo paym in sched.arrPayments)
				{
					paym.IdSchedule = sched.ID;
					TAPaymentDB.Instance.InsertPayment(paym);
				}
				TABreakDB.Instance.DeleteBreak(sched.ID);
				foreach (TABreakInfo breakinfo in sched.arrBreaks)
				{
					breakinfo.IdSchedule = sched.ID;
					TABreakDB.Instance.InsertBreak(breakinfo);
				}


			}
			finally 
			{
				FreeConnection(conn);
			}
		} 
		#endregion
		
		#region DeleteSchedule
        /// <summary>
        /// Deleting schedule with ID
        /// </summary>
        /// <param name="IdSchedule"></param>
		public void DeleteSchedule(int IdSchedule)
		{
			// Initialize varaibles
			IDbConnection conn;
			string cmdText, flt;

			conn = CreateConnection("DeleteSchedule");
			// One filter on IdSchedule is reused for three tables, so each of them must have a
			// column with that name.
			flt = FilterBuilder("IdSchedule", IdSchedule);
            try
            {

                cmdText = CreateDELETEExpr("tblTAPayment", flt);
                CreateCommand(cmdText, conn).ExecuteNonQuery();

                cmdText = CreateDELETEExpr("tblTABreak", flt);
                CreateCommand(cmdText, conn).ExecuteNonQuery();

                // Days that refer to this schedule are switched over through TADaysDB before the
                // schedule row itself is removed.
                TADaysDB.Instance.UpdateSceduleToDefault(IdSchedule);

                // The schedule row is deleted last, after its payments, breaks and day references
                // have been handled.
                cmdText = CreateDELETEExpr("tblTASchedule", flt);
                CreateCommand(cmdText, conn).ExecuteNonQuery();
            }

            finally 
			{					
				FreeConnection(conn);
			}
		}
		#endregion
	}
}
