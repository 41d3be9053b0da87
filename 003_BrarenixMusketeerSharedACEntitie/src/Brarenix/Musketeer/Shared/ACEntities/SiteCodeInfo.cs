/*
 * Pairs a reader (IdReader) with a site code (IdSiteCode), one pair per entity.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class SiteCodeInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdReader { get; set; }
        [DataMember]
        public int IdSiteCode { get; set; }
    }
}
