using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxDelays20Info : HlxDelaysInfo
    {
        /// <summary>
        /// The HLX20 keeps two entry delays (columns EntryDelay1 and EntryDelay2), 30 seconds each
        /// by default.
        /// </summary>
        public HlxDelays20Info()
        {
            arrEntryDelay = new List<byte> { 30, 30 };
        }

        [DataMember]
        public List<byte> arrEntryDelay { get; set; }
    }
}
