/*
 * An access group that holds its reader-and-timezone pairs as an array, null until set.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AccGrpInfo : BaseEntityInfo
    {
        [DataMember]
        public AccReaderTZInfo[] TimezoneReaders { get; set; }
    }
}
