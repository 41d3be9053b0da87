/*
 * An interlink source record that finds a source by network, panel and source ids; its event uses
 * the eHikVisionEvent type and its kind uses eLinkSorce.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AcPanelSourceInfo : InterlinkSourceInfo
    {
        [DataMember]
        public int NetworkId { get; set; }
        [DataMember]
        public int PanelId { get; set; }
        [DataMember]
        public int SourceId { get; set; }
        [DataMember]
        public eHikVisionEvent eEvent { get; set; }
        [DataMember]
        public eLinkSorce eSourceType { get; set; }
    }
}
