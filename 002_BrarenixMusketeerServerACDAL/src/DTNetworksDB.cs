/*
 * Converts network configuration rows to and from entity objects for a BaseDB-based data layer.
 * The constructor registers this instance with the shared names object for DTNetworksInfo.
 * FillWithDataReader builds one entity from the current reader row, passing a fallback value with
 * each column read. FillToHashTable turns an entity back into a column-name-to-value table. Both
 * methods use the same column names, so renaming a column means changing it in both.
 */
using System.Collections;
using System.Data;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class DTNetworksDB : BaseDB< DTNetworksDB >, Brarenix.Musketeer.Shared.ACCSInterface.IDTNetworks
    {
       
        #region BaseDB<InstanceType> Implementation

        public DTNetworksDB()
        {
            // The names object is assigned first because the registration on the next line is
            // called through it.
            names = DTNetworksNames.Instance;
            names.AddDal(typeof(DTNetworksInfo), this);
        }
        public override  BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            DTNetworksInfo DTNetworkInfo = new DTNetworksInfo();
            // The key column name comes from the names object rather than a literal, so reading
            // and writing always agree on it.
            DTNetworkInfo.ID = GetDataReaderItemGeneric<int>(dr, names.GetIdName(), 0);
            DTNetworkInfo.tDesc = GetDataReaderItemGeneric<string>(dr, "tDescNetwork", string.Empty);
            // The value is cast to byte before the enum cast, so the reader value has to be
            // byte-typed for the conversion to succeed.
            DTNetworkInfo.wType = (eNetworkType)(byte)GetDataReaderItem(dr, "wType", (byte)eNetworkType.TCPIP);
            DTNetworkInfo.iPort = (int)GetDataReaderItem(dr, "iPort", 20011); 
            // The address is stored as four separate octet columns; with every fallback used the
            // result is 192.168.1.100.
            DTNetworkInfo.wIp1 = (byte)GetDataReaderItem(dr, "wIp1", (byte)192);
            DTNetworkInfo.wIp2 = (byte)GetDataReaderItem(dr, "wIp2", (byte)168);
            DTNetworkInfo.wIp3 = (byte)GetDataReaderItem(dr, "wIp3", (byte)1);
            DTNetworkInfo.wIp4 = (byte)GetDataReaderItem(dr, "wIp4", (byte)100);
            DTNetworkInfo.bEnabled = (bool)GetDataReaderItem(dr, "bEnabled", false);
            DTNetworkInfo.iSpeed = (int)GetDataReaderItem(dr, "iSpeed", 20011);
            DTNetworkInfo.wStatus = (byte)GetDataReaderItem(dr, "wStatus", (byte)0);
            // The MACaddress array must already exist on a new entity with at least six slots;
            // column MACaddress1 goes to index 0, up to MACaddress6 at index 5.
            DTNetworkInfo.MACaddress[0] = (byte)GetDataReaderItem(dr, "MACaddress1", (byte)0);
            DTNetworkInfo.MACaddress[1] = (byte)GetDataReaderItem(dr, "MACaddress2", (byte)0);
            DTNetworkInfo.MACaddress[2] = (byte)GetDataReaderItem(dr, "MACaddress3", (byte)0);
            DTNetworkInfo.MACaddress[3] = (byte)GetDataReaderItem(dr, "MACaddress4", (byte)0);
            DTNetworkInfo.MACaddress[4] = (byte)GetDataReaderItem(dr, "MACaddress5", (byte)0);
            DTNetworkInfo.MACaddress[5] = (byte)GetDataReaderItem(dr, "MACaddress6", (byte)0);
            return DTNetworkInfo;
        }

        public override Hashtable FillToHashTable(BaseEntityInfo info)
        {
            
                // The cast throws InvalidCastException if the entity passed in is not a
                // DTNetworksInfo.
                DTNetworksInfo CTNetworkInfo = (DTNetworksInfo)info;
                Hashtable ht = new Hashtable();
                
                AddObj2Hash(ht, DTNetworksNames.Instance.GetIdName(), CTNetworkInfo.ID);
                AddObj2Hash(ht, "tDescNetwork", CTNetworkInfo.tDesc);
                AddObj2Hash(ht, "wType", CTNetworkInfo.wType);
                AddObj2Hash(ht, "iPort", CTNetworkInfo.iPort); 
                AddObj2Hash(ht, "bEnabled", CTNetworkInfo.bEnabled);
                AddObj2Hash(ht, "wIp1", CTNetworkInfo.wIp1);
                AddObj2Hash(ht, "wIp2", CTNetworkInfo.wIp2);
                AddObj2Hash(ht, "wIp3", CTNetworkInfo.wIp3);
                AddObj2Hash(ht, "wIp4", CTNetworkInfo.wIp4);
                AddObj2Hash(ht, "iSpeed", CTNetworkInfo.iSpeed);
                AddObj2Hash(ht, "wStatus", CTNetworkInfo.wStatus);
                // This mirrors the read side: index 0 is written to MACaddress1, up to index 5 in
                // MACaddress6.
                AddObj2Hash(ht, "MACaddress1", CTNetworkInfo.MACaddress[0]);
                AddObj2Hash(ht, "MACaddress2", CTNetworkInfo.MACaddress[1]);
                AddObj2Hash(ht, "MACaddress3", CTNetworkInfo.MACaddress[2]);
                AddObj2Hash(ht, "MACaddress4", CTNetworkInfo.MACaddress[3]);
                AddObj2Hash(ht, "MACaddress5", CTNetworkInfo.MACaddress[4]);
                AddObj2Hash(ht, "MACaddress6", CTNetworkInfo.MACaddress[5]);
                return ht;
        }

        #endregion //BaseDB<InstanceType> Implementation
    }
}
