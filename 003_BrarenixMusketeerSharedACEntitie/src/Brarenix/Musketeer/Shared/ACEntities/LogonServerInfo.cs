/*
 * Serializable record of two times for a server logon: when it logged on and its last in-live
 * time.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class LogonServerInfo : BaseEntityInfo
    {
        [DataMember]
        public DateTime LastInLiveTime { get; set; }
        [DataMember]
        public DateTime LogonTime { get; set; }
    }
}
