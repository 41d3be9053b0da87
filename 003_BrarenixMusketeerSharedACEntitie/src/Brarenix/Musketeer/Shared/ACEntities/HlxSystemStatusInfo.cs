using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxSystemStatusInfo : BaseEntityInfo
    {
        /// <summary>
        /// The panel's own clock as it reported it.
        /// </summary>
        [DataMember]
        public DateTime PanelTime { get; set; }
    }
}
