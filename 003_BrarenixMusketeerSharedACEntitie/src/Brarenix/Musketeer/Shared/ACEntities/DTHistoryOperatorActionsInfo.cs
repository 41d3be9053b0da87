/*
 * Data-contract record of one operator action: its DTOperatorActions value, when it happened, and
 * the operator's integer id.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTHistoryOperatorActionsInfo : BaseEntityInfo
    {
        [DataMember]
        public DTOperatorActions Action { get; set; }
        [DataMember]
        public DateTime ActionTime { get; set; }
        [DataMember]
        public int OperatorID { get; set; }
    }
}
