/*
 * Stores and reads the rows of tblTAReportFilter that tie a report ID to a selected user or
 * department. TAReportDB uses them when it loads, saves or deletes a report. Each method opens its
 * own connection and frees it in a finally block.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;


namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class TAReportFilterDB : BaseDB<TAReportFilterDB>
    {
        #region Filler Functions
        /// <summary>
        /// ID is unboxed as long and then narrowed to int, while the other columns unbox directly
        /// as int. A column stored as any other type throws InvalidCastException.
        /// </summary>
        private static TAReportFilterInfo FillDaysWithDataReader(IDataReader dr)
        {
            var f = new TAReportFilterInfo
            {
                ID = (int)(long)GetDataReaderItem(dr, "ID", 0L, true),
                IdDep = (int)GetDataReaderItem(dr, "IdDep", 0, true),
                IdReport = (int)GetDataReaderItem(dr, "IdReport", 0, true),
                IdUser = (int)GetDataReaderItem(dr, "IdUser", 0, true)
            };
            return f;
        }

        /// <summary>
        /// ID is left out of the map, so the INSERT supplies no value for it.
        /// </summary>
        private static Hashtable FillDaysToHashTable(TAReportFilterInfo net)
        {
            var ht = new Hashtable();
            AddObj2Hash(ht, "IdDep", net.IdDep);
            AddObj2Hash(ht, "IdReport", net.IdReport);
            AddObj2Hash(ht, "IdUser", net.IdUser);
            return ht;
        }
        #endregion

        #region Public Methods
        #region Filters
        /// <summary>
        /// Rows are copied into an array before the connection is freed, so callers can enumerate
        /// them after the call returns. When nothing matches, the result is an empty array.
        /// </summary>
        private IEnumerable<TAReportFilterInfo> GetFilters(string flt)
        {
            var conn = CreateConnection("GetFilters");
            var query = CreateSELECTExpr("tblTAReportFilter", "", flt, "ID", 0);
            var comm = CreateCommand(query, conn);
            var ret  = new List<TAReportFilterInfo>();
            IDataReader dr = null;
            try
            {
                dr = comm.ExecuteReader();
                while (dr.Read())
                    ret.Add(FillDaysWithDataReader(dr));
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                FreeConnection(conn);
            }

            return ret.ToArray();
        }


        internal IEnumerable<TAReportFilterInfo> GetFilterByIdReport(int IdReport)
        {
            string flt;
            flt = FilterBuilder("IdReport", IdReport, OperatorsEnum.Equal);

            return GetFilters(flt);
        }
        #endregion
        /// <summary>
        /// Writes one filter row as given, so an IdUser or IdDep of 0 is stored as 0.
        /// </summary>
        internal void InsertTAReportFilter(TAReportFilterInfo Days)
        {
            var conn = CreateConnection("InsertTAReportFilter");
            var query = CreateINSERTExpr("tblTAReportFilter", FillDaysToHashTable(Days), true);
            try
            {
                CreateCommand(query, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }
        /// <summary>
        /// Deletes every filter row of the report in one statement.
        /// </summary>
        internal void DeleteTAReportFilter(int IdReport)
        {
            var conn = CreateConnection("DeleteTAReportFilter");
            var flt = FilterBuilder("IdReport", IdReport, OperatorsEnum.Equal);
            var query = CreateDELETEExpr("tblTAReportFilter", flt);
            try
            {
                CreateCommand(query, conn).ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        #endregion
    }
}
