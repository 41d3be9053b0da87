using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// One reader of one panel in a reader group.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReaderPanelInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdReaderGroup { get; set; }

        [DataMember]
        public int IdPanel { get; set; }

        [DataMember]
        public int IdReader { get; set; }
    }
}
