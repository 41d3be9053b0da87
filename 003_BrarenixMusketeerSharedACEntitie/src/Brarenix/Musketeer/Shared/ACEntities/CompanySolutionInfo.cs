/*
 * Data-contract entity derived from BaseEntityInfo that carries one software name string.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class CompanySolutionInfo : BaseEntityInfo
    {
        [DataMember]
        public string tSoftwareName { get; set; }
    }
}
