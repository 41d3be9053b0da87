/*
 * InterlinkDestinationInfo that adds an integer HLX id and the eRemoteActivationType action for
 * it.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxDestinationInfo : InterlinkDestinationInfo
    {
        [DataMember]
        public eRemoteActivationType Action { get; set; }
        [DataMember]
        public int iHlxID { get; set; }
    }
}
