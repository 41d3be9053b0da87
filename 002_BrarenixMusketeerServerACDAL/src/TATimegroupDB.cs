using System.Collections;
using System.Collections.Generic;
using System.Data;

using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
	/// <summary>
	/// Data access for time groups; each group owns its day and reader rows, which are rewritten as
	/// a whole set keyed by the group ID.
	/// </summary>
	public sealed class TATimegroupDB : BaseDB<TATimegroupDB>, ITATimegroup
	{	
		private const int MAX_TIMEGROUP = 10000000;

		#region Private Methods
		#region FillTimegorupWithDataReader
		/// <summary>
		/// Filling the Timegroup class with DataReader information
		/// </summary>
		/// <param name="dr"></param>
		/// <returns></returns>
		private static TATimegroupInfo FillTimegroupWithDataReader (IDataReader dr)
		{
			TATimegroupInfo tg = new TATimegroupInfo();

			tg.ID = (int)GetDataReaderItem(dr, "IdTimegroup", 0);
			tg.tDesc = (string)GetDataReaderItem(dr, "tDescTimegroup", string.Empty);
		            
			return tg;
		}
		#endregion	
		#region FillTimegroupToHashTable
		/// <summary>
        /// / Filling the Hasstable from Timegroup class
		/// </summary>
		/// <param name="tg"></param>
		/// <returns></returns>
		private static Hashtable FillTimegroupToHashTable(BaseEntityInfo tg)
		{
			Hashtable ht = new Hashtable();
            
			AddObj2Hash(ht, "IdTimegroup", tg.ID);
			AddObj2Hash(ht, "tDescTimegroup", tg.tDesc);
            
			return ht;
		}
		#endregion
		#endregion
		
		#region GetFreeID
        /// <summary>
        /// Getting a ID to insert a new timegroup
        /// </summary>
        /// <param name="lastInterface"></param>
        /// <returns>an available ID</returns>
		public new int GetFreeID(LastInterfaces lastInterface)
		{
			return GetFreeID();
		}
		/// <summary>
		/// Getting a ID to insert a new timegroup
		/// </summary>
		/// <returns>an available ID</returns>
		public new int GetFreeID()
		{
			// Initialize varaibles
			IDbConnection conn = CreateConnection("GetFreeID");
			IDataReader dr = null;
			int ret;
            // IDs are read in ascending order, which the gap scan below needs.
            string cmdText = CreateSELECTExpr("tblTATimegroup", "*", "", "IdTimegroup", 0);
            
			try
			{
				// Select TATimegroup's current IDs
				IDbCommand cmd = CreateCommand(cmdText, conn);
				// Choose the minimum available ID
				ret = 0;
				dr = cmd.ExecuteReader();
				// Finds the lowest free ID: with stored IDs 1, 2, 4 the count stops at 2, so 3 is
				// returned. An empty table gives 1.
				while (dr.Read())
					if ((int)dr["IdTimegroup"] == ret + 1) ret ++;

				// Returns at most MAX_TIMEGROUP + 1; past that, 0 means no ID is free.
				if (ret <= MAX_TIMEGROUP)
					return ret+1;

				return 0;
			}
			finally 
			{					
				if (dr != null) dr.Close();
				FreeConnection(conn);
			}
		}
		#endregion
		#region GetTimegroups
		/// <summary>
		/// Getting all TATimegroup
		/// </summary>
		/// <returns>TATimegroup information</returns>
		public TATimegroupInfo[] GetTimegroups()
		{	
			// Initialize varaibles
			IDbConnection conn = CreateConnection("GetTimegroups");
            string cmdText = CreateSELECTExpr("tblTATimegroup");
			IDbCommand cmd = CreateCommand(cmdText, conn);
            var arrValues = new List<TATimegroupInfo>();
			IDataReader dr = null;

			try
			{
				// Select all TATimegroup
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{	// Fill previously entered information
					arrValues.Add(FillTimegroupWithDataReader(dr));
				}

                // Days and readers are loaded after the reader loop has finished reading the group
                // rows.
                foreach (var tg in arrValues)
                {
                    // Select all user's time groups
                    tg.arrDays.AddRange(TADaysDB.Instance.GetDaysByTimegroup(tg.ID));
                    tg.arrReaders.AddRange(TAReadersDB.Instance.GetTAReadersByTimegroup(tg.ID));
                } 
			}
			finally 
			{	
				if (dr != null) dr.Close();
				FreeConnection(conn);
			}		
	
			return arrValues.ToArray();
		}
		#endregion	

        #region GetTimegroupById
        ///<summary>
        /// Gets a timegroup by an ID
        ///</summary>
        ///<param name="IdTimegroup"></param>
        ///<returns>Timegroup information</returns>
        public TATimegroupInfo GetTimegroupById(int IdTimegroup)
        {
            // Initialize varaibles
            IDbConnection conn = CreateConnection("GetTimegroupById");
            string flt = FilterBuilder("IdTimegroup", IdTimegroup);
            string cmdText = CreateSELECTExpr("tblTATimegroup", flt);

            IDbCommand cmd = CreateCommand(cmdText, conn);
            var tg = new TATimegroupInfo();
            IDataReader dr = null;
            try
            {
                // Select TATimegroup with matching id
                dr = cmd.ExecuteReader();
                // When no row matches, tg keeps ID 0 from its defaults, and the day and reader
                // lookups below still run with ID 0.
                if (dr.Read())  
                {	// Fill previously entered information
                    tg = FillTimegroupWithDataReader(dr);
                }

                // Select all user's time groups
                tg.arrDays.AddRange(TADaysDB.Instance.GetDaysByTimegroup(tg.ID));
                tg.arrReaders.AddRange(TAReadersDB.Instance.GetTAReadersByTimegroup(tg.ID));
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }

            return tg;
        }
		#endregion
		
		#region GetTAUsersDSByDep	
		/// <summary>
		/// Gets the dataset from the view which filters by department
		/// </summary>
		/// <param name="IdDep">Department ID</param>
		/// <returns>Dataset consists of TA Users</returns>
		public DataSet GetTAUsersDSByDep(int IdDep)
		{	
			// Initialize varaibles
			IDbConnection conn = CreateConnection("GetTAUsersDSByDep");
			DataSet ret = new DataSet();

            string filter = FilterBuilder("IdDepartment", IdDep);
            string cmdText = CreateSELECTExpr("ViewTAUsersGroup", filter);
            
			try
			{
				// select the users according to the departments
				IDataAdapter Adap = CreateAdapter(cmdText, conn);
				Adap.Fill(ret);
				// Renames the filled table so callers can find it by the view name instead of the
				// adapter's default name.
				ret.Tables[0].TableName = "ViewTAUsersGroup";
			}
			finally 
			{	
				FreeConnection(conn);
			}	
			return ret;
		}
		#endregion
		
		#region InsertTimegroup	
		/// <summary>
		/// Inserting a new Timegroup
		/// </summary>
		/// <param name="Timegroup"></param>
		public int InsertTimegroup(TATimegroupInfo Timegroup)
		{
			// Initialize varaibles
			IDbConnection conn = CreateConnection("InsertTimegroup");
		    // The ID is taken before the insert and written back onto the caller's object, which
		    // the day and reader rows below then use.
		    Timegroup.ID = GetFreeID();
            string cmdText = CreateINSERTExpr("tblTATimegroup", FillTimegroupToHashTable(Timegroup), true);

			try
			{	// Running the expressions	
				if (CreateCommand(cmdText, conn).ExecuteNonQuery() > 0)
				{
					foreach(TADaysInfo days in Timegroup.arrDays)
					{
						days.IdTimegroup = Timegroup.ID;
						TADaysDB.Instance.InsertDays(days);
					}
					foreach(TAReadersInfo reader in Timegroup.arrReaders)
					{
						reader.IdTimegroup = Timegroup.ID;
						TAReadersDB.Instance.InsertTAReaders(reader);
					}
					return Timegroup.ID;
				}	
				// 0 tells the caller that no group row was inserted and that no day or reader rows
				// were written.
				return 0;
			}
			finally 
			{
				FreeConnection(conn);
			}
		}
		#endregion
		
		#region UpdateTimegroup
		/// <summary>
		/// Updating a timegroup
		/// </summary>
		/// <param name="Timegroup"></param>
		public void UpdateTimegroup(TATimegroupInfo Timegroup)
		{
			// Initialize varaibles
            IDbConnection conn = CreateConnection("UpdateTimegroup");
            string flt = FilterBuilder("IdTimegroup", Timegroup.ID);
            string cmdText = CreateUPDATEExpr("tblTATimegroup", flt, FillTimegroupToHashTable(Timegroup));

            try
            {
                // Updating the TATimegroup with filtered timegroup id
                CreateCommand(cmdText, conn).ExecuteNonQuery();
                // update the days and readers tables

                TADaysDB.Instance.DeleteDays(Timegroup.ID);

                foreach (TADaysInfo days in Timegroup.arrDays)
                {
                    days.IdTimegroup = Timegroup.ID;
                    TADaysDB.Instance.InsertDays(days);
                }

                TAReadersDB.Instance.DeleteTAReaders(Timegroup.ID);
                foreach(TAReadersInfo reader in Timegroup.arrReaders)
                {	
                    reader.IdTimegroup = Timegroup.ID;
                    TAReadersDB.Instance.InsertTAReaders(reader);
                }
            }
            finally 
            {
                FreeConnection(conn);
            }
		}
		#endregion
		
		#region DeleteTimegroup
		/// <summary>
		/// Deleting a timegroup
		/// </summary>
		/// <param name="TimegroupID"></param>
		public void DeleteTimegroup(int TimegroupID)
		{
			// Initialize varaibles
			IDbConnection conn = CreateConnection("DeleteTimegroup");
			string flt = FilterBuilder("IdTimegroup", TimegroupID);

			try
			{	// Running the query

				// Unassigning the users that was assigned to
				// current deleted timegroup
                string cmdText = CreateUPDATEExpr("tblEmployees", flt, "IdTimegroup = 1");
				
				CreateCommand(cmdText, conn).ExecuteNonQuery();
				cmdText = CreateDELETEExpr("tblTATimegroup", flt);
				// Days and readers are removed only when a group row was actually deleted.
				if (CreateCommand(cmdText, conn).ExecuteNonQuery() > 0)
				{
					TADaysDB.Instance.DeleteDays(TimegroupID);
					TAReadersDB.Instance.DeleteTAReaders(TimegroupID);
				}
			}
			finally 
			{					
				FreeConnection(conn);
			}
		}
		#endregion
	}
}
