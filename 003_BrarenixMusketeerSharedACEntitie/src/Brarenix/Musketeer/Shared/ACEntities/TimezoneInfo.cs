using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TimezoneInfo : BaseEntityInfo
    {
        [DataMember]
        public List<TZPeriodInfo> arrDays { get; set; }
    }
}
