using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// Network settings of a terminal, as discovered or stored.
    /// </summary>
    [Serializable]
    public class BioNetworkInfo
    {
        public String IPAddress { get; set; }
        public Int32 Port { get; set; }
        public String SubnetAddress { get; set; }
        public String GateWayAddress { get; set; }
        public String DNS { get; set; }
        public String ServerIPAddress { get; set; }
    }
}
