/*
 * One date of a holiday, kept as an entity so each item in a holiday's date list carries an ID.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AxTraxHolidayDate : BaseEntityInfo
    {
        [DataMember]
        public DateTime dtDate { get; set; }
    }
}
