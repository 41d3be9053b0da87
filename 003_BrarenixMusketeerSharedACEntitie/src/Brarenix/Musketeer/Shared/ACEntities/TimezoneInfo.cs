/*
 * Holds a timezone as a list of day periods, and its Clone copies that list element by element.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TimezoneInfo : BaseEntityInfo
    {
        public TimezoneInfo()
        {
            arrDays = new List<TZPeriodInfo>();
        }

        public override object Clone()
        {
            var obj = (TimezoneInfo)base.Clone();
            // Builds a new list from each period's own Clone, so adding to or removing from the
            // copy's list leaves the original's list alone. Null entries stay null, and a null
            // list stays null.
            obj.arrDays = arrDays?.Select(d => d == null ? null : (TZPeriodInfo)d.Clone()).ToList();
            return obj;
        }

        [DataMember]
        public List<TZPeriodInfo> arrDays { get; set; }
    }
}
