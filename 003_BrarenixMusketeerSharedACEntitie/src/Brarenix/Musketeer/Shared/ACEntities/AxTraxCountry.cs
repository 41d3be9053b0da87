using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// A country of an imported holiday file with the holidays listed under it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AxTraxCountry
    {
        [DataMember]
        public string CountryName { get; set; }

        /// <summary>
        /// The count the file's header gives for the country.
        /// </summary>
        [DataMember]
        public int TotalHolidays { get; set; }

        [DataMember]
        public List<AxTraxHoliday> HolidaysList { get; set; }
    }
}
