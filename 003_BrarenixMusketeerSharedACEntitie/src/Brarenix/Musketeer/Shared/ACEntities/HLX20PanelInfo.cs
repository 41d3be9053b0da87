using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HLX20PanelInfo : HLXPanelInfo
    {
        /// <summary>
        /// A new HLX-20 panel: 20 zones and the automation settings of its PGMs.
        /// </summary>
        public HLX20PanelInfo()
        {
            eHLXPanelType = eHLXPanelType.HLX20;
            SetZones<HlxZone20Info>(20);
        }
    }
}
