/*
 * Reads and writes rows of tblTATotalReport, each row holding the summed periods of one user
 * within one report, as TATotalInfo entities. FillInfoWithDataReader and FillInfoToHashTable use
 * the same fourteen column names, so a row written by InsertTotal reads back field for field.
 * Reads go through GetTATotals for every matching row or GetPreview for the first match, and the
 * public lookups only build the filter. InsertTotal and DeleteTotalByReport are internal, so rows
 * are written and cleared only from inside this assembly.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class TATotalDB: BaseDB<TATotalDB>
	{
		#region GetTAEmployeeByScheduleTAUsersHashtable
		/// <summary>
		/// Filling the struct with DataReader information
		/// </summary>
		/// <param name="dr"></param>
		/// <returns></returns>
        private static TATotalInfo FillInfoWithDataReader(IDataReader dr)
		{
            TATotalInfo TAInfo = new TATotalInfo();

            TAInfo.IdReport = (int)GetDataReaderItem(dr, "IdReport", 0);
            TAInfo.IdUser = (int)GetDataReaderItem(dr, "IdUser", 0);
            // Text time fields fall back to "00:00", while their integer counterparts fall back to
            // 0.
            TAInfo.tPeriodPay = (string)GetDataReaderItem(dr, "tPeriodPay", "00:00");
            TAInfo.tPeriodLate = (string)GetDataReaderItem(dr, "tPeriodLate", "00:00");
            TAInfo.tPeriodLeave = (string)GetDataReaderItem(dr, "tPeriodLeave", "00:00");
            TAInfo.tTotalRegHours = (string)GetDataReaderItem(dr, "tTotalRegHours", "00:00");
            TAInfo.tTotalOverTime = (string)GetDataReaderItem(dr, "tTotalOverTime", "00:00"); 
            TAInfo.tTotalExtraTime = (string)GetDataReaderItem(dr, "tTotalExtraTime", "00:00");
            TAInfo.iPeriodPay = (int)GetDataReaderItem(dr, "iPeriodPay", 0); ;
            TAInfo.iPeriodLate = (int)GetDataReaderItem(dr, "iPeriodLate", 0);
            TAInfo.iPeriodLeave = (int)GetDataReaderItem(dr, "iPeriodLeave", 0);
            TAInfo.iPeriodLeaveDay = (int)GetDataReaderItem(dr, "iPeriodLeaveDay", 0);
            TAInfo.iPeriodMissingDay = (int)GetDataReaderItem(dr, "iPeriodMissingDay", 0);
            TAInfo.tTotalAverage = (string)GetDataReaderItem(dr, "tTotalAverage", "00:00");

			return TAInfo;
		}
		#endregion
        /// <summary>
        /// Each key here must match a column name read in FillInfoWithDataReader, or values written
        /// by InsertTotal would not come back on a read.
        /// </summary>
        private static Hashtable FillInfoToHashTable(TATotalInfo info)
        {
            Hashtable ht = new Hashtable();
            AddObj2Hash(ht, "IdReport", info.IdReport);
            AddObj2Hash(ht, "IdUser", info.IdUser);
            AddObj2Hash(ht, "tPeriodPay", info.tPeriodPay);
            AddObj2Hash(ht, "tPeriodLate", info.tPeriodLate);
            AddObj2Hash(ht, "tPeriodLeave", info.tPeriodLeave);
            AddObj2Hash(ht, "tTotalRegHours", info.tTotalRegHours);
            AddObj2Hash(ht, "tTotalOverTime", info.tTotalOverTime);
            AddObj2Hash(ht, "tTotalExtraTime", info.tTotalExtraTime);
            AddObj2Hash(ht, "iPeriodPay", info.iPeriodPay);
            AddObj2Hash(ht, "iPeriodLate", info.iPeriodLate);
            AddObj2Hash(ht, "iPeriodLeave", info.iPeriodLeave);
            AddObj2Hash(ht, "iPeriodLeaveDay", info.iPeriodLeaveDay);
            AddObj2Hash(ht, "iPeriodMissingDay", info.iPeriodMissingDay);
            AddObj2Hash(ht, "tTotalAverage", info.tTotalAverage);

            return ht;
        }
        /// <summary>
        /// Returns every row that matches the filter, or an empty array when none do.
        /// </summary>
        private TATotalInfo[] GetTATotals(string flt)
        {
            var ret = new List<TATotalInfo>();

            IDataReader dr = null;
            IDbConnection conn = CreateConnection("GetTATotals");
            string cmdText = CreateSELECTExpr("tblTATotalReport", flt);
            IDbCommand cmd = CreateCommand(cmdText, conn);

            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                    ret.Add(FillInfoWithDataReader(dr));
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }

            return ret.ToArray();
        }
        /// <summary>
        /// Returns only the first matching row; when nothing matches, a new empty TATotalInfo is
        /// returned rather than null.
        /// </summary>
        private TATotalInfo GetPreview(string flt)
        {
            IDbConnection conn = CreateConnection("GetPreview");
            string cmdText = CreateSELECTExpr("tblTATotalReport", flt);
            IDbCommand cmd = CreateCommand(cmdText, conn);
            var ret = new TATotalInfo();
            IDataReader dr = null;

            try
            {
                dr = cmd.ExecuteReader();
                if (dr.Read())
                    ret = FillInfoWithDataReader(dr);
            }
            finally
            {
                if (dr != null) dr.Close();
                FreeConnection(conn);
            }

            return ret;
        }
        /// <summary>
        /// Returns the totals of every user stored for the report.
        /// </summary>
        public TATotalInfo[] GetTotalByReport(int IdReport)
        {
            string flt = FilterBuilder("IdReport", IdReport);
            return GetTATotals(flt);
        }

        public TATotalInfo[] GetTotalByUser(int IdReport, int IdUser)
        {
            string flt = FilterBuilder("IdReport", IdReport);
            // The user condition is appended to the report filter, so only rows matching both IDs
            // are returned.
            flt = FilterBuilderConcat(flt, "IdUser", IdUser);

            return GetTATotals(flt);
        }

        internal void InsertTotal(TATotalInfo info)
        {
            IDbConnection conn = CreateConnection("InsertTotal");
            // Inserts a single row and does not check whether anything was written.
            string cmdText = CreateINSERTExpr("tblTATotalReport", FillInfoToHashTable(info), true);

            try
            {
                CreateCommand(cmdText, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        internal void DeleteTotalByReport(int IdReport)
        {
            IDbConnection conn = CreateConnection("DeleteTotalByReport");
            // The filter uses only IdReport, so all user rows of that report are removed in one
            // statement.
            string flt = FilterBuilder("IdReport", IdReport);
            
            try
            {
                string cmdText = CreateDELETEExpr("tblTATotalReport", flt);
                CreateCommand(cmdText, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }
		
    }
}
