/*
 * Ties reader IdReader to time group IdTimeGroup and flags it with bReaderOut. TAReadersInfo has
 * the same members, except that it spells the id IdTimegroup.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class TimeReaderInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdReader { get; set; }
        [DataMember]
        public int IdTimeGroup { get; set; }
        [DataMember]
        public bool bReaderOut { get; set; }
    }
}
