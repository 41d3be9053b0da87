/*
 * Reads and writes rows of tblTimeSchedule, each tying a time group and a day (IdDay) to a
 * schedule (IdSchedule). FillTimeSchedWithDataReader maps a data-reader row to a TimeSchedInfo for
 * the read methods, and FillTimeSchedToHashTable maps a TimeSchedInfo back to a column-name
 * Hashtable that the base class turns into INSERT or UPDATE text. Every method gets a connection
 * through CreateConnection, labelled with its own name, and releases it through FreeConnection in
 * a finally block, so calls share no open state and may come in any order.
 */
#region usings

using System.Collections;
using System.Collections.Generic;
using System.Data;

using Brarenix.Musketeer.Shared.ACEntities;

#endregion
namespace Brarenix.Musketeer.Server.ACDAL
{
    #region TimeSchedDB Class

    public sealed class
        TimeSchedDB : BaseDB<TimeSchedDB>
    {

        /// <summary>
        /// Generate TimeSchedInfo object from IDataReader
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private static TimeSchedInfo FillTimeSchedWithDataReader(IDataReader dr)
        {
            TimeSchedInfo wTimeSched = new TimeSchedInfo();
            // The fallback is written as (short)1 because the result is unboxed with a (short)
            // cast, and unboxing needs the exact type: if a boxed int 1 came back, the cast would
            // throw InvalidCastException.
            wTimeSched.IdDay = (short)GetDataReaderItem(dr, "IdDay", (short)1);
            wTimeSched.IdSchedule = (int)GetDataReaderItem(dr, "IdSchedule", 1);
            wTimeSched.IdTimeGroup = (int)GetDataReaderItem(dr, "IdTimeGroup", 1);

            return wTimeSched;
        }

        /// <summary>
        /// Generate TimeSchedInfo object from DB id
        /// </summary>
        /// <param name="IdTimeSched"></param>
        /// <returns></returns>
        public TimeSchedInfo GetTimeSchedById(int IdTimeSched)
        {
            IDbConnection dbConnection = CreateConnection("GetTimeSchedById");

            // The argument is compared with IdTimeGroup, and a group can hold one row per IdDay,
            // so only the first of the group's rows that the reader returns is used.
            string filter = FilterBuilder("IdTimeGroup", IdTimeSched, OperatorsEnum.Equal);
            string strExp = CreateSELECTExpr("tblTimeSchedule", filter);

            IDbCommand dbCommand = CreateCommand(strExp, dbConnection);

            // If the group has no rows, this empty TimeSchedInfo with default field values is
            // returned rather than null.
            TimeSchedInfo wTimeSched = new TimeSchedInfo();
            IDataReader dr = null;
            try
            {
                dr = dbCommand.ExecuteReader();
                if (dr.Read())
                {
                    wTimeSched = FillTimeSchedWithDataReader(dr);
                }
            }
            finally
            {
                // The reader is closed before the connection is freed, and the finally block also
                // runs on an exception, so a failed read does not hold the connection.
                if (dr != null)
                    dr.Close();
                FreeConnection(dbConnection);
            }

            return wTimeSched;
        }

        /// <summary>
        /// Generate Hashtable with TimeSched items
        /// </summary>
        /// <param name="Time"></param>
        /// <returns></returns>
        private static Hashtable FillTimeSchedToHashTable(TimeSchedInfo Time)
        {
            // The keys must match the tblTimeSchedule column names read in
            // FillTimeSchedWithDataReader, since they become the column names of the INSERT and
            // UPDATE text.
            Hashtable hsTimeSched = new Hashtable();

            AddObj2Hash(hsTimeSched, "IdDay", Time.IdDay);
            AddObj2Hash(hsTimeSched, "IdSchedule", Time.IdSchedule);
            AddObj2Hash(hsTimeSched, "IdTimeGroup", Time.IdTimeGroup);

            return hsTimeSched;
        }

        /// <summary>
        /// Getting all TimeSched array from DB
        /// </summary>
        /// <returns></returns>
        public TimeSchedInfo[] GetTimeSched()
        {
            IDbConnection dbConnection = CreateConnection("GetTimeSched");
            // With no filter every schedule row is read; an empty table yields an empty array.
            string strExp = CreateSELECTExpr("tblTimeSchedule");

            IDbCommand dbCommand = CreateCommand(strExp, dbConnection);

            List<TimeSchedInfo> wTimeSchedList = new List<TimeSchedInfo>();
            IDataReader dr = null;
            try
            {
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    wTimeSchedList.Add(FillTimeSchedWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(dbConnection);
            }

            return wTimeSchedList.ToArray();
        }


        /// <summary>
        /// Insert a new TimeSchedInfo to DB
        /// </summary>
        /// <param name="wTimeSched"></param>
        internal void InsertTimeSched(TimeSchedInfo wTimeSched)
        {
            IDbConnection dbConnection = CreateConnection("InsertTimeSched");

            Hashtable hsTimeSched = FillTimeSchedToHashTable(wTimeSched);
            string strExp = CreateINSERTExpr("tblTimeSchedule", hsTimeSched, true);

            // Creating the command inside the try means FreeConnection runs even when building or
            // executing the statement throws.
            try
            {
                IDbCommand dbCommand = CreateCommand(strExp, dbConnection);
                dbCommand.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbConnection);

            }
        }

        /// <summary>
        /// Update a TimeSched in DB
        /// </summary>
        /// <param name="wTimeSched"></param>
        public void UpdateTimeSched(TimeSchedInfo wTimeSched)
        {
            IDbConnection dbConnection = CreateConnection("UpdateTimeSched");

            // The SET list carries IdTimeGroup and IdDay as well, which are written back with the
            // same values the filter matches on.
            Hashtable hsTimeSched = FillTimeSchedToHashTable(wTimeSched);
            // Filtering by time group and day, so only this day's row of the group receives the
            // new IdSchedule.
            string filter = FilterBuilder("IdTimeGroup", wTimeSched.IdTimeGroup, OperatorsEnum.Equal);
            filter = FilterBuilderConcat(filter, "IdDay", wTimeSched.IdDay, OperatorsEnum.Equal);
            string strExp = CreateUPDATEExpr("tblTimeSchedule", filter, hsTimeSched);

            try
            {
                IDbCommand dbCommand = CreateCommand(strExp, dbConnection);
                dbCommand.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbConnection);

            }
        }

        /// <summary>
        /// Delete a TimeSched from DB
        /// </summary>
        /// <param name="wTimeSched"></param>
        internal void DeleteTimeSched(int wTimeSched)
        {
            IDbConnection dbConnection = CreateConnection("DeleteTimeSched");

            // Every day's row of the given time group is removed by this one statement; the row
            // count returned by ExecuteNonQuery is ignored.
            string filter = FilterBuilder("IdTimeGroup", wTimeSched, OperatorsEnum.Equal);
            string strExp = CreateDELETEExpr("tblTimeSchedule", filter);

            try
            {
                IDbCommand dbCommand = CreateCommand(strExp, dbConnection);
                dbCommand.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbConnection);

            }
        }
    }
    #endregion


}
