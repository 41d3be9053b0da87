/*
 * A person's names, contact details and notes as plain strings, plus one date field; nothing here
 * checks or formats them.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class BaseEmployeeInfo : BaseEntityInfo
    {
        /// <summary>
        /// A non-nullable DateTime, so an unset date holds DateTime.MinValue, not null.
        /// </summary>
        [DataMember]
        public DateTime dtEmpDate { get; set; }
        [DataMember]
        public string tAddress { get; set; }
        [DataMember]
        public string tCar { get; set; }
        [DataMember]
        public string tEmail { get; set; }
        [DataMember]
        public string tFax { get; set; }
        /// <summary>
        /// The name is kept in three parts, first, middle and last, and this class stores no
        /// combined full name.
        /// </summary>
        [DataMember]
        public string tFirstName { get; set; }
        [DataMember]
        public string tHomeTel { get; set; }
        [DataMember]
        public string tIdentification { get; set; }
        [DataMember]
        public string tLastName { get; set; }
        [DataMember]
        public string tMiddleName { get; set; }
        [DataMember]
        public string tMobile { get; set; }
        [DataMember]
        public string tNotes { get; set; }
        [DataMember]
        public string tPosition { get; set; }
        [DataMember]
        public string tTel { get; set; }
    }
}
