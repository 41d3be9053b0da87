using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxCommunicationInfo : AbstractHlxCommunicationInfo
    {
        [DataMember]
        public HlxMiscellaneousInfo Miscellaneous { get; set; }
    }
}
