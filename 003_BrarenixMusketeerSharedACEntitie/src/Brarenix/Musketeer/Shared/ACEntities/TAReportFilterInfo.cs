/*
 * Links report IdReport to one department (IdDep) and one user (IdUser) per entity.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TAReportFilterInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdDep { get; set; }
        [DataMember]
        public int IdReport { get; set; }
        [DataMember]
        public int IdUser { get; set; }
    }
}
