using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxEnrollmentInfo : BaseEntityInfo
    {
        [DataMember]
        public List<DetectorInfo> Detectors { get; set; }
        [DataMember]
        public List<RemoteControlInfo> RemoteControls { get; set; }
        [DataMember]
        public List<HlxRFIDInfo> RemoteKeypad { get; set; }
        [DataMember]
        public List<HlxRFIDInfo> Repeaters { get; set; }
        [DataMember]
        public List<HlxRFIDInfo> WireSirens { get; set; }
        [DataMember]
        public bool bDetectorState { get; set; }
    }
}
