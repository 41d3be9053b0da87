/*
 * Links one track to the date on which it was patrolled.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTRouteInfo : BaseEntityInfo
    {
        [DataMember]
        public DTTrackInfo Track { get; set; }

        [DataMember]
        public DateTime dtPatrolDate { get; set; }
    }
}
