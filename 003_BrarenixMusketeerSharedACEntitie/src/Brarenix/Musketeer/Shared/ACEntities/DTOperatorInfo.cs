/*
 * Data-contract entity holding a master flag and a password string, with no logic.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTOperatorInfo : BaseEntityInfo
    {
        [DataMember]
        public bool bMaster { get; set; }
        [DataMember]
        public string tPassword { get; set; }
    }
}
