using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxPGMInfo : BaseEntityInfo
    {
        [DataMember]
        public int PanelId { get; set; }
        [DataMember]
        public bool bAcLoss { get; set; }
        [DataMember]
        public bool bAlarm { get; set; }
        [DataMember]
        public ePGMArm eArmAway { get; set; }
        [DataMember]
        public ePGMArm eArmHome { get; set; }
        [DataMember]
        public ePGMArm eDisarm { get; set; }
        [DataMember]
        public ePGMAction ePanic { get; set; }
        [DataMember]
        public List<ePGMTrigger> eRemoteControl { get; set; }
        [DataMember]
        public ePGMAction eTrouble { get; set; }
        [DataMember]
        public List<ePGMTrigger> eZone { get; set; }
        [DataMember]
        public int iPulseTime { get; set; }
        [DataMember]
        public byte wExitEntryAnnunciation { get; set; }
    }
}
