/*
 * Reads, inserts and deletes the day and time periods that belong to a time zone in tblTZPeriod,
 * and mirrors them into tblTZPeriodFull. Rows become TZPeriodInfo objects through
 * FillTZPeriodWithDataReader and go back to column hashtables through FillTZPeriodToHashTable.
 * Each method that runs SQL opens its own connection and frees it in a finally block.
 * UpdateTZPeriodFull first clears the tblTZPeriodFull rows whose time zone id is above 2, then
 * reads all of tblTZPeriod and copies each period whose time zone id is above 2, so rows for ids 1
 * and 2 in the full table are left alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class TZPeriodDB : BaseDB<TZPeriodDB>
    {
        /// <summary>
        /// Maps the current reader row to a TZPeriodInfo. The unboxing casts need the value or its
        /// default to arrive as the exact boxed type: long for IdHourRange, which is then narrowed
        /// to int, and short for IdTimezone and eDay.
        /// </summary>
        private static TZPeriodInfo FillTZPeriodWithDataReader(IDataReader dr)
        {
            TZPeriodInfo net = new TZPeriodInfo();
            net.ID = (int)(long)GetDataReaderItem(dr, "IdHourRange", 0L, true);
            net.IdTimezone = (short)GetDataReaderItem(dr, "IdTimezone", (short)0, true);
            net.tStart = (DateTime)GetDataReaderItem(dr, "tStart", DateTime.Now, true);
            net.tEnd = (DateTime)GetDataReaderItem(dr, "tEnd", DateTime.Now, true);
            net.eDay = (short)GetDataReaderItem(dr, "eDay", (short)0, true);

            return net;
        }

        /// <summary>
        /// Builds the column map for an insert. IdHourRange is not included, so the inserted row
        /// gets whatever value the table supplies for it.
        /// </summary>
        private static Hashtable FillTZPeriodToHashTable(TZPeriodInfo net)
        {
            Hashtable htbl = new Hashtable();
            AddObj2Hash(htbl, "IdTimezone", net.IdTimezone);
            AddObj2Hash(htbl, "tStart", net.tStart);
            AddObj2Hash(htbl, "tEnd", net.tEnd);
            AddObj2Hash(htbl, "eDay", net.eDay);
            return htbl;
        }

        

        /// <summary>
        /// Selects from tblTZPeriod with the given filter, ordered by eDay. The rows are copied
        /// into an array before the reader is closed and the connection freed, so callers can
        /// enumerate the result afterwards. UpdateTZPeriodFull passes an empty filter to read every
        /// row.
        /// </summary>
        private IEnumerable<TZPeriodInfo> GetTZPeriod(string flt)
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string expr = CreateSELECTExpr("tblTZPeriod", String.Empty, flt, "eDay");
            IDbCommand DBCmd = CreateCommand(expr, DBCon);
            List<TZPeriodInfo> ts = new List<TZPeriodInfo>();
            IDataReader dr = null;

            try
            {
                dr = DBCmd.ExecuteReader();
                while (dr.Read())
                {
                    ts.Add(FillTZPeriodWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(DBCon);
            }
            return ts.ToArray();
        }

        /// <summary>
        /// Returns the periods of one time zone, sorted by eDay.
        /// </summary>
        internal IEnumerable<TZPeriodInfo> GetTZPeriodByTZ(int IdTimezone)
        {
            string flt = FilterBuilder("IdTimezone", IdTimezone, OperatorsEnum.Equal);
            return GetTZPeriod(flt);
        }

        internal void InsertTZPeriod(TZPeriodInfo TZPeriod)
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string expr = CreateINSERTExpr("tblTZPeriod", FillTZPeriodToHashTable(TZPeriod), true);

            try
            {
                IDbCommand DBCmd = CreateCommand(expr, DBCon);
                DBCmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(DBCon);
            }
        }

        /// <summary>
        /// The delete must run before the copy, or rows copied earlier would appear twice. The
        /// delete and the inserts use separate connections, so if one insert throws, the rows
        /// already copied stay and the rest are not written.
        /// </summary>
        internal void UpdateTZPeriodFull()
        {
            // Delete All
            DeleteTZPeriodFull();
            // Select All
            IEnumerable<TZPeriodInfo> ls = GetTZPeriod(String.Empty);
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);

            try
            {
                // Insert All To TZPeriodFul
                foreach (TZPeriodInfo info in ls)
                {
                    // Ids 1 and 2 are skipped, which matches DeleteTZPeriodFull clearing only ids
                    // above 2.
                    if (info.IdTimezone <= 2)
                    {
                        continue;
                    }
                    string expr = CreateINSERTExpr("tblTZPeriodFull", FillTZPeriodToHashTable(info), true);
                    IDbCommand DBCmd = CreateCommand(expr, DBCon);
                    DBCmd.ExecuteNonQuery();
                }
            }
            finally
            {
                FreeConnection(DBCon);
            }
        }

        /// <summary>
        /// Removes every period row of one time zone. TimezonesDB calls it before re-inserting
        /// periods on update and after deleting a time zone.
        /// </summary>
        internal void DeleteTZPeriod(int IdTimezone)
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            string flt = FilterBuilder("IdTimezone", IdTimezone, OperatorsEnum.Equal);
            string expr = CreateDELETEExpr("tblTZPeriod", flt);

            try
            {
                IDbCommand DBCmd = CreateCommand(expr, DBCon);
                DBCmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(DBCon);
            }
        }

        private void DeleteTZPeriodFull()
        {
            IDbConnection DBCon = CreateConnection(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            // Deletes only rows with an id greater than 2, the same threshold UpdateTZPeriodFull
            // uses when it copies.
            string flt = FilterBuilder("IdTimeZone", 2, OperatorsEnum.GreaterThan);
            string expr = CreateDELETEExpr("tblTZPeriodFull", flt);

            try
            {
                IDbCommand DBCmd = CreateCommand(expr, DBCon);
                DBCmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(DBCon);
            }
        }
    }
}
