/*
 * Data-contract entity that describes a credential type by main and sub type strings, with default
 * and read-only flags. It validates nothing.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class CredentialTypeInfo : BaseEntityInfo
    {
        [DataMember]
        public bool IsDefault { get; set; }
        [DataMember]
        public bool IsReadOnly { get; set; }
        [DataMember]
        public string MainType { get; set; }
        [DataMember]
        public string SubType { get; set; }
    }
}
