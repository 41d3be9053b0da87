using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxDelays20Info : HlxDelaysInfo
    {
        [DataMember]
        public List<byte> arrEntryDelay { get; set; }
    }
}
