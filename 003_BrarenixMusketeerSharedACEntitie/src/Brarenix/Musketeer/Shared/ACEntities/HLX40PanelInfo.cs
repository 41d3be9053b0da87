using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HLX40PanelInfo : HLXPanelInfo
    {
        [DataMember]
        public bool bWithCP01 { get; set; }
    }
}
