/*
 * Reads and writes network rows in tblNetworks. Each row becomes either a classic NetworkInfo or
 * an Ac825NetworkInfo, depending on its eAcType column, and gets its daylight settings from
 * NetworksDaylightDB. Writes go the other way: an entity is turned into a Hashtable of column
 * names to values by the matching FillNetworkToHashTable overload, and that table feeds
 * CreateINSERTExpr or CreateUPDATEExpr. Queries are built from FilterBuilder and
 * FilterBuilderConcat strings, and most methods release their connection in a finally block.
 * Inserts, updates and deletes cascade into other BaseDB singletons (panels, downloads, daylight,
 * operators, interlock groups, messages) and raise entity-changed events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.RILShared;
using SharedResources = Brarenix.Musketeer.Shared.SharedResources;
using Resources = Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL
{    
    /// <summary>
    /// NetworksDB Class
    /// </summary>
    public sealed class NetworksDB : BaseDB<NetworksDB>, INetworks, IGeneralCComm, IACComm
    {
        #region <Consts>

        /// <summary>
        /// Passed to GetID as the limit when GetFreeID or GetFreeNetworkSecond looks for an unused
        /// IdNetwork.
        /// </summary>
        const int MAX_NETWORKS = 1024;

        #endregion

        #region <Events>
        /// <summary>
        /// Occurs when Find panel changed.
        /// </summary>
        public event EventHandler<EntityEventArgs> StartedFindPanel;

        /// <summary>
        /// Occurs when Stopped Find panel changed.
        /// </summary>
        public event EventHandler<EntityEventArgs> StoppedFindPanel;

        #endregion

        #region <Private methods>

        /// <summary>
        /// Fills the network with data reader.
        /// </summary>
        /// <param name="dr">dr.</param>
        /// <returns></returns>
        static NetworkInfo FillNetworkWithDataReader(IDataReader dr)
        {
            // Each column is read through GetDataReaderItem with a default boxed as the same type
            // as the cast that follows, because unboxing to a different type throws
            // InvalidCastException. Byte columns therefore pair with (byte)0, and wType is unboxed
            // as byte before it becomes eNetworkType. iPort and iSpeed take int.MinValue as their
            // default, SiteID takes 1 and dtConnected takes tick zero.
            NetworkInfo info = new NetworkInfo()
            {
                ID = (int)GetDataReaderItem(dr, "IdNetwork", 0),
                wStatus = (byte)GetDataReaderItem(dr, "wStatus", (byte)0),
                tDesc = (string)GetDataReaderItem(dr, "tDescNetwork", string.Empty),
                wType = (eNetworkType)(byte)GetDataReaderItem(dr, "wType", (byte)0),
                wIp1 = (byte)GetDataReaderItem(dr, "wIp1", (byte)0),
                wIp2 = (byte)GetDataReaderItem(dr, "wIp2", (byte)0),
                wIp3 = (byte)GetDataReaderItem(dr, "wIp3", (byte)0),
                wIp4 = (byte)GetDataReaderItem(dr, "wIp4", (byte)0),
                bEnabled = (bool)GetDataReaderItem(dr, "bEnabled",false),
                iPort = (int)GetDataReaderItem(dr, "iPort",int.MinValue),
                iComPort = (byte)GetDataReaderItem(dr, "iComPort", (byte)0),
                iSpeed = (int)GetDataReaderItem(dr, "iSpeed",int.MinValue),
                tPhoneNumber = (string)GetDataReaderItem(dr, "tPhoneNumber",string.Empty),
                wTimeZone = (byte)GetDataReaderItem(dr, "wTimeZone", (byte)0),
                tPassword = (string)GetDataReaderItem(dr, "tPassword",string.Empty),
                wModDisc = (byte)GetDataReaderItem(dr, "wModDisc", (byte)0),
                wModRetr = (byte)GetDataReaderItem(dr, "wModRetr", (byte)0),
                wComPortPanel = (byte)GetDataReaderItem(dr, "wComPortPanel", (byte)0),
                tInitStrPanel = (string)GetDataReaderItem(dr, "tInitStrPanel",string.Empty),
                tInitStrPC = (string)GetDataReaderItem(dr, "tInitStrPC",string.Empty),
                bUseDefPanel = (bool)GetDataReaderItem(dr, "bUseDefPanel",false),
                bUseDefPC = (bool)GetDataReaderItem(dr, "bUseDefPC",false),
                wNetRetr = (byte)GetDataReaderItem(dr, "wNetRetr", (byte)0),
                wDialRetMod = (byte)GetDataReaderItem(dr, "wDialRetMod", (byte)0),
                wCallInit = (byte)GetDataReaderItem(dr, "wCallInit", (byte)0),
                tNetModDialStr = (string)GetDataReaderItem(dr, "tNetModDialStr",string.Empty),
                tNumPCModem = (string)GetDataReaderItem(dr, "tNumPCModem",string.Empty),
                wRetPC = (byte)GetDataReaderItem(dr, "wRetPC", (byte)0),
                bDefDial = (bool)GetDataReaderItem(dr, "bDefDial",false),
                bControlModem = (bool)GetDataReaderItem(dr, "bControlModem",false),
                wRetPanel = (byte)GetDataReaderItem(dr, "wRetPanel", (byte)0),
                wRemoteLan = (byte)GetDataReaderItem(dr, "wRemoteLan", (byte)0),
                dtConnected = (DateTime)GetDataReaderItem(dr, "dtConnected", new DateTime(0)),
                SiteID = (int)GetDataReaderItem(dr, "SiteID", 1)
            };

            // Makes one extra lookup per row through NetworksDaylightDB, keyed by the ID read
            // above, so ID must be set before this line.
            info.NetworkDaylight = BaseDB<NetworksDaylightDB>.Instance.GetNetworksDaylightById(info.ID);

            return info;
        }

        /// <summary>
        /// Fills the network to hash table.
        /// </summary>
        /// <param name="net">The net.</param>
        /// <returns></returns>
        static Hashtable FillNetworkToHashTable(NetworkInfo net)
        {
            // These keys must match the column names read in FillNetworkWithDataReader, so that a
            // row written from this table reads back into the same fields.
            Hashtable table = new Hashtable();
            AddObj2Hash(table, "IdNetwork", net.ID);
            AddObj2Hash(table, "wStatus", net.wStatus);
            AddObj2Hash(table, "tDescNetwork", net.tDesc);
            AddObj2Hash(table, "wType", net.wType);
            AddObj2Hash(table, "wIp1", net.wIp1);
            AddObj2Hash(table, "wIp2", net.wIp2);
            AddObj2Hash(table, "wIp3", net.wIp3);
            AddObj2Hash(table, "wIp4", net.wIp4);
            AddObj2Hash(table, "bEnabled", net.bEnabled);
            AddObj2Hash(table, "iPort", net.iPort);
            AddObj2Hash(table, "iComPort", net.iComPort);
            AddObj2Hash(table, "iSpeed", net.iSpeed);
            AddObj2Hash(table, "tPhoneNumber", net.tPhoneNumber);
            AddObj2Hash(table, "wTimeZone", net.wTimeZone);
            AddObj2Hash(table, "tPassword", net.tPassword);
            AddObj2Hash(table, "wModDisc", net.wModDisc);
            AddObj2Hash(table, "wModRetr", net.wModRetr);
            AddObj2Hash(table, "wComPortPanel", net.wComPortPanel);
            AddObj2Hash(table, "tInitStrPanel", net.tInitStrPanel);
            AddObj2Hash(table, "tInitStrPC", net.tInitStrPC);
            AddObj2Hash(table, "bUseDefPanel", net.bUseDefPanel);
            AddObj2Hash(table, "bUseDefPC", net.bUseDefPC);
            AddObj2Hash(table, "wNetRetr", net.wNetRetr);
            AddObj2Hash(table, "wDialRetMod", net.wDialRetMod);
            AddObj2Hash(table, "wCallInit", net.wCallInit);
            AddObj2Hash(table, "tNetModDialStr", net.tNetModDialStr);
            AddObj2Hash(table, "tNumPCModem", net.tNumPCModem);
            AddObj2Hash(table, "wRetPC", net.wRetPC);
            AddObj2Hash(table, "bDefDial", net.bDefDial);
            AddObj2Hash(table, "bControlModem", net.bControlModem);
            AddObj2Hash(table, "wRetPanel", net.wRetPanel);
            AddObj2Hash(table, "wRemoteLan", net.wRemoteLan);
            AddObj2Hash(table, "dtConnected", net.dtConnected);
            AddObj2Hash(table, "SiteID", net.SiteID);
            // eAcType is written as eAcNetType.AC. FillBaseNetworkWithDataReader checks this
            // column against zero when choosing which reader to use for the row.
            AddObj2Hash(table, "eAcType", eAcNetType.AC);
            return table;
        }

        /// <summary>
        /// Fills the network with data reader.
        /// </summary>
        /// <param name="dr">dr.</param>
        /// <returns></returns>
        static Ac825NetworkInfo FillAc825NetworkWithDataReader(IDataReader dr)
        {
            // Only the columns an AC825 network uses are read; none of the modem or serial columns
            // are. wType is set to TCPIP whatever the stored column holds.
            Ac825NetworkInfo info = new Ac825NetworkInfo()
            {
                ID = (int)GetDataReaderItem(dr, "IdNetwork", 0),
                wStatus = (byte)GetDataReaderItem(dr, "wStatus", (byte)0),
                tDesc = (string)GetDataReaderItem(dr, "tDescNetwork", string.Empty),
                wIp1 = (byte)GetDataReaderItem(dr, "wIp1", (byte)0),
                wIp2 = (byte)GetDataReaderItem(dr, "wIp2", (byte)0),
                wIp3 = (byte)GetDataReaderItem(dr, "wIp3", (byte)0),
                wIp4 = (byte)GetDataReaderItem(dr, "wIp4", (byte)0),
                bEnabled = (bool)GetDataReaderItem(dr, "bEnabled", false),
                iPort = (int)GetDataReaderItem(dr, "iPort", int.MinValue),
                dtConnected = (DateTime)GetDataReaderItem(dr, "dtConnected", new DateTime(0)),
                SiteID = (int)GetDataReaderItem(dr, "SiteID", 1),
                wType = eNetworkType.TCPIP,
            };

            info.NetworkDaylight = BaseDB<NetworksDaylightDB>.Instance.GetNetworksDaylightById(info.ID);

            // Only the elements are assigned, so MACaddress must already be an array of at least
            // six bytes when the object is constructed. MACaddress1 to MACaddress6 map to indexes
            // 0 to 5.
            info.MACaddress[0] = (byte)GetDataReaderItem(dr, "MACaddress1", (byte)0);
            info.MACaddress[1] = (byte)GetDataReaderItem(dr, "MACaddress2", (byte)0);
            info.MACaddress[2] = (byte)GetDataReaderItem(dr, "MACaddress3", (byte)0);
            info.MACaddress[3] = (byte)GetDataReaderItem(dr, "MACaddress4", (byte)0);
            info.MACaddress[4] = (byte)GetDataReaderItem(dr, "MACaddress5", (byte)0);
            info.MACaddress[5] = (byte)GetDataReaderItem(dr, "MACaddress6", (byte)0);
            
            return info;
        }

        /// <summary>
        /// Fills the network to hash table.
        /// </summary>
        /// <param name="net">The net.</param>
        /// <returns></returns>
        static Hashtable FillNetworkToHashTable(Ac825NetworkInfo net)
        {
            // Mirrors FillAc825NetworkWithDataReader. wType is written as the constant TCPIP and
            // eAcType as AC825, so the stored row is tagged for the AC825 reader.
            Hashtable table = new Hashtable();
            AddObj2Hash(table, "IdNetwork", net.ID);
            AddObj2Hash(table, "wStatus", net.wStatus);
            AddObj2Hash(table, "tDescNetwork", net.tDesc);
            AddObj2Hash(table, "wIp1", net.wIp1);
            AddObj2Hash(table, "wIp2", net.wIp2);
            AddObj2Hash(table, "wIp3", net.wIp3);
            AddObj2Hash(table, "wIp4", net.wIp4);
            AddObj2Hash(table, "bEnabled", net.bEnabled);
            AddObj2Hash(table, "iPort", net.iPort);
            AddObj2Hash(table, "dtConnected", net.dtConnected);
            AddObj2Hash(table, "SiteID", net.SiteID);
            AddObj2Hash(table, "wType", eNetworkType.TCPIP);
            AddObj2Hash(table, "eAcType", eAcNetType.AC825);
            AddObj2Hash(table, "MACaddress1", net.MACaddress[0]);
            AddObj2Hash(table, "MACaddress2", net.MACaddress[1]);
            AddObj2Hash(table, "MACaddress3", net.MACaddress[2]);
            AddObj2Hash(table, "MACaddress4", net.MACaddress[3]);
            AddObj2Hash(table, "MACaddress5", net.MACaddress[4]);
            AddObj2Hash(table, "MACaddress6", net.MACaddress[5]);
            return table;
        }

        /// <summary>
        /// Fills the network with data reader.
        /// </summary>
        /// <param name="dr">dr.</param>
        /// <returns></returns>
        static BaseNetworkInfo FillBaseNetworkWithDataReader(IDataReader dr)
        {
            BaseNetworkInfo b;
            // Any nonzero eAcType byte, including values other than AC825, sends the row to the
            // AC825 reader. Zero goes to the classic reader, and so does a column that yields the
            // (byte)0 default.
            if ((byte)GetDataReaderItem(dr, "eAcType", (byte)0) != 0)
                b =FillAc825NetworkWithDataReader(dr);
            else
                b =FillNetworkWithDataReader(dr);
            return b;
        }


        /// <summary>
        /// Fills the network to hash table.
        /// </summary>
        /// <param name="network">The network.</param>
        /// <returns></returns>
        static Hashtable FillNetworkToHashTable(BaseNetworkInfo network)
        {
            // Chooses the overload by runtime type, since callers hold only a BaseNetworkInfo. Any
            // other subtype gets an empty Hashtable.
            if (network is NetworkInfo)
                return FillNetworkToHashTable((NetworkInfo)network);
            if (network is Ac825NetworkInfo)
                return FillNetworkToHashTable((Ac825NetworkInfo)network);
            return new Hashtable();
        }

        #endregion //Private methods

        #region <Implementing INetworks>
        /// <summary>
        /// Shared query behind every list method. flt is a filter string, and an empty one returns
        /// all rows of tblNetworks. When full is true, each network also gets its panels, which
        /// costs one PanelsDB query per row. The list is built completely before it is returned, so
        /// callers see no deferred database work.
        /// </summary>
        IEnumerable<BaseNetworkInfo> GetNetworks(string flt, bool full)
        {
            IDbConnection dbConn = CreateConnection("GetNetworks");
            string q = CreateSELECTExpr("tblNetworks", string.Empty, flt, "tDescNetwork");
            IDbCommand cmd = CreateCommand(q, dbConn);
            List<BaseNetworkInfo> list = new List<BaseNetworkInfo>();            

            IDataReader dr = null;

            try
            {                
                // The using block disposes the reader before the finally block frees the
                // connection, and both happen even if a row fails to convert.
                using (dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        var net = FillBaseNetworkWithDataReader(dr);
                        if (full)
                        {
                            // Runs while this reader is still open, once for each network row.
                            net.Panels = BaseDB<PanelsDB>.Instance.GetFullPanelsByNet(net.ID);
                        }
                        list.Add(net);
                    }
                }               
            }
            finally
            {
                // Releases the connection even when the query or the filling throws, and the
                // exception still propagates.
                FreeConnection(dbConn);
            }

            return list;
        }
        /// <summary>
        /// Loads all the networks.
        /// </summary>
        /// <returns></returns>
        public BaseNetworkInfo[] GetNetworks()
        {
            // eAcNetType.All maps to an empty filter, so this returns networks of every access
            // type.
            return GetNetworks(eAcNetType.All).ToArray();
        }

        IEnumerable<BaseNetworkInfo> GetNetworks(eAcNetType AcNetType)
        {
            // Builds an eAcType equality filter unless All is asked for. The result is not loaded
            // with panels.
            string flt = (AcNetType == eAcNetType.All) ? "" : FilterBuilder("eAcType", (int)AcNetType, OperatorsEnum.Equal);
            return (GetNetworks(flt, false));
        }
        /// <summary>
        /// Same rows as GetNetworks(), but each network comes with its full panel list.
        /// </summary>
        public BaseNetworkInfo[] GetFullNetworks()
        {
            return GetFullNetworks(eAcNetType.All).ToArray();
        }

        IEnumerable<BaseNetworkInfo> GetFullNetworks(eAcNetType type)
        {
            // Same filter choice as GetNetworks(eAcNetType), with full set to true so that panels
            // are attached.
            string flt = (type == eAcNetType.All) ? "" : FilterBuilder("eAcType", (int)type, OperatorsEnum.Equal);
            return (GetNetworks(flt, true));
        }

        /// <summary>
        /// Gets all the networks enabled.
        /// </summary>
        /// <returns></returns>
        public BaseNetworkInfo[] GetNetworksEnabled()
        {
            // Passes eAcNetType.AC, so enabled AC825 networks are not in this result.
            return GetNetworksEnabled(eAcNetType.AC).ToArray();
        }

        IEnumerable<BaseNetworkInfo> GetNetworksEnabled(eAcNetType type)
        {
            // bEnabled is always required. eAcType is added only when a specific type is asked
            // for.
            string flt = FilterBuilder("bEnabled", true, OperatorsEnum.Equal);
            if (type != eAcNetType.All)
            {
                flt = FilterBuilderConcat(flt, "eAcType", (int)type, OperatorsEnum.Equal);
            }

            return GetNetworks(flt, false);
        }

        public BaseNetworkInfo[] GetNetworksByType(eNetworkType wType, eAcNetType eAcType = eAcNetType.All)
        {
            // wType is compared as its byte value. With the default All, networks of any access
            // type that carry this wType are returned.
            string flt = FilterBuilder("wType", (byte)wType, OperatorsEnum.Equal);
            if (eAcType != eAcNetType.All)
            {
                flt = FilterBuilderConcat(flt, "eAcType", (int)eAcType, OperatorsEnum.Equal);
            }

            return GetNetworks(flt, false).ToArray();            
        }

        public BaseNetworkInfo[] GetNetworksByTypeEnabled(eNetworkType wType)
        {
            string flt = FilterBuilder("wType", (byte)wType, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "bEnabled", true, OperatorsEnum.Equal);
            // Limited to AC networks, like GetNetworksEnabled().
            flt = FilterBuilderConcat(flt, "eAcType", (int)eAcNetType.AC, OperatorsEnum.Equal);

            return GetNetworks(flt, false).ToArray();
        }

        /// <summary>
        /// Gets the network selected.
        /// </summary>
        /// <param name="flt">The flt.</param>
        /// 
        /// <returns></returns>
        BaseNetworkInfo GetNetworkById(string flt)
        {
            // Reads only the first row that matches flt. Returns null when nothing matches, so
            // callers must check for null.
            IDbConnection dbConn = CreateConnection("GetNetworkById");
            string q = CreateSELECTExpr("tblNetworks", flt);
            IDbCommand cmd = CreateCommand(q, dbConn);
            BaseNetworkInfo info = null;

            IDataReader dr = null;

            try
            {
                using (dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        info = FillBaseNetworkWithDataReader(dr);
                    }
                }               
            }
            finally
            {
                FreeConnection(dbConn);
            }
            return info;
        }

        /// <summary>
        /// Gets the network selected.
        /// </summary>
        /// <param name="idNet">The id net.</param>
        /// 
        /// <returns></returns>
        public BaseNetworkInfo GetNetworkById(int idNet)
        {
            // Returns null for an unknown ID, which DeleteNetwork and UpdateNetworkStatus rely on.
            string flt = FilterBuilder("IdNetwork", idNet, OperatorsEnum.Equal);
            return GetNetworkById(flt);
        }

        /// <summary>
        /// Gets the network selected.
        /// </summary>
        /// <param name="idCam">The id Camera.</param>
        /// 
        /// <returns></returns>
        public NetworkInfo GetNetworkByCamera(int idCam)
        {
            // Looks the network up through ViewNetworkByCamera, limited to one row.
            IDbConnection dbConn = CreateConnection("GetNetworkByCamera");
            string flt = FilterBuilder("IdCamera", idCam, OperatorsEnum.Equal);
            string q = CreateSELECTExpr("ViewNetworkByCamera", "TOP 1 *", flt, string.Empty);
            IDbCommand cmd = CreateCommand(q, dbConn);
            // Starts with a new, unfilled NetworkInfo, so an unknown camera gives that object
            // rather than null. A match is always read with the classic reader, whatever its
            // eAcType.
            NetworkInfo info = new NetworkInfo();

            IDataReader dr = null;

            try
            {
                using (dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        info = FillNetworkWithDataReader(dr);
                    }
                }
            }
            finally
            {
                FreeConnection(dbConn);
            }
            return info;
        }

        /// <summary>
        /// Get network id by reader id
        /// </summary>
        /// <param name="readerId"></param>
        /// <returns></returns>
        internal int GetNetworkIDByReader(int readerId)
        {
            IDbConnection dbConn = CreateConnection("GetNetworkIDByReader");
            string flt = FilterBuilder("IdReader", readerId, OperatorsEnum.Equal);
            string q = CreateSELECTExpr("ViewNetworkReader", "IdNetwork", flt, string.Empty);
            IDbCommand cmd = CreateCommand(q, dbConn);

            IDataReader dr = null;
            try
            {
                using (dr = cmd.ExecuteReader())
                {                    
                    // Returns 0 when no reader row matches. Returning inside the using block still
                    // runs the finally block that frees the connection.
                    return dr.Read() ? (int)GetDataReaderItem(dr, "IdNetwork", 0): 0;
                }
            }
            finally
            {
                FreeConnection(dbConn);
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="id">The id.</param>
        public string GetDesc(int id)
        {
            IDbConnection dbConn = CreateConnection("GetDesc");
            string flt = FilterBuilder("IdNetwork", id, OperatorsEnum.Equal);
            string q = CreateSELECTExpr("tblNetworks", flt);
            IDbCommand cmd = CreateCommand(q, dbConn);

            IDataReader dr = null;
            try
            {
                using (dr = cmd.ExecuteReader())
                {
                    // Returns an empty string when the ID is unknown. The column is cast directly,
                    // with no default, so a matching row must hold a non-null string.
                    return dr.Read() ? (string)dr["tDescNetwork"] : "";
                }
            }
            finally
            {
                FreeConnection(dbConn);
            }
        }



        /// <summary>
        /// Determines whether [is network address unique] [the specified info].
        /// </summary>
        /// <param name="info">The info.</param>
        /// <returns>
        /// 	<c>true</c> if [is network address unique] [the specified info]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNetworkAddressUnique(BaseNetworkInfo info)
        {
            // Modem and Serial networks are checked by COM port through IsAddressUnique, which
            // also consults Hlx panels and HikVision servers. TCPIP networks are checked in memory
            // against every stored TCPIP network. Any other wType counts as unique without a
            // query.
            switch (info.wType)
            {
                case eNetworkType.Modem:
                case eNetworkType.Serial: // there should be a separate check for rs-485
                    // info must be a NetworkInfo here, otherwise the cast throws. The IP bytes are
                    // passed along, but the Modem and Serial filter in IsAddressUnique does not
                    // use them.
                    return IsAddressUnique(info.ID, info.wType, ((NetworkInfo)info).iComPort, info.iPort,
                        new[] { info.wIp1, info.wIp2, info.wIp3, info.wIp4 });
                case eNetworkType.TCPIP:
                    {
                        // Loads every TCPIP network of any access type and keeps those with the
                        // same four IP bytes, excluding the network being checked, which is
                        // matched by ID.
                        var existed = (from net in GetNetworksByType(eNetworkType.TCPIP)
                                       where net.wIp1 == info.wIp1 && net.wIp2 == info.wIp2 && net.wIp3 == info.wIp3 && net.wIp4 == info.wIp4 && net.ID != info.ID
                                       select net).ToArray();

                        // With no network sharing the IP, the address is unique. Otherwise an
                        // AC825 network also occupies its port plus one. For example, an existing
                        // AC825 network on port 1000 blocks a new network on port 1001, and a new
                        // AC825 network on port 999 is blocked by an existing network on port
                        // 1000. An equal port is always a conflict.
                        if (existed.Length == 0)
                            return true;
                        // chek ip and port
                        if (
                            (from net in existed
                             where (net.iPort == info.iPort) ||
                             ((info is Ac825NetworkInfo) && ((net.iPort == info.iPort) || (net.iPort == info.iPort + 1))) || //if our network is 825, the port should be different from all others and not only from ip networks
                             (net is Ac825NetworkInfo && ((net.iPort == info.iPort) || (info.iPort == net.iPort + 1))) //in case existed network is 825
                             select net).ToArray().Length > 0)
                            return false;
                        // A TCPIP network with a shared IP but no port conflict leaves the switch
                        // and returns true. Hlx and HikVision are not consulted on this path.
                        break;                        
                    }
            };

            return true;                
        }


        /// <summary>
        /// Determines whether [is address unique] [the specified net name].
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="nettype">The nettype.</param>
        /// <param name="comport">The comport.</param>
        /// <param name="port">The port.</param>
        /// <param name="ip">The ip.</param>
        /// <returns>
        /// 	<c>true</c> if [is address unique] [the specified net name]; otherwise, <c>false</c>.
        /// </returns>
        internal bool IsAddressUnique(int id, eNetworkType nettype, int comport, int port, byte[] ip, bool checkhlx = true)
        {
            // Counts other tblNetworks rows, excluding the given ID, that share the address. Modem
            // and Serial match on COM port and type; TCPIP matches on type, each IP byte and the
            // port. The address is unique only when the count is zero and, when checkhlx is set,
            // the Hlx panel and HikVision server checks also pass.
            IDbConnection dbConn = CreateConnection("IsAddressUnique");
            
            string flt = FilterBuilder("IdNetwork", id, OperatorsEnum.NotEqual);                                          
            string q;            
            switch (nettype)
            {
                case eNetworkType.Modem:
                case eNetworkType.Serial:
                    {
                        flt = FilterBuilderConcat(flt, "iComPort", comport, OperatorsEnum.Equal);
                        flt = FilterBuilderConcat(flt, "wType", (byte)nettype, OperatorsEnum.Equal);
                        break;
                    }
                case eNetworkType.TCPIP:
                    {
                        flt = FilterBuilderConcat(flt, "wType", (byte)nettype, OperatorsEnum.Equal);
                        // The number of IP columns follows ip.Length. A four-byte array gives wIp1
                        // to wIp4, all compared for equality.
                        for (int i = 0; i < ip.Length; i++)
                        {
                            flt = FilterBuilderConcat(flt, string.Format("wIp{0}", i + 1), ip[i], OperatorsEnum.Equal);
                        }
                        flt = FilterBuilderConcat(flt, "iPort", port, OperatorsEnum.Equal);
                        break;
                    }
            };

            // For a type not handled above, only the ID filter applies. The count then covers
            // every other network, so the result is true only when no other network row exists.
            q = CreateSELECTCOUNTExpr("tblNetworks", flt);

            try
            {
                // ExecuteScalar must return a boxed int for this cast to succeed. A null result
                // counts as zero, meaning unique.
                bool bResult = ((int)(CreateCommand(q, dbConn).ExecuteScalar() ?? 0) == 0);
                if(checkhlx)
                    bResult = bResult && BaseDB<HlxPanelDB>.Instance.IsAddressUnique(-1, (eHlxNetworkType)nettype, comport, port, ip, false) && BaseDB<HikVisionServerDB>.Instance.IsAddressUnique(-1, ip, port);
                return bResult;
            }
            finally
            {
                FreeConnection(dbConn);
            }
        }
        public bool IsPortUnique(int id, int port)
        {
            // Checks whether another AC825 network already uses this port as its port plus one.
            // For example, an AC825 network stored with iPort 5000 makes port 5001 not unique,
            // while any port other than 5001 passes this check.
            IDbConnection dbConn = CreateConnection("IsPortUnique");
            string flt = FilterBuilder("IdNetwork", id, OperatorsEnum.NotEqual);
            flt = FilterBuilderConcat(flt, "(iPort+1)", port, OperatorsEnum.Equal);
            flt = FilterBuilderConcat(flt, "eAcType", (int)eAcNetType.AC825, OperatorsEnum.Equal);
            string q = CreateSELECTCOUNTExpr("tblNetworks", flt);

            try
            {
                return ((int)(CreateCommand(q, dbConn).ExecuteScalar() ?? 0) == 0);
            }
            finally
            {
                FreeConnection(dbConn);
            }
        }

        /// <summary>
        /// Gets the next free ID.
        /// </summary>
        /// <returns></returns>
        public int GetFreeID(LastInterfaces lastInterface)
        {
            // lastInterface is not used. The result is the same as GetFreeID().
            return GetFreeID();
        }

        public int GetFreeID()
        {
            // Asks GetID for an unused IdNetwork in tblNetworks, with MAX_NETWORKS as the limit
            // and an empty filter.
            return GetID("tblNetworks" , "IdNetwork" ,MAX_NETWORKS, "");            
        }

        public int GetFreeNetworkSecond()
        {
            // Same call as GetFreeID with an extra true flag for GetID.
            return GetID("tblNetworks", "IdNetwork", MAX_NETWORKS, "", true);
        }
        /// <summary>
        /// Gets access network type.
        /// </summary>
        /// <param name="id">The id network.</param>
        /// <returns></returns>
        internal eAcNetType GetAcNetTypeByNetworkId(int id)
        {
            // Returns the stored eAcType of the network, or eAcNetType.All when the ID is not
            // found, so All serves as the "not found" result here.
            string flt = FilterBuilder("IdNetwork", id, OperatorsEnum.Equal);
            // Unlike the other methods, this one ends the connection by disposing it through using
            // rather than through FreeConnection.
            using (IDbConnection dbConn = CreateConnection("GetAcNetTypeByNetworkId"))
            {
                string q = CreateSELECTExpr("tblNetworks", flt);
                using (IDbCommand cmd = CreateCommand(q, dbConn))
                {
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            return (eAcNetType)(byte)GetDataReaderItem(dr, "eAcType", (byte)0);
                        }
                    }
                }

            }
            return eAcNetType.All;
        }



        /// <summary>
        /// Inserts the network.
        /// </summary>
        /// <param name="network">The network.</param>
        /// <returns></returns>
        public BaseNetworkInfo InsertNetwork(BaseNetworkInfo network)
        {
            // An ID of 0 asks for a new ID from GetFreeID. Only in that case is the first panel of
            // an AC825 network kept and inserted after the network row. Callers that give an
            // explicit ID get no panel insert.
            IDbConnection dbConn = CreateConnection("InsertNetwork");

            try
            {
                bool is825 = false;
                BasePanelInfo NewPanel = null;
                //If sent with 0, calculate new id
                if (network.ID == 0)
                {
                    network.ID = GetFreeID();

                    if (network is Ac825NetworkInfo)
                    {
                        is825 = true;
                        // Requires an AC825 network with ID 0 to arrive with at least one panel.
                        NewPanel = ((Ac825NetworkInfo)network).Panels[0];
                    }
                }

                //Verify status bits 
                network.wStatus = 0;
                // Status is reset to 0 before the hash is built, so the stored row never takes its
                // status from the caller on insert.
                string q = CreateINSERTExpr("tblNetworks", FillNetworkToHashTable(network), true);

                IDbCommand cmd = CreateCommand(q, dbConn);
                // Inserts run with the longer MaxDefaultCommandTimeout rather than the command's
                // default.
                cmd.CommandTimeout = MaxDefaultCommandTimeout;
                if (cmd.ExecuteNonQuery() > 0)
                {
                    // Reloads the row so the returned object matches what was stored. The reloaded
                    // object has no panels, which is why the saved panel is attached again below.
                    network = GetNetworkById(network.ID);

                    if (is825)
                    {
                        ((Ac825NetworkInfo)network).Panels = new BasePanelInfo[] { NewPanel };
                        // InsertPanel825 receives the reloaded network with its panel attached.
                        // The panel it returns replaces the one the caller sent.
                        NewPanel = BaseDB<PanelsDB>.Instance.InsertPanel825((Ac825NetworkInfo)network);
                        network.Panels[0] = NewPanel;
                    }
                    
                    // The insert event is raised only when a row was actually written.
                    RaiseEntityChanged(network, EntityAction.Insert);
                }

                // The audit message is written whether or not the insert affected a row.
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Resources.Strings.strInsert, Resources.Strings.GetEngByName("strInsert"), Resources.Strings.strNetwork, Resources.Strings.GetEngByName("strNetwork"), network.tDesc, network.tDesc);

                return network;
            }
            finally
            {
                FreeConnection(dbConn);
            }

        }

        /// <summary>
        /// Inserts on a connection owned by the caller and leaves that connection open. It does not
        /// allocate an ID, insert panels, reload the row or raise an event, and it writes the
        /// message only when a row was inserted.
        /// </summary>
        internal void InsertNetwork(BaseNetworkInfo network, IDbConnection con)
        {
            network.wStatus = 0;
            string q = CreateINSERTExpr("tblNetworks", FillNetworkToHashTable(network), true);

            if (CreateCommand(q, con).ExecuteNonQuery() > 0)
            {
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Resources.Strings.strInsert, Resources.Strings.GetEngByName("strInsert"), Resources.Strings.strNetwork, Resources.Strings.GetEngByName("strNetwork"), network.tDesc, network.tDesc);
            }
        }
        /// <summary>
        /// Updates the network.
        /// </summary>
        /// <param name="network">The network.</param>
        /// <returns></returns>
        public BaseNetworkInfo UpdateNetwork(BaseNetworkInfo network)
        {
            // An ordinary update raises a visible entity-changed event, because hidden is false.
            return UpdateNetwork(network, false);
        }

        /// <summary>
        /// Updates the network with hidden option
        /// </summary>
        /// <param name="network"></param>
        /// <param name="hidden"></param>
        /// <returns></returns>
        public BaseNetworkInfo UpdateNetwork(BaseNetworkInfo network, bool hidden)
        {

            // The stored state is read before the update, so that connection settings, the enabled
            // flag and the password can be compared afterwards.
            BaseNetworkInfo oldNetowrk = GetNetworkById(network.ID);

            IDbConnection dbConn = CreateConnection("UpdateNetwork");

            string flt = FilterBuilder("IdNetwork", network.ID, OperatorsEnum.Equal);
            // Every column from the hash is written, including wStatus as the caller sent it.
            string q = CreateUPDATEExpr("tblNetworks", flt, FillNetworkToHashTable(network));

            try
            {
                if (CreateCommand(q, dbConn).ExecuteNonQuery() > 0)
                {
                    // The ChangeConnect overloads all return true when bEnabled differs, so the
                    // inner branch runs whenever the enabled flag changed and the update wrote a
                    // row.
                    if (ChangeConnect(oldNetowrk, network))
                    {
                        if (oldNetowrk.bEnabled != network.bEnabled) //If enable device has changed
                        {
                            // Status becomes 1 when the network is enabled and 0 when it is
                            // disabled. It is then written through the stored procedure.
                            network.wStatus = (byte)(network.bEnabled ? 1 : 0);
                            UpdateNetworkStatus(network);
                            if (network.bEnabled)
                            {
                                // Enabling a network queues its download data again through
                                // DownloadDB.
                                BaseDB<DownloadDB>.Instance.UpdateDownloadData(network.ID);
                            }
                        }
                    }
                }
                network = GetNetworkById(network.ID); //The instruction refreshes network status.
                RaiseEntityChanged(network, EntityAction.Update, hidden);
            }
            finally
            {
                FreeConnection(dbConn);
            }

            // For classic networks, an enabled modem network whose stored password has changed
            // gets a REBOOT command queued for each of its enabled panels. network has just been
            // reloaded, so the new password compared here is the stored value.
            if ((network is NetworkInfo) && (oldNetowrk is NetworkInfo))
            {
                if (network.bEnabled && ((NetworkInfo)network).IsModemNetwork)
                    if (((NetworkInfo)oldNetowrk).tPassword != ((NetworkInfo)network).tPassword)
                    {
                        var panels = BaseDB<PanelsDB>.Instance.GetPanelsEnabledByNet(network.ID, true);
                        List<DownloadInfo> commands = new List<DownloadInfo>();
                        try
                        {
                            var lstdwlds = new List<DownloadInfo>();
                            foreach (var p in panels)
                                lstdwlds.Add(new DownloadInfo(p.IdNetwork, p.ID, AC215Commands.REBOOT, 0, 0, 0));
                            // InsertDownload adds to commands. Raising downloads in the finally
                            // block sends whatever was collected, even if queuing fails partway
                            // through.
                            BaseDB<DownloadDB>.Instance.InsertDownload(lstdwlds.ToArray(), commands, panels);
                        }
                        finally
                        {
                            BaseDB<DownloadDB>.Instance.RaiseDownloads(commands, "UpdateNetwork");
                        }
                    }                                
            }

            // Written whether or not the update affected a row, using the description of the
            // reloaded network.
            BaseDB<MessagesDB>.Instance.InsertMessageForm(Resources.Strings.strEdit, Resources.Strings.GetEngByName("strEdit"), Resources.Strings.strNetwork, Resources.Strings.GetEngByName("strNetwork"), network.tDesc, network.tDesc);

            return network;
        }

        /// <summary>
        /// Writes only IdNetwork and wStatus through spUpdateNetworkStatus on its own connection,
        /// which is disposed by using. No event is raised here.
        /// </summary>
        private void UpdateNetworkStatus(BaseNetworkInfo network)
        {
            using (var con = CreateConnection("UpdateNetworkStatus"))
            {
                using (var cmd = CreateCommand("spUpdateNetworkStatus", System.Data.CommandType.StoredProcedure, con))
                {
                    cmd.Parameters.Add(CreateParameter("@IdNetwork", network.ID));
                    cmd.Parameters.Add(CreateParameter("@wStatus", network.wStatus));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Updates only the status of a stored network and raises a hidden update event. Other
        /// columns are left unchanged.
        /// </summary>
        public void UpdateNetworkStatus(int id, eNetworkStatus wStatus)
        {
            var oldnetowrk = GetNetworkById(id);
            // An unknown ID, or a row that reads back with ID 0, is ignored without an error.
            if ((oldnetowrk == null) || (oldnetowrk.ID == 0))
                return;
            oldnetowrk.wStatus = (byte)wStatus;
            UpdateNetworkStatus(oldnetowrk);
            RaiseEntityChanged(oldnetowrk, EntityAction.Update, true);
        }

        /// <summary>
        /// Changes the connect.
        /// </summary>
        /// <returns></returns>
        static bool ChangeConnect(BaseNetworkInfo netOld, BaseNetworkInfo netNew)
        {
            // Networks of different subtypes, or of other subtypes, count as changed.
            if ((netOld is NetworkInfo) && (netNew is NetworkInfo))
            {
                return ChangeConnect((NetworkInfo)netOld, (NetworkInfo)netNew);
            }
            else
            {
                if ((netOld is Ac825NetworkInfo) && (netNew is Ac825NetworkInfo))
                {
                    return ChangeConnect((Ac825NetworkInfo)netOld, (Ac825NetworkInfo)netNew);
                }
            }
            return true;
        }

        /// <summary>
        /// Changes the connect.
        /// </summary>
        /// <returns></returns>
        static bool ChangeConnect(Ac825NetworkInfo netOld, Ac825NetworkInfo netNew)
        {
            // For AC825 networks, only bEnabled, iPort and wStatus count. For example, a change
            // that only edits the description or the MAC address returns false.
            if ((netOld.bEnabled == netNew.bEnabled) &&
                (netOld.iPort == netNew.iPort))
                if (netOld.wStatus == netNew.wStatus)
                    return false;

            return true;
        }

        /// <summary>
        /// Changes the connect.
        /// </summary>
        /// <returns></returns>
        static bool ChangeConnect(NetworkInfo netOld, NetworkInfo netNew)
        {
            // For classic networks, IP bytes, password, description and most modem strings are not
            // compared. A change that touches only those fields returns false.
            if ((netOld.bEnabled == netNew.bEnabled) &&
                (netOld.wType == netNew.wType) &&
                (netOld.iComPort == netNew.iComPort) &&
                (netOld.iPort == netNew.iPort) &&
                (netOld.iSpeed == netNew.iSpeed) &&
                (netOld.wStatus == netNew.wStatus) &&
                (netOld.wModDisc == netNew.wModDisc) &&
                (netOld.wTimeZone == netNew.wTimeZone) &&
                (netOld.wNetRetr == netNew.wNetRetr) &&
                (netOld.wModRetr == netNew.wModRetr) && (netOld.tNumPCModem == netNew.tNumPCModem))
                return false;

            return true;
        }

        /// <summary>
        /// Starts the find panel.
        /// </summary>
        /// <param name="network">The network.</param>
        public void StartFindPanel(NetworkInfo network)
        {
            try
            {
                // The event is raised synchronously. Reading network.ID happens inside the try, so
                // a null network is logged like a handler exception instead of being thrown.
                if (StartedFindPanel != null)
                {
                    StartedFindPanel(this, new EntityEventArgs(network, network.ID));
                }
            }
            catch (Exception exp)
            {
                // Exceptions from any handler are logged and swallowed, so callers never see them.
                RILCommonDebug.ErrorLog(exp);
            }
        }

        /// <summary>
        /// Stops the find panel.
        /// </summary>
        /// <param name="network">The network.</param>
        public void StopFindPanel(NetworkInfo network)
        {
            try
            {
                if (StoppedFindPanel != null)
                {
                    StoppedFindPanel(this, new EntityEventArgs(network, network.ID));
                }
            }
            catch (Exception exp)
            {
                RILCommonDebug.ErrorLog(exp);
            }
        }

        /// <summary>
        /// Deletes the network.
        /// </summary>
        /// <param name="network">The network.</param>
        public void DeleteNetwork(BaseNetworkInfo network)
        {
            DeleteNetwork(network.ID);
        }

        /// <summary>
        /// Deletes the network.
        /// </summary>
        /// <param name="id">The id.</param>
        public void DeleteNetwork(int id)
        {
            //Select Panels First
            var delNetwork = GetNetworkById(id);
            // The network is loaded before anything is removed, because the event, the message and
            // the AC825 check need it after the row is gone. Panels are deleted one at a time
            // through PanelsDB before the network row.
            var panels = BaseDB<PanelsDB>.Instance.GetPanelsByNet(id);
            foreach (BasePanelInfo p in panels)
            {
               BaseDB<PanelsDB>.Instance.DeletePanel(p);
            }



            IDbConnection dbConn = CreateConnection("DeleteNetwork");
            
            string flt = FilterBuilder("IdNetwork", id, OperatorsEnum.Equal);
            string q = CreateDELETEExpr("tblNetworks", flt);

            try
            {
                // Daylight settings, downloads and operator limits are cleaned up only when the
                // network row was actually deleted.
                if (CreateCommand(q, dbConn).ExecuteNonQuery() > 0)
                {
                    BaseDB<NetworksDaylightDB>.Instance.DeleteNetworksDaylight(id);
                    BaseDB<DownloadDB>.Instance.DeleteDownloadByNetwork(id);
                    BaseDB<OperatorsDB>.Instance.DeleteOperatorLimitByNetwork(id);
                    // Interlock groups are removed only for AC825 networks.
                    if (delNetwork is Ac825NetworkInfo)
                    {
                        BaseDB<InterlockGroupDB>.Instance.DeleteInterlockGroupsByNetwork(delNetwork.ID);
                    }
                    RaiseEntityChanged(delNetwork, EntityAction.Delete);
                }
            }
            finally
            {
                FreeConnection(dbConn);
            }


            
            // This runs even when nothing was deleted. delNetwork is null for an unknown ID, so
            // nothing is logged then.
            if (delNetwork != null)
                BaseDB<MessagesDB>.Instance.InsertMessageForm(Resources.Strings.strDelete, Resources.Strings.GetEngByName("strDelete"), Resources.Strings.strNetwork, Resources.Strings.GetEngByName("strNetwork"), delNetwork.tDesc, delNetwork.tDesc);
        }
        #endregion //Implementing INetworks

        #region <Implementing IGeneralCComm>
#pragma warning disable 1591
        /// <summary>
        /// These modem hooks satisfy IGeneralCComm and do nothing.
        /// </summary>
        public void ModemInitialization( NetworkInfo net)
        {
        }
        
        public void ModemConnecting( NetworkInfo net)
        {
        }

        public void ModemDisconnecting( NetworkInfo net)
        {
        }
#pragma warning restore 1591
        #endregion

        #region <PIV>

        /// <summary>
        /// Converts every stored Modem network to a Serial network, one UpdateNetwork call at a
        /// time. One message is written first, and only if at least one modem network exists.
        /// </summary>
        internal void ModemNotSupported()
        {
            try
            {
                var networks = GetNetworksByType(eNetworkType.Modem);

                if (networks == null || networks.Count() == 0)
                    return;

                // The message has only its two text arguments filled; the other four are empty
                // strings.
                BaseDB<MessagesDB>.Instance.InsertMessageForm(ErrorMessagesStrings.strNetwork_type_modem_not_supported,
                    Resources.Strings.GetEngByName("strNetwork_type_modem_not_supported"), "", "", "", "");
                foreach (var iNetwork in networks)
                {
                    // Only the ID, description, COM port, speed and site are carried over from the
                    // stored record, and the type becomes Serial. The cast assumes each returned
                    // network is a classic NetworkInfo.
                    NetworkInfo net = new NetworkInfo()
                                          {
                                              ID = iNetwork.ID,
                                              tDesc = iNetwork.tDesc,
                                              wType = eNetworkType.Serial,
                                              iComPort = ((NetworkInfo)iNetwork).iComPort,
                                              iSpeed = ((NetworkInfo)iNetwork).iSpeed,
                                              SiteID = iNetwork.SiteID
                                          };

                    // Each call runs the full update path, including ChangeConnect, the status
                    // handling, the event and the edit message.
                    UpdateNetwork(net);

                }
                
            }
            catch (Exception e)
            {
                // The first exception stops the remaining conversions. It is logged and not
                // rethrown.
                RILCommonDebug.ErrorLog(e);
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
