/*
 * Reads and writes rows of tblTimeReader, each linking a time group to a reader together with a
 * bReaderOut flag. Reads go through FillTimeReaderWithDataReader, which turns the current
 * data-reader row into a TimeReaderInfo. Writes go the other way through
 * FillTimeReaderToHashTable, whose column-to-value Hashtable feeds the base class's INSERT and
 * UPDATE builders. Each public or internal method opens its own connection with CreateConnection,
 * builds SQL text with the BaseDB helpers, runs it and frees the connection in a finally block, so
 * no connection or reader is kept between calls.
 */
#region usings

using System.Collections;
using System.Collections.Generic;
using System.Data;

using Brarenix.Musketeer.Shared.ACEntities;
#endregion


namespace Brarenix.Musketeer.Server.ACDAL
{
    #region TimeReaderDB Class

    /// <summary>
    /// This class represents a TimeReader
    /// </summary>
    public sealed class
        TimeReaderDB : BaseDB<TimeReaderDB>
    {
        /// <summary>
        /// Generate TimeReaderInfo object from IDataReader
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private static TimeReaderInfo FillTimeReaderWithDataReader(IDataReader dr)
        {
            // The three columns are read by name from the reader's current row, so the caller must
            // already have called Read and got true.
            TimeReaderInfo wTimeReader = new TimeReaderInfo();

            // The casts unbox the object GetDataReaderItem returns, so the fallbacks are written
            // as a bool and an int to match these casts.
            wTimeReader.bReaderOut = (bool)GetDataReaderItem(dr, "bReaderOut", false);
            wTimeReader.IdReader = (int)GetDataReaderItem(dr, "IdReader", 1);
            wTimeReader.IdTimeGroup = (int)GetDataReaderItem(dr, "IdTimeGroup", 1);            

            return wTimeReader;
        }

        /// <summary>
        /// Generate TimeReaderInfo object from DB id
        /// </summary>
        /// <param name="IdTimeReader"></param>
        /// <returns></returns>
        public TimeReaderInfo GetTimeReaderById(int IdTimeReader)
        {
            // The filter compares IdTimeGroup with the argument, so a value of 5 selects the rows
            // whose IdTimeGroup is 5, and only the first of them that is read is kept.
            IDbConnection dbConnection = CreateConnection("GetTimeReaderById");

            string filter = FilterBuilder("IdTimeGroup", IdTimeReader, OperatorsEnum.Equal);
            string strExp = CreateSELECTExpr("tblTimeReader", filter);

            IDbCommand dbCommand = CreateCommand(strExp, dbConnection);

            // When no row matches, this empty TimeReaderInfo is returned instead of null, so
            // callers get an object holding default field values.
            TimeReaderInfo wTimeReader = new TimeReaderInfo();
            IDataReader dr = null;
            try
            {
                dr = dbCommand.ExecuteReader();
                if (dr.Read())
                {
                    wTimeReader = FillTimeReaderWithDataReader(dr);
                }
            }
            finally
            {
                // The reader is closed before the connection is freed, and the finally block also
                // runs when the read throws, so a failed query still releases the connection.
                if (dr != null)
                    dr.Close();
                FreeConnection(dbConnection);
            }

            return wTimeReader;
        }

        /// <summary>
        /// Generate Hashtable with TimeReader items
        /// </summary>
        /// <param name="Time"></param>
        /// <returns></returns>
        private static Hashtable FillTimeReaderToHashTable(TimeReaderInfo Time)
        {
            // The keys are the tblTimeReader column names and match those read in
            // FillTimeReaderWithDataReader, because the same names become the column list of the
            // INSERT and UPDATE text.
            Hashtable hsTimeReader = new Hashtable();

            AddObj2Hash(hsTimeReader, "bReaderOut", Time.bReaderOut);
            AddObj2Hash(hsTimeReader, "IdReader", Time.IdReader);
            AddObj2Hash(hsTimeReader, "IdTimeGroup", Time.IdTimeGroup);

            return hsTimeReader;
        }

        /// <summary>
        /// Get TimeReaderInfo array from DB
        /// </summary>
        /// <returns></returns>
        public TimeReaderInfo[] GetTimeReader()
        {
            IDbConnection dbConnection = CreateConnection("GetTimeReader");
            // With no filter the SELECT covers the whole table; an empty table gives an empty
            // array, not null.
            string strExp = CreateSELECTExpr("tblTimeReader");

            IDbCommand dbCommand = CreateCommand(strExp, dbConnection);

            List<TimeReaderInfo> wTimeReaderList = new List<TimeReaderInfo>();
            IDataReader dr = null;
            try
            {
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    wTimeReaderList.Add(FillTimeReaderWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                FreeConnection(dbConnection);
            }

            return wTimeReaderList.ToArray();
        }

        /// <summary>
        /// Insert a new TimeReaderInfo to DB
        /// </summary>
        /// <param name="wTimeReader"></param>
        internal void InsertTimeReader(TimeReaderInfo wTimeReader)
        {
            IDbConnection dbConnection = CreateConnection("InsertTimeReader");

            Hashtable hsTimeReader = FillTimeReaderToHashTable(wTimeReader);
            string strExp = CreateINSERTExpr("tblTimeReader", hsTimeReader, true);

            // The command is created inside the try, so the connection is freed even if building
            // or running the statement throws.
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
        /// Update a TimeReader in DB
        /// </summary>
        /// <param name="wTimeReader"></param>
        public void UpdateTimeReader(TimeReaderInfo wTimeReader)
        {
            IDbConnection dbConnection = CreateConnection("UpdateTimeReader");

            // All three columns, including the two used in the filter, go into the SET list, so
            // the key columns are written back with the values they are matched on.
            Hashtable hsTimeReader = FillTimeReaderToHashTable(wTimeReader);
            // The update is keyed by time group and reader, so only this one link is rewritten and
            // the group's links to other readers stay.
            string filter = FilterBuilder("IdTimeGroup", wTimeReader.IdTimeGroup, OperatorsEnum.Equal);
            filter = FilterBuilderConcat(filter, "IdReader", wTimeReader.IdReader, OperatorsEnum.Equal);
            string strExp = CreateUPDATEExpr("tblTimeReader", filter, hsTimeReader);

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
        /// Delete a TimeReader from DB
        /// </summary>
        /// <param name="wTimeReader"></param>
        internal void DeleteTimeReader(int wTimeReader)
        {
            IDbConnection dbConnection = CreateConnection("DeleteTimeReader");

            // The int argument is matched against IdTimeGroup, so every reader link of that time
            // group is removed by one statement, not a single row.
            string filter = FilterBuilder("IdTimeGroup", wTimeReader, OperatorsEnum.Equal);
            string strExp = CreateDELETEExpr("tblTimeReader", filter);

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
