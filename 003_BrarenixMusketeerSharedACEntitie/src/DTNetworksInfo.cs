/*
 * Describes one TCP/IP network entry as a serializable data contract whose string views are worked
 * out from other state on each read. The constructor starts the entry with an empty address, a
 * six-byte all-zero MAC array and the default MAC text. CurrentIPAddress and MacAddressString
 * don't return stored strings. Each read replaces its backing field, from IPAddress() or from
 * MACaddress.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class DTNetworksInfo : BaseNetworkInfo
    {
        // Constants
        private const string DEFAULT_MAC_ADDRESS = "00:00:00:00:00:00";

        // Members
        private string _ipAddress;
        private string _macAddress;

        /// <summary>
        /// Constructoror
        /// </summary>
        public DTNetworksInfo()
        {
            this.wType = eNetworkType.TCPIP;
            this.iSpeed = 9600; 
            this._ipAddress = string.Empty;
            this._macAddress = DEFAULT_MAC_ADDRESS;
            this.MACaddress = new byte[6];
        }

        [DataMember]
        public string CurrentIPAddress
        {
            get
            {
                // The value from the setter is kept only until the next read, which overwrites it
                // with IPAddress().
                this._ipAddress = this.IPAddress();
                return this._ipAddress;
            }
            set
            {
                this._ipAddress = value;
            }
        }

        [DataMember]
        public int iSpeed { get; set; }

        /// <summary>
        /// Get/Set MAC address
        /// </summary>
        [DataMember]
        public byte[] MACaddress { get; set; }

        /// <summary>
        /// Stringify MAC address
        /// </summary>
        [DataMember]
        public string MacAddressString
        {
            get
            {
                // A fresh instance has six zero bytes, so this check fails and "00:00:00:00:00:00"
                // is returned.
                if (CheckIsMacAddressValid())
                {
                    _macAddress = PacketHelper.BytesToMac(new System.Collections.Generic.List<byte>(this.MACaddress).ToArray());
                    return _macAddress;
                }
                else return DEFAULT_MAC_ADDRESS;
            }
            set
            {
                // The getter never returns this stored text; it always rebuilds it from MACaddress
                // or falls back to the default.
                _macAddress = value;
            }
        }

        /// <summary>
        /// Test MAc address
        /// </summary>
        /// <returns>returns true if MAC address is valid or false if otherwise</returns>
        public bool CheckIsMacAddressValid()
        {
            // An empty array, or an array whose first six bytes are all zero, counts as unset; any
            // single non-zero byte among them makes it valid.
            if (MACaddress.Length == 0 || (MACaddress[0] == 0 && MACaddress[1] == 0 && MACaddress[2] == 0 && MACaddress[3] == 0 && MACaddress[4] == 0 && MACaddress[5] == 0))
                return false;
            else return true;
        }

        public bool Equals(object obj)
        {
            // Entries of a different runtime type or with a different ID never match, whatever
            // their addresses.
            if (obj.GetType() != this.GetType() || ((DTNetworksInfo)obj).ID != this.ID)
                return false;

            bool b = true;

            DTNetworksInfo o = (DTNetworksInfo)obj;

            // Two entries with the same ID and type still differ when IPAddress() or iPort differ;
            // MAC and speed are not compared.
            if (o == null || this == null || o.IPAddress() != this.IPAddress() || o.iPort != this.iPort)
                return false;

            return b;
        }
    }
}
