/*
 * Ties reader IdReader to time group IdTimegroup and flags it with bReaderOut. TimeReaderInfo has
 * the same members, apart from the casing of this id.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TAReadersInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdReader { get; set; }
        [DataMember]
        public int IdTimegroup { get; set; }
        [DataMember]
        public bool bReaderOut { get; set; }
    }
}
