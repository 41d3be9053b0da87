using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Download counts of one panel: the client shows them per network, the watchdog sums them.
    /// </summary>
    [DataContract, Serializable]
    public sealed class DownloadsStatusInfo
    {
        [DataMember]
        public int NetworkId { get; set; }
        [DataMember]
        public int PanelId { get; set; }
        [DataMember]
        public int Downloads { get; set; }
        [DataMember]
        public int Upgrades { get; set; }
        [DataMember]
        public int Failed { get; set; }
    }
}
