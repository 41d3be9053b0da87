/*
 * Carries a snapshot of panel status as a data contract: the arm mode plus flags for readiness,
 * power, battery, tamper, supervision, jamming, telephone line, panic and alarm memory. There is
 * no constructor or logic, so each flag starts false and Arm starts at the enum's default.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class HlxKeepAliveStatusInfo : BaseEntityInfo
    {
        [DataMember]
        public bool Ready { get; set; }

        [DataMember]
        public eArmMode Arm { get; set; }

        [DataMember]
        public bool AcFail { get; set; }

        [DataMember]
        public bool LowBattery { get; set; }

        [DataMember]
        public bool SystemTamper { get; set; }

        [DataMember]
        public bool SystemSupervision { get; set; }

        [DataMember]
        public bool RFJamming { get; set; }

        [DataMember]
        public bool NoTelephoneLine { get; set; }

        [DataMember]
        public bool Panic { get; set; }

        [DataMember]
        public bool MemoryAlarm { get; set; }
    }
}
