/*
 * An interlink destination record that finds a device by network, panel and destination ids and
 * carries a device type, a link operation and a timestamp.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AcPanelDestinationInfo : InterlinkDestinationInfo
    {
        [DataMember]
        public int DestinationId { get; set; }
        [DataMember]
        public int NetworkId { get; set; }
        [DataMember]
        public int PanelId { get; set; }
        [DataMember]
        public DateTime dtTime { get; set; }
        [DataMember]
        public eDeviceType eDestinationType { get; set; }
        [DataMember]
        public eOperationLink eOperation { get; set; }
    }
}
