/*
 * Data-contract record linked to an event through EventID, with the time it was created.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class AlarmRemarkInfo : BaseEntityInfo
    {
        [DataMember]
        public Int32 EventID { get; set; }
        [DataMember]
        public DateTime CreatedAt { get; set; }

        public AlarmRemarkInfo()
			{

			}
    }
}
