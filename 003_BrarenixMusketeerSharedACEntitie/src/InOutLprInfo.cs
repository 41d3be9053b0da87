/*
 * Serializable link record that joins an LPR id, an in/out id and a panel id.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [System.Serializable]
    [DataContract]
    public sealed class InOutLprInfo : BaseEntityInfo
    {
        [DataMember]
        public int idLpr { get; set; }

        [DataMember]
        public int IdInOut { get; set; }

        [DataMember]
        public int IdPanel { get; set; }
    }
}
