/*
 * An interlink source raised by a panel event; it adds the event type and an id (iHlxID) to
 * InterlinkSourceInfo.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxSourceInfo : InterlinkSourceInfo
    {
        [DataMember]
        public eHlxEventType eEvent { get; set; }
        [DataMember]
        public int iHlxID { get; set; }
    }
}
