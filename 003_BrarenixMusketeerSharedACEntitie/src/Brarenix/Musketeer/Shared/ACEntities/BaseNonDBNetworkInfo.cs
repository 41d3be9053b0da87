using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// A network converter found on the LAN by the network search, with the settings it reported
    /// (or the settings to send it). Buffer keeps the device's own reply.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BaseNonDBNetworkInfo : BaseEntityInfo
    {
        [DataMember]
        public string MacAddress { get; set; }
        [DataMember]
        public string IpAddress { get; set; }
        [DataMember]
        public string SubnetMask { get; set; }
        [DataMember]
        public string GatewayAddress { get; set; }
        [DataMember]
        public int Port { get; set; }
        [DataMember]
        public string ServerAddress { get; set; }
        [DataMember]
        public int ServerPort { get; set; }
        [DataMember]
        public eSerialSpeed SerialSpeed { get; set; }
        [DataMember]
        public eMode Mode { get; set; }
        [DataMember]
        public eDhcpOption DhcpOption { get; set; }
        [DataMember]
        public string SoftwareVersion { get; set; }
        [DataMember]
        public byte[] Buffer { get; set; }

        /// <summary>
        /// A device counts as configured once it has an address other than 0.0.0.0 and a port.
        /// </summary>
        public virtual bool IsConfigured()
        {
            return !string.IsNullOrWhiteSpace(IpAddress) && IpAddress.Trim() != "0.0.0.0" && Port > 0;
        }
    }
}
