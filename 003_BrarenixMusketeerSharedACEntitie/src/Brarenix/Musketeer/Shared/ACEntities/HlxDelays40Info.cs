/*
 * HlxDelaysInfo that adds a single entry delay byte, whereas HlxDelays20Info keeps a list of two.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxDelays40Info : HlxDelaysInfo
    {
        [DataMember]
        public byte wEntryDelay { get; set; }
    }
}
