/*
 * Filter objects that copy themselves through Clone: the base makes a memberwise copy and each
 * subclass then replaces its lists with fresh copies, so editing a clone's lists never changes the
 * original's. TimeAttendFlt adds scalar report settings on top of EventFlt's lists and relies on
 * EventFlt.Clone, since the memberwise copy already carries its bool, string, short and enum
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    public class BaseFlt : ICloneable
    {
        /// <summary>
        /// MemberwiseClone copies references as they are, so list properties still point at the
        /// same lists until an override replaces them.
        /// </summary>
        public virtual object Clone() { return MemberwiseClone(); }
    }

    [Serializable]
    public sealed class CardFlt : BaseFlt
    {
        public List<int> IdEmpNum { get; set; }

        public CardFlt()
            : base()
        {
            IdEmpNum = new List<int>();
        }

        public override object Clone()
        {
            CardFlt clone = (CardFlt)base.Clone();
            // Requires IdEmpNum to be non-null, as the constructor leaves it; a null list would
            // throw here.
            clone.IdEmpNum = new List<int>(IdEmpNum.ToArray());
            return clone;
        }
    }

    [Serializable]
    public sealed class EmployeeFlt : BaseFlt
    {
        public EmployeeFlt()
            : base()
        {
            IdDep = new List<int>();
            IdEmpNum = new List<int>();
        }

        public List<int> IdDep { get; set; }
        public List<int> IdEmpNum { get; set; }

        public override object Clone()
        {
            EmployeeFlt clone = (EmployeeFlt)base.Clone();
            // New lists with the same ints, so adding an id to the clone's IdDep leaves this
            // filter's IdDep unchanged.
            clone.IdDep = new List<int>(IdDep.ToArray());
            clone.IdEmpNum = new List<int>(IdEmpNum.ToArray());
            return clone;
        }
    }

    [Serializable]
    public class EventFlt : BaseFlt
    {
        public EventFlt()
            : base()
        {
            FltReaders = new List<int>();
            FltDates = new List<DateTime>();
            FltEmpNum = new List<int>();
            FltEventType = new List<byte>();
        }

        public List<byte> FltEventType { get; set; }
        public List<int> FltEmpNum { get; set; }
        public List<DateTime> FltDates { get; set; }
        public List<int> FltReaders { get; set; }

        public override object Clone()
        {
            // For a TimeAttendFlt the memberwise copy is itself a TimeAttendFlt, so this cast and
            // the list copies below also serve that subclass.
            EventFlt clone = (EventFlt)base.Clone();
            clone.FltDates = new List<DateTime>(FltDates.ToArray());
            clone.FltEmpNum = new List<int>(FltEmpNum.ToArray());
            clone.FltEventType = new List<byte>(FltEventType.ToArray());
            clone.FltReaders = new List<int>(FltReaders.ToArray());
            return clone;
        }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public sealed class TimeAttendFlt : EventFlt
    {
        [System.Runtime.Serialization.DataMember]
        public bool bAutoIn { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool bAutoOut { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string tStartTime { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string tEndTime { get; set; }

        [System.Runtime.Serialization.DataMember]
        public short eReadCard { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool bSun { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool bMon { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool bTue { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool bWed { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool bThu { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool bFri { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool bSat { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool bHol { get; set; }

        [System.Runtime.Serialization.DataMember]
        public eViewReport iView { get; set; }

        public TimeAttendFlt()
            : base()
        {
            // The report view starts as Details; the four lists come from the EventFlt
            // constructor, which runs first.
            iView = eViewReport.Details;
        }
    }
}
