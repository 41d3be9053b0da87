/*
 * Serializable time group holding per-day entries and reader entries in lists that start empty and
 * can only be replaced from inside the class, as Clone does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class TATimegroupInfo : BaseEntityInfo
    {
        public TATimegroupInfo()
            : base()
        {
            arrDays = new List<TADaysInfo>();
            arrReaders = new List<TAReadersInfo>();
        }

        [DataMember]
        public List<TADaysInfo> arrDays { get; private set; }

        [DataMember]
        public List<TAReadersInfo> arrReaders { get; private set; }

        public override object Clone()
        {
            TATimegroupInfo clone = (TATimegroupInfo)base.Clone();
            // Clones each element and keeps nulls as null, so the copy shares no day or reader
            // entries with the original.
            clone.arrDays = arrDays.Select(ent => ent != null ? (TADaysInfo)ent.Clone() : null).ToList();
            clone.arrReaders = arrReaders.Select(ent => ent != null ? (TAReadersInfo)ent.Clone() : null).ToList();
            return clone;
        }
    }
}
