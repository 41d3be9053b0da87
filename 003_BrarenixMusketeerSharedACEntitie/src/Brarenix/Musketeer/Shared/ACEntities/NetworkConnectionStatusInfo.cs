using System;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// The state of the server's connection to one panel network: address, last ping and the
    /// traffic counters, as of UpdatedAt.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NetworkConnectionStatusInfo
    {
        [DataMember]
        public int NetworkId { get; set; }

        [DataMember]
        public string IP { get; set; }

        [DataMember]
        public bool IsWAN { get; set; }

        [DataMember]
        public IPStatus PingStatus { get; set; }

        /// <summary>
        /// Round-trip time of the last ping in milliseconds; below 1 when none came back.
        /// </summary>
        [DataMember]
        public long Ping { get; set; }

        [DataMember]
        public PingConnectionStatus PingConnectionStatus { get; set; }

        [DataMember]
        public int ConnectionAttempts { get; set; }

        [DataMember]
        public long Requests { get; set; }

        [DataMember]
        public long Responses { get; set; }

        [DataMember]
        public DateTime UpdatedAt { get; set; }
    }
}
