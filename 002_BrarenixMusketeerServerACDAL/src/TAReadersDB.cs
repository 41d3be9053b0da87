using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Collections;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// data processing
    /// </summary>
    public sealed class TAReadersDB : BaseDB<TAReadersDB>, ITAReaders
    {
        #region private

        #region Fill
        /// <param name="dr">DataReader of selected data</param>
        /// <returns>TA Time Readers info filled in from DataReader</returns>
        private static TAReadersInfo FillTAReadersWithDataReader(IDataReader dr)
        {
            // The reader is read with an int cast, so the ID column must come back as a 32-bit
            // integer.
            TAReadersInfo TANetInfo = new TAReadersInfo
            {
                ID = (int)GetDataReaderItem(dr, "ID", 0, true),
                IdTimegroup = (int)GetDataReaderItem(dr, "IdTimegroup", 0, true),
                IdReader = (int)GetDataReaderItem(dr, "IdReader", 0, true),
                bReaderOut = (bool)GetDataReaderItem(dr, "bReaderOut",false ,true)
            };
            return TANetInfo;
        }

        /// <summary>
        /// function which creates hashtable list from TA Time Readers Information to be used for any DB operation
        /// </summary>
        /// <param name="net">TA Time Readers Information</param>
        /// <returns>hashtable list with filled in TA Time Readers information</returns>
        private static Hashtable FillTAReadersToHashTable(TAReadersInfo net)
        {
            Hashtable hashtable = new Hashtable();
            // Unlike the preview hashtable, ID is included because the caller assigns it before
            // insert.
            AddObj2Hash(hashtable, "ID", net.ID);
            AddObj2Hash(hashtable, "IdTimegroup", net.IdTimegroup);
            AddObj2Hash(hashtable, "IdReader", net.IdReader);
            AddObj2Hash(hashtable, "bReaderOut", net.bReaderOut);
            return hashtable;
        }
        #endregion

        #endregion

        #region ITAReaders Members
        /// <summary>
        /// The interface argument is ignored.
        /// </summary>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            return this.GetFreeID();
        }

        public int GetFreeID()
        {

            //maximum value according to the message size
            int currId = GetID("tblTAReaders", "ID", 10000000);
            return currId;
        }

        ///////////////////////////////////////////////////////////////////
        //////////////////////Collection///////////////////////////////////
        ///////////////////////////////////////////////////////////////////
        #region Get Functions
        /// <param name="flt">filter</param>
        /// <returns>list of all matching TA Time Readers</returns>
        private TAReadersInfo[] GetTAReaders(string flt)
        {
            // An empty array is returned when nothing matches.
            IDbConnection dbCon = CreateConnection("GetTAReaders");

            //1. prepare a command
            string expr = CreateSELECTExpr("tblTAReaders", flt);
            IDbCommand dbCmd = CreateCommand(expr, dbCon);

            //3. create the return object

            List<TAReadersInfo> arr = new List<TAReadersInfo>();

            //4. read the query results
            IDataReader dr = null;
            try
            {
                dr = dbCmd.ExecuteReader();

                //5. loop through each row selected
                while (dr.Read())
                {
                    arr.Add(FillTAReadersWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                FreeConnection(dbCon);
            }

            //7. create the return value
            return (arr.ToArray());
        }
        /// <returns>TA Time Readers by Time group ID</returns>
        public TAReadersInfo[] GetTAReadersByTimegroup(int IdTimegroup)
        {
            // Returns every reader row of the time group, in database order.
            string flt = FilterBuilder("IdTimegroup", IdTimegroup);
            
            return GetTAReaders(flt);
        }


        #endregion

        #region Insert
        /// <summary>
        /// Inserts a new record to tblTAReaders
        /// </summary>
        /// <returns>number of affected rows</returns>
        public int InsertTAReaders(TAReadersInfo TAReaders)
        {
            //1. Select the correct connection from the pool
            IDbConnection dbCon = CreateConnection("InsertTAReaders");
            // The free ID is fetched on its own connection before the insert, so two concurrent
            // inserts can get the same ID. The caller's object is changed to carry the new ID.
            TAReaders.ID = GetFreeID();

            //2. create query
            string expr = CreateINSERTExpr("tblTAReaders", FillTAReadersToHashTable(TAReaders), true);
            try
            {
                IDbCommand dbCmd = CreateCommand(expr, dbCon);

                // Returns the number of affected rows, normally 1.
                return dbCmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }
        #endregion insert

        #region Delete
        /// <summary>
        /// deletes the TA Time Readers records of a time group
        /// </summary>
        public void DeleteTAReaders(Int32 IdTimegroup)
        {
            //1. Select the correct connection from the pool
            IDbConnection dbCon = CreateConnection("DeleteTAReaders");
            // Removes every reader of the time group at once. A time group's reader set is
            // replaced by deleting it and then inserting again.
            string flt = FilterBuilder("IdTimegroup", IdTimegroup);

            //3. create query
            string expr = CreateDELETEExpr("tblTAReaders", flt);
            try
            {
                IDbCommand dbCmd = CreateCommand(expr, dbCon);
                dbCmd.ExecuteNonQuery();
            }
            finally
            {
                FreeConnection(dbCon);
            }
        }
        #endregion delete
        #endregion
    }
}
