/*
 * Serializable pairing of a plate code with the regular expression text kept for it.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [System.Serializable]
    [DataContract]
    public sealed class PlateCodeInfo : BaseEntityInfo
    {
        [DataMember]
        public string PlateCode { get; set; }

        [DataMember]
        public string RegularExpression { get; set; }
    }
}
