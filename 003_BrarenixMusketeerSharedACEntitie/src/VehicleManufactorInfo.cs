/*
 * Serializable vehicle maker record with the maker's name and a list of model names; no
 * constructor sets Models, so it starts null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [System.Serializable]
    [DataContract]
    public sealed class VehicleManufactorInfo : BaseEntityInfo
    {
        [DataMember]
        public string ManufactorNameInfo { get; set; }

        [DataMember]
        public IList<string> Models { get; set; }
    }
}
