/*
 * Holds the car-parking count of a user group in access area iAccessAreaId: the current count and
 * the maximum count.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class UserGroupCarParkingInfo : BaseEntityInfo
    {
        [DataMember]
        public int iAccessAreaId { get; set; }
        [DataMember]
        public int iCarParkingCurrCount { get; set; }
        [DataMember]
        public int iCarParkingMaxCount { get; set; }
    }
}
