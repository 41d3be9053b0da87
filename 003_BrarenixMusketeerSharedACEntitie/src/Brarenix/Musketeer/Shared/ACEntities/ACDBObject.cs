using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Base of the plain data records (timezones, cameras, constant settings): a record with its
    /// database id.
    /// </summary>
    [DataContract, Serializable]
    public abstract class ACDBObject
    {
        [DataMember]
        public int ID { get; set; }
    }
}
