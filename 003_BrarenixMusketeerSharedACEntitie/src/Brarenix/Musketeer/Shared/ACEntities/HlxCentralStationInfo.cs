using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxCentralStationInfo : BaseEntityInfo
    {
        [DataMember]
        public HlxCSDetailsInfo CSPrimary { get; set; }
        [DataMember]
        public HlxCSDetailsInfo CSSecondary { get; set; }
        [DataMember]
        public bool bBitmapFullDuplex { get; set; }
        [DataMember]
        public TimeSpan dtLineTest { get; set; }
        [DataMember]
        public eCSConnection eCSConnection { get; set; }
        [DataMember]
        public eHlxCSProtocol eProtocol { get; set; }
        [DataMember]
        public byte wACFailMinutes { get; set; }
        [DataMember]
        public byte wDaysLineTest { get; set; }
        [DataMember]
        public byte wDialingAttempts { get; set; }
    }
}
