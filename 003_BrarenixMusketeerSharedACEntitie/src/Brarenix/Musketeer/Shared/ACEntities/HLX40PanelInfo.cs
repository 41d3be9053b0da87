using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HLX40PanelInfo : HLXPanelInfo
    {
        /// <summary>
        /// A new HLX-40 panel: 40 zones and the automation settings of its PGMs.
        /// </summary>
        public HLX40PanelInfo()
        {
            eHLXPanelType = eHLXPanelType.HLX40;
            SetZones<HlxZone40Info>(40);
        }

        [DataMember]
        public bool bWithCP01 { get; set; }
    }
}
