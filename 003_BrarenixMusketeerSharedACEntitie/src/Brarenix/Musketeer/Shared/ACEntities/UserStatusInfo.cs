using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class UserStatusInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdEmp { get; set; }
        [DataMember]
        public int PanelId { get; set; }
        [DataMember]
        public bool bCounter { get; set; }
        [DataMember]
        public int iCounter { get; set; }
    }
}
