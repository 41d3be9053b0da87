using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DetectorInfo : BaseEntityInfo
    {
        [DataMember]
        public int PanelId { get; set; }
        [DataMember]
        public eDetectorType eDetectorType { get; set; }
        [DataMember]
        public int iRFID { get; set; }
    }
}
