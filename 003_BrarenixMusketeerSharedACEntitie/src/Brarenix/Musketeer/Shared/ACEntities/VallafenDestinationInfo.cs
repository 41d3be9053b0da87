/*
 * An interlink destination that carries a video Action for camera iCameraID on server
 * iVallafenServerID, plus a record period stored as a DateTime.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class VallafenDestinationInfo : InterlinkDestinationInfo
    {
        [DataMember]
        public eVideoAction Action { get; set; }
        [DataMember]
        public DateTime dtRecordPeriod { get; set; }
        [DataMember]
        public int iCameraID { get; set; }
        [DataMember]
        public int iVallafenServerID { get; set; }
    }
}
