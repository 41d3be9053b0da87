/*
 * Maps Dahua server entities between database rows and DahuaServerInfo objects, and checks that a
 * server's IP address and port are not already in use. Uniqueness is decided across three stores:
 * other Dahua server rows, checked here with a COUNT query, and the HLX panel and network tables,
 * checked through HlxPanelDB and NetworksDB. All three must report the pair free. The internal
 * byte overload lets other data layers run the same combined check. The constructor registers the
 * class with the DahuaServerNames singleton as the data layer for DahuaServerInfo.
 */
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Brarenix.Musketeer.Server.ACDAL
{
	public sealed class DaServerDB : BaseDB<DaServerDB>, IDahuaServer, IGenOperation, IACComm
	{
		public DaServerDB()
		{
			names = DahuaServerNames.Instance;
			names.AddDal(typeof(DahuaServerInfo), this);
		}
		
		public bool IsDauaAddressUnique(DahuaServerInfo info)
		{
			AddFunctionality();
			var ipAdd = info.Address.Split('.').Select(byte.Parse).ToArray();
			// The && operators short-circuit, so the panel and network checks run only when no
			// other Dahua server already uses the address and port.
			return IsAddressUnique(info.ID, info.Address, info.Port) &&
				BaseDB<HlxPanelDB>.Instance.IsAddressUnique(0, eHlxNetworkType.TCPIP, 0, info.Port, ipAdd, false) && BaseDB<NetworksDB>.Instance.IsAddressUnique(0, eNetworkType.TCPIP, 0, info.Port, ipAdd, false);
		}
		
		internal bool IsAddressUnique(int id, System.Collections.Generic.IEnumerable<byte> ip, int iTCPPort)
		{
			var address = string.Join(".", ip.Select(i => i.ToString(CultureInfo.InvariantCulture)).ToArray());
			return IsAddressUnique(id, address, iTCPPort) && BaseDB<HlxPanelDB>.Instance.IsAddressUnique(0, eHlxNetworkType.TCPIP, 0, iTCPPort, ip.ToArray(), false) && BaseDB<NetworksDB>.Instance.IsAddressUnique(0, eNetworkType.TCPIP, 0, iTCPPort, ip.ToArray(), false);
		}
		
		private bool IsAddressUnique(int id, string tIPAddress, int iTCPPort)
		{
			IDbConnection cn = CreateConnection("IsAddressUnique");
			// Excluding the given id lets a server being edited keep its own address without
			// counting as a clash.
			string expr = FilterBuilder(DahuaServerNames.Instance.GetIdName(), id, OperatorsEnum.NotEqual);
			expr = FilterBuilderConcat(expr, "tIPAddress", tIPAddress, OperatorsEnum.Equal);
			expr = FilterBuilderConcat(expr, "iTCPPort", iTCPPort, OperatorsEnum.Equal);
			string q = CreateSELECTCOUNTExpr(DahuaServerNames.Instance.GetTableName(), expr);
			IDbCommand cmd = null;
			try
			{
				cmd = CreateCommand(q, cn);
				// A null scalar counts as zero matching rows, so the pair is treated as unique.
				return ((int)(cmd.ExecuteScalar() ?? 0)) == 0;
			}
			finally
			{
				FreeConnection(cn);
			}
		}
		
		public override BaseEntityInfo FillWithDataReader(IDataReader dr)
		{
			//Handle default value for other video types
			string defV = Convert.ToString((int)eHikVisionDVRChanels.Sixteen);
			var serverInfo = new DahuaServerInfo
			{
				ID = GetDataReaderItemGeneric(dr, DahuaServerNames.Instance.GetIdName(), 0),
				Port = GetDataReaderItemGeneric(dr, "iTCPPort", 8000),
				tDesc = GetDataReaderItemGeneric(dr, "tDahuaServerDesc", ""),
				Address = GetDataReaderItemGeneric(dr, "tIPAddress", "127.0.0.1"),
				Password = GetDataReaderItemGeneric(dr, "tPassword", "12345"),
				UserName = GetDataReaderItemGeneric(dr, "tUsername", "admin"),
				IsIP = GetDataReaderItemGeneric(dr, "isIP", false),
			};
			// Read untyped because the default is the enum's numeric value as text;
			// Convert.ToInt32 accepts both a stored number and that string.
			object ch = GetDataReaderItem(dr, "eDVRChanels", defV);
			serverInfo.TotalChannel = (eHikVisionDVRChanels)Convert.ToInt32(ch);
			return serverInfo;
		}
		
		public override Hashtable FillToHashTable(BaseEntityInfo info)
		{
			var server = (DahuaServerInfo)info;
			Hashtable hashTable = new Hashtable();
			AddObj2Hash(hashTable, DahuaServerNames.Instance.GetIdName(), server.ID);
			AddObj2Hash(hashTable, "iTCPPort", server.Port);
			AddObj2Hash(hashTable, "tDahuaServerDesc", server.tDesc);
			AddObj2Hash(hashTable, "tIPAddress", server.Address);
			AddObj2Hash(hashTable, "tPassword", server.Password);
			AddObj2Hash(hashTable, "tUsername", server.UserName);
			AddObj2Hash(hashTable, "eDVRChanels", server.TotalChannel);
			AddObj2Hash(hashTable, "isIP", server.IsIP);
			return hashTable;
		}
	}
}
