/*
 * Data-contract entity carrying one integer tolerance value; no range is enforced here.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTGlobalsInfo : BaseEntityInfo
    {
        [DataMember]
        public int iTolerance { get; set; }
    }
}
