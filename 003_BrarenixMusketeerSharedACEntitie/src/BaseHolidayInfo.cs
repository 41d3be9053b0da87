/*
 * Abstract base for holiday entities that adds a date, which starts four seconds past
 * DEFAULT_DATE, and a bEvery flag to the shared entity fields.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public abstract class BaseHolidayInfo : BaseEntityInfo
    {
        public BaseHolidayInfo()
        {
            dtDate = BaseEntityInfo.DEFAULT_DATE.AddSeconds(4);
        }

        [DataMember]
        public DateTime dtDate { get; set; }

        [DataMember]
        public bool bEvery { get; set; }
     }
}
