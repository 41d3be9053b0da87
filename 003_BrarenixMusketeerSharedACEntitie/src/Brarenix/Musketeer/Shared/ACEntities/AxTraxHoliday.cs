/*
 * A holiday listed under a country of an imported holiday file, holding its own list of dates next
 * to the single dtDate field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AxTraxHoliday : BaseEntityInfo
    {
        public AxTraxHoliday()
        {
            // The constructor creates an empty list, but data contract deserialization skips
            // constructors, so a received holiday can carry a null list.
            HolidayDatesList = new List<AxTraxHolidayDate>();
        }

        [DataMember]
        public List<AxTraxHolidayDate> HolidayDatesList { get; set; }
        [DataMember]
        public int IdHoliday { get; set; }
        [DataMember]
        public bool bEnabledHoliday { get; set; }
        [DataMember]
        public bool bEvery { get; set; }
        [DataMember]
        public DateTime dtDate { get; set; }
        [DataMember]
        public string tDescHoliday { get; set; }
    }
}
