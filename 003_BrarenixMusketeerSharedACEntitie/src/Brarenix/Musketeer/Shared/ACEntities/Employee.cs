/*
 * Data-contract entity with start and stop dates and a bValidDate flag. Nothing here checks the
 * order of the dates.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class Employee : BaseEntityInfo
    {
        [DataMember]
        public bool bValidDate { get; set; }
        [DataMember]
        public DateTime dtStartDate { get; set; }
        [DataMember]
        public DateTime dtStopDate { get; set; }
    }
}
