/*
 * Serializable record holding only two boolean switches on top of the fields BaseEntityInfo
 * supplies.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class IntellilockInfo : BaseEntityInfo
    {
        [DataMember]
        public bool bDahua { get; set; }
        [DataMember]
        public bool bHikvision { get; set; }
    }
}
