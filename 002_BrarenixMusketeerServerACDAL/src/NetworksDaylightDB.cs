/*
 * Reads and writes the rows of tblNetworksDaylight, one per network keyed by IdNetwork, and maps
 * each row to a NetworksDaylightInfo. Reads turn the current data-reader row into an entity, and
 * writes flatten the entity into a Hashtable of column names that the base class's INSERT and
 * UPDATE builders take. Each public method opens its own named connection, builds SQL text from
 * the table name and an IdNetwork filter, and frees the connection in a finally block. Update
 * works as an upsert: it looks the ID up first and inserts when no row exists or the update
 * changes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
using System.Data;

namespace Brarenix.Musketeer.Server.ACDAL
{
	public sealed class NetworksDaylightDB : BaseDB<NetworksDaylightDB>, INetworksDaylight, IACComm
	{
        /// <summary>
        /// Builds an entity from the row the reader is positioned on, so the caller must have
        /// called Read and got true first. Each column is read with a default of the same type as
        /// the cast applied to it.
        /// </summary>
        private static NetworksDaylightInfo FillNetworksDaylightWithDataReader(IDataReader dr)
        {
            NetworksDaylightInfo netdl = new NetworksDaylightInfo()
            {
                ID = (int)GetDataReaderItem(dr, "IdNetwork", 0, true),
                tDesc = (string)GetDataReaderItem(dr, "tTimeZoneStandard", string.Empty, true),
                dtDaylight = (DateTime)GetDataReaderItem(dr, "dtDaylight", new DateTime(), true),
                dtValidFrom = (DateTime)GetDataReaderItem(dr, "dtValidFrom", new DateTime(), true),
                dtValidUntil = (DateTime)GetDataReaderItem(dr, "dtValidUntil", new DateTime(), true),
                bEveryYear = (bool)GetDataReaderItem(dr, "bEveryYear", false, true),
                iStartMonth = (Int16)GetDataReaderItem(dr, "iStartMonth", (Int16)0, true),
                iStartWeek = (Int16)GetDataReaderItem(dr, "iStartWeek", (Int16)0, true),
                iStartDay = (Int16)GetDataReaderItem(dr, "iStartDay", (Int16)0, true),
                iStopMonth = (Int16)GetDataReaderItem(dr, "iStopMonth", (Int16)0, true),
                iStopWeek = (Int16)GetDataReaderItem(dr, "iStopWeek", (Int16)0, true),
                iStopDay = (Int16)GetDataReaderItem(dr, "iStopDay", (Int16)0, true),
                bCustom = (bool)GetDataReaderItem(dr, "bCustom", false, true),
                UtcOffset = (DateTime)GetDataReaderItem(dr, "dtUtcOffset", BaseEntityInfo.DEFAULT_DATE, true)
            };

            return netdl;
        }

        /// <summary>
        /// Column names here must match the ones read in FillNetworksDaylightWithDataReader so that
        /// a saved row reads back the same, for example tDesc to tTimeZoneStandard and UtcOffset to
        /// dtUtcOffset.
        /// </summary>
        private static Hashtable FillNetworksDaylightToHashTable(NetworksDaylightInfo netdl)
        {
            Hashtable htNetDL = new Hashtable();

            // The key column is part of the set, so an insert writes the caller's ID and an update
            // rewrites it with the same value it filters on.
            AddObj2Hash(htNetDL, "IdNetwork", netdl.ID);
            AddObj2Hash(htNetDL, "tTimeZoneStandard", netdl.tDesc);
            AddObj2Hash(htNetDL, "dtDaylight", netdl.dtDaylight);
            AddObj2Hash(htNetDL, "dtValidFrom", netdl.dtValidFrom);
            AddObj2Hash(htNetDL, "dtValidUntil", netdl.dtValidUntil);
            AddObj2Hash(htNetDL, "bEveryYear", netdl.bEveryYear);
            AddObj2Hash(htNetDL, "iStartMonth", netdl.iStartMonth);
            AddObj2Hash(htNetDL, "iStartWeek", netdl.iStartWeek);
            AddObj2Hash(htNetDL, "iStartDay", netdl.iStartDay);
            AddObj2Hash(htNetDL, "iStopMonth", netdl.iStopMonth);
            AddObj2Hash(htNetDL, "iStopWeek", netdl.iStopWeek);
            AddObj2Hash(htNetDL, "iStopDay", netdl.iStopDay );
            AddObj2Hash(htNetDL, "bCustom", netdl.bCustom);
            AddObj2Hash(htNetDL, "dtUtcOffset", netdl.UtcOffset);

            return htNetDL;
        }

        //*****************************************************************************
        //      INetworksDaylight members implemented using Templates
        //*****************************************************************************

        public NetworksDaylightInfo[] GetNetworksDaylights()
        {
            IDbConnection _conn = CreateConnection("GetNetworksDaylights");

            // No filter is passed, so every row is read; an empty table gives an empty array
            // rather than null.
            string SQLExpr = CreateSELECTExpr("tblNetworksDaylight");
            IDbCommand cmd = CreateCommand(SQLExpr, _conn);

            IDataReader dr = null;
            List<NetworksDaylightInfo> NetworksDaylights = new List<NetworksDaylightInfo>();

            try
            {
                //Execute a new select query.
                dr = cmd.ExecuteReader();

                //Read all networksDaylights from Database.
                while (dr.Read())
                {
                    NetworksDaylights.Add(FillNetworksDaylightWithDataReader(dr));
                }
            }
            finally
            {
                // Close the DataReader.
                if (dr != null)
                    dr.Close();
                //Releasing the connection from the pool.
                FreeConnection(_conn);
            }

            return NetworksDaylights.ToArray();
        }

        /// <summary>
        /// Returns null when no row matches the ID; if several rows match, only the first one read
        /// is used.
        /// </summary>
        public NetworksDaylightInfo GetNetworksDaylightById(int id)
        {
            string Filter = FilterBuilder(@"IdNetwork", id, OperatorsEnum.Equal);

            IDbConnection _conn = CreateConnection("GetNetworksDaylightById");

            string SQLExpr = CreateSELECTExpr("tblNetworksDaylight", Filter);
            IDbCommand cmd = CreateCommand(SQLExpr, _conn);
            NetworksDaylightInfo networksDaylight = null;
            // Declare the DataReader.
            IDataReader dr = null;

            try
            {
                //Execute a new select query.
                dr = cmd.ExecuteReader();

                //Get first networks daylight from Database.
                if (dr.Read())
                {
                    networksDaylight = FillNetworksDaylightWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                //Releasing the connection from the pool.
                FreeConnection(_conn);
            }

            return networksDaylight;
        }

        public NetworksDaylightInfo InsertNetworksDaylight(NetworksDaylightInfo networksDaylight)
        {
            IDbConnection _conn = CreateConnection("InsertNetworksDaylight");

            string SQLExpr = CreateINSERTExpr("tblNetworksDaylight", FillNetworksDaylightToHashTable(networksDaylight), true);
            IDbCommand cmd = CreateCommand(SQLExpr, _conn);

            try
            {
                // Hands back the same instance the caller passed when at least one row was
                // inserted, and null when none was; exceptions still propagate after the
                // connection is freed.
                NetworksDaylightInfo dl = (cmd.ExecuteNonQuery() > 0) ? networksDaylight : null;

                return dl;
            }
            finally
            {
                //Releasing the connection from the pool.
                FreeConnection(_conn);
            }
        }

        /// <summary>
        /// Example: for ID 7 with no row, the lookup returns null and the entity is inserted. With
        /// a row present it is updated, and an update that touches zero rows also falls back to an
        /// insert. Nothing is returned, so a failed insert on either path goes unreported.
        /// </summary>
        public void UpdateNetworksDaylight(NetworksDaylightInfo networksDaylight)
        {
            // The lookup opens and frees its own connection before the update connection is
            // created.
            NetworksDaylightInfo netDL = GetNetworksDaylightById(networksDaylight.ID);

            if (netDL == null)
            {
                InsertNetworksDaylight(networksDaylight);
            }
            else
            {
                IDbConnection _conn = CreateConnection("UpdateNetworksDaylight");

                string Filter = FilterBuilder(@"IdNetwork", networksDaylight.ID, OperatorsEnum.Equal);
                
                string SQLExpr = CreateUPDATEExpr("tblNetworksDaylight", Filter, FillNetworksDaylightToHashTable(networksDaylight));
                IDbCommand cmd = CreateCommand(SQLExpr, _conn);
                
                try
                {
                    //If no row affected then insert a new daylight
                    if (cmd.ExecuteNonQuery() == 0)
                    {
                        // The insert opens a second connection while _conn is still held, and its
                        // result is ignored.
                        InsertNetworksDaylight(networksDaylight);
                    }
                }
                finally
                {
                    //Releasing the connection from the pool.
                    FreeConnection(_conn);
                }
            }
        }

        /// <summary>
        /// The number is matched against IdNetwork. Deleting an ID with no row affects no rows and
        /// raises no error.
        /// </summary>
        public void DeleteNetworksDaylight(int networksDaylightNum)
        {

            IDbConnection _conn = CreateConnection("DeleteNetworksDaylight");

            string Filter = FilterBuilder(@"IdNetwork", networksDaylightNum, OperatorsEnum.Equal);

            string SQLExpr = CreateDELETEExpr("tblNetworksDaylight", Filter);
            IDbCommand cmd = CreateCommand(SQLExpr, _conn);

            try
            {
                //Execute network daylight delete command.
                cmd.ExecuteNonQuery();
            }
            finally
            {
                //Releasing the connection from the pool.
                FreeConnection(_conn);
            }
        }
    }
}
