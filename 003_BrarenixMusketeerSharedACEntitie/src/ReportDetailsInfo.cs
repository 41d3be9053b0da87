/*
 * Carries one row of report detail: an event date, location and door ID, plus the user's ID, first
 * and last name, department ID and department name.
 */
using System.Runtime.Serialization;
using System;


namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract, Serializable()]
    public sealed class ReportDetailsInfo : BaseEntityInfo
    {
        /// <summary>
        /// Only the name and department strings start empty; tLocation stays null until it is set.
        /// </summary>
        public ReportDetailsInfo()
        {
            tDepartment = string.Empty;
            tFirstName = string.Empty;
            tLastName = string.Empty;
        }

        #region Properties
        [DataMember]
        public DateTime dtDate { get; set; }
        [DataMember]
        public string tLocation { get; set; }
        [DataMember]
        public int IdDoor { get; set; }
        [DataMember]
        public int IdUser { get; set; }
        [DataMember]
        public string tLastName { get; set; }
        [DataMember]
        public string tFirstName { get; set; }
        [DataMember]
        public string tDepartment { get; set; }
        [DataMember]
        public int IdDepartment { get; set; }
        #endregion Properties
    }
}
