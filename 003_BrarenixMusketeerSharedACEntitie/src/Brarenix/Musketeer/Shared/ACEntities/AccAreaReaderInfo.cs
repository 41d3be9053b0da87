/*
 * Links one reader on one panel to an access area, with an exit flag and display texts for the
 * area and the reader.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AccAreaReaderInfo : BaseEntityInfo
    {
        [DataMember]
        public int IdAccessArea { get; set; }
        [DataMember]
        public int IdPanel { get; set; }
        [DataMember]
        public int IdReader { get; set; }
        [DataMember]
        public bool bExit { get; set; }
        [DataMember]
        public string tDescArea { get; set; }
        [DataMember]
        public string tDescReader { get; set; }
    }
}
