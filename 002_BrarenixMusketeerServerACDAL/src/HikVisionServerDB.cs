/*
 * Reads and writes HikVision server rows in tblHikVisionServers and raises entity-change events
 * after each insert, update and delete. Two static helpers do the mapping: one turns a data-reader
 * row into a HikVisionServerInfo, and the other turns the entity back into a column-keyed
 * Hashtable for the SQL builders. Every query method takes a connection from the base class and
 * hands it back through FreeConnection in a finally block, so the connection is returned even when
 * the command throws. The address check combines this table with the HLX panel and network DALs.
 * Deleting a server first removes its cameras through HikVisionCameraDB.
 */
namespace Brarenix.Musketeer.Server.ACDAL
{
    using Brarenix.Musketeer.Shared.ACCSInterface;
    using Brarenix.Musketeer.Shared.ACEntities;

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public sealed class HikVisionServerDB : BaseDB<HikVisionServerDB>, IHikVisionServer
    {
        #region static methods

        private static HikVisionServerInfo FillHikVisionServerWithDataReader(IDataReader dr)
        {
            var opt = new HikVisionServerInfo
            {
                ID = (int)GetDataReaderItem(dr, "IdHikVisionServer", 0),
                iTCPPort = (int)GetDataReaderItem(dr, "iTCPPort", 8000),
                tDesc = (string)GetDataReaderItem(dr, "tHikVisionServerDesc", ""),
                tIPAddress = (string)GetDataReaderItem(dr, "tIPAddress", "127.0.0.1"),
                tPassword = (string)GetDataReaderItem(dr, "tPassword", "12345"),
                tUsername = (string)GetDataReaderItem(dr, "tUsername", "admin"),
                eDVRChanels = (eHikVisionDVRChanels)GetDataReaderItem(dr, "eDVRChanels", eHikVisionDVRChanels.Four)
            };

            return opt;
        }

        /// <summary>
        /// Keys match the column names read in FillHikVisionServerWithDataReader, so a saved entity
        /// reads back with the same values. The ID is included, so an update writes the ID column
        /// with the same value its filter selects on.
        /// </summary>
        private static Hashtable FillHikVisionServerToHashTable(HikVisionServerInfo opt)
        {
            var hashTableToFill = new Hashtable();

            AddObj2Hash(hashTableToFill, "IdHikVisionServer", opt.ID);
            AddObj2Hash(hashTableToFill, "iTCPPort", opt.iTCPPort);
            AddObj2Hash(hashTableToFill, "tHikVisionServerDesc", opt.tDesc);
            AddObj2Hash(hashTableToFill, "tIPAddress", opt.tIPAddress);
            AddObj2Hash(hashTableToFill, "tPassword", opt.tPassword);
            AddObj2Hash(hashTableToFill, "tUsername", opt.tUsername);
            AddObj2Hash(hashTableToFill, "eDVRChanels", opt.eDVRChanels);

            return hashTableToFill;
        }

        #endregion

        #region GetFreeID

        /// <summary>
        /// get available server ID
        /// </summary>
        /// <param name="lastInterface"></param>
        /// <returns></returns>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            // The interface argument is ignored; every caller gets the same table-wide free ID.
            return GetFreeID();
        }

        /// <summary>
        /// get available server ID
        /// </summary>
        /// <returns></returns>
        public int GetFreeID()
        {
            // Uses int.MaxValue as the upper bound, so server IDs have no cap of their own, unlike
            // the 5000 limit in LprCameraDB.
            return GetID("tblHikVisionServers", "IdHikVisionServer", int.MaxValue, "");
        }

        #endregion

        #region package

        /// <summary>
        /// get Hikvision server delailes
        /// </summary>
        /// <returns></returns>
        public HikVisionServerInfo[] GetHikVisionServers()
        {
            IDbConnection conn = CreateConnection("GetHikVisionServers");

            string filter = CreateSELECTExpr("tblHikVisionServers");

            IDbCommand cmd = CreateCommand(filter, conn);

            var result = new List<HikVisionServerInfo>();
            IDataReader dr = null;
            try
            {
                // The reader is opened inside try, so if the command fails the finally block sees
                // a null reader and only frees the connection.
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    result.Add(FillHikVisionServerWithDataReader(dr));
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                FreeConnection(conn);
            }

            // An empty table yields an empty array, never null.
            return result.ToArray();
        }

        /// <summary>
        /// Get servers count by query instead of client side count
        /// </summary>
        /// <returns></returns>
        public int GetHikVisionServersCount()
        {
            const string QueryText = "SELECT COUNT(*) FROM tblHikVisionServers";
            IDbConnection conn = CreateConnection("GetHikVisionServersCount");
            IDbCommand cmd = CreateCommand(QueryText, conn);
            try
            {
                // A null scalar is treated as a count of 0.
                return (int)(cmd.ExecuteScalar() ?? 0);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// get Hikvision server with its details
        /// </summary>
        /// <param name="IdHikVisionServer"></param>
        /// <returns></returns>
        public HikVisionServerInfo GetHikVisionServerById(int IdHikVisionServer)
        {
            IDbConnection conn = CreateConnection("GetHikVisionServerById");
            string filter = FilterBuilder("IdHikVisionServer", IdHikVisionServer, OperatorsEnum.Equal);
            string QueryText = CreateSELECTExpr("tblHikVisionServers", filter);

            IDbCommand cmd = CreateCommand(QueryText, conn);
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();

                // Only the first matching row is used; IDs are expected to be unique.
                if (dr.Read())
                {
                    return FillHikVisionServerWithDataReader(dr);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                FreeConnection(conn);
            }

            // Reached when no row matched, so callers must handle null.
            return null;
        }

        /// <summary>
        /// check  hikvision ip&port for unique
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool IsHikvisionAddressUnique(HikVisionServerInfo info)
        {
            byte[] ipInBytes = info.tIPAddress.Split('.').Select(byte.Parse).ToArray();
            // The address counts as free only if all three checks pass: this table without the
            // server's own row, the HLX panels over TCP/IP, and the networks table. The checks
            // short-circuit, so a clash found here skips the two later queries.
            return IsAddressUnique(info.ID, info.tIPAddress, info.iTCPPort) &&
                    BaseDB<HlxPanelDB>
                            .Instance
                            .IsAddressUnique(0, eHlxNetworkType.TCPIP, 0, info.iTCPPort, ipInBytes) &&
                    BaseDB<NetworksDB>
                            .Instance
                            .IsAddressUnique(0, eNetworkType.TCPIP, 0, info.iTCPPort, ipInBytes, false);
        }

        internal bool IsAddressUnique(int id, IEnumerable<byte> ip, int iTCPPort)
        {
            var address = string.Join(".", ip.Select(i => i.ToString(System.Globalization.CultureInfo.InvariantCulture)).ToArray());
            return IsAddressUnique(id, address, iTCPPort );
        }

        private bool IsAddressUnique(int id, string tIPAddress, int iTCPPort )
        {

            IDbConnection conn = CreateConnection("IsAddressUnique");
            // The server's own row is left out, so it is unique only when no other row shares
            // both address and port.
            string filter = FilterBuilder("IdHikVisionServer", id, OperatorsEnum.NotEqual);
            filter = FilterBuilderConcat(filter, "tIPAddress", tIPAddress);
            filter = FilterBuilderConcat(filter, "iTCPPort", iTCPPort);
            var QueryText = CreateSELECTCOUNTExpr("tblHikVisionServers", filter);

            IDbCommand cmd = CreateCommand(QueryText, conn);
            try
            {
                // The address is unique only when the count is exactly 0; a null scalar also
                // counts as 0.
                return ((int)(cmd.ExecuteScalar() ?? 0)) == 0;
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        #endregion

        #region Modification

        /// <summary>
        /// Add new Hikvision Server
        /// </summary>
        /// <param name="HikVisionServer"></param>
        /// <returns></returns>
        public HikVisionServerInfo InsertHikVisionServer(HikVisionServerInfo HikVisionServer)
        {
            var conn = CreateConnection("InsertHikVisionServer");
            // The caller's entity is changed in place: it gets a fresh ID before the INSERT is
            // built, and that ID is then written with the row.
            HikVisionServer.ID = GetFreeID();
            var QueryText = CreateINSERTExpr("tblHikVisionServers", FillHikVisionServerToHashTable(HikVisionServer), false);

            try
            {
                if (CreateCommand(QueryText, conn).ExecuteNonQuery() > 0)
                {
                    // The event is raised only after at least one row was written.
                    RaiseEntityChanged(HikVisionServer, EntityAction.Insert, false);
                    return HikVisionServer;
                }

                // When nothing was inserted, a new, empty entity is returned instead of null, so
                // callers need another way to tell failure apart.
                return new HikVisionServerInfo();
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Update Hikvision server details.
        /// </summary>
        /// <param name="HikVisionServer"></param>
        public void UpdateHikVisionServer(HikVisionServerInfo HikVisionServer)
        {
            IDbConnection conn = CreateConnection("UpdateHikVisionServer");

            string filter = FilterBuilder("IdHikVisionServer", HikVisionServer.ID, OperatorsEnum.Equal);
            string QueryText = CreateUPDATEExpr("tblHikVisionServers", filter, FillHikVisionServerToHashTable(HikVisionServer));

            try
            {
                CreateCommand(QueryText, conn).ExecuteNonQuery();
                // The event is raised even when the filter matched no row, because the
                // affected-row count is not checked.
                RaiseEntityChanged(HikVisionServer, EntityAction.Update, false);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        /// <summary>
        /// Delete hikvision server with the given hikvision server ID.
        /// </summary>
        /// <param name="IdHikVisionServer"></param>
        public void DeleteHikVisionServer(int IdHikVisionServer)
        {
            // The row is read before it is deleted so the Delete event can carry its details; the
            // value is null if no server has this ID.
            HikVisionServerInfo del_HikVisionServer = GetHikVisionServerById(IdHikVisionServer);

            var conn = CreateConnection("DeleteHikVisionServer");
            var filter = FilterBuilder("IdHikVisionServer", IdHikVisionServer, OperatorsEnum.Equal);
            var QueryText = CreateDELETEExpr("tblHikVisionServers", filter);

            try
            {
                // Dependent camera rows are removed first, through the camera DAL's own
                // connection, and only then is the server row deleted.
                BaseDB<HikVisionCameraDB>.Instance.DeleteHikVisionCameraByServerID(IdHikVisionServer);

                CreateCommand(QueryText, conn).ExecuteNonQuery();
                RaiseEntityChanged(del_HikVisionServer, EntityAction.Delete, false);
            }
            finally
            {
                FreeConnection(conn);
            }
        }

        #endregion
    }
}
