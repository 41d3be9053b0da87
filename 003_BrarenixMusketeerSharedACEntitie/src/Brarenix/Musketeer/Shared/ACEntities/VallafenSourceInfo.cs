/*
 * An interlink source that names an eVallafenEvent from camera iCameraID on server
 * iVallafenServerID.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class VallafenSourceInfo : InterlinkSourceInfo
    {
        [DataMember]
        public eVallafenEvent eEvent { get; set; }
        [DataMember]
        public int iCameraID { get; set; }
        [DataMember]
        public int iVallafenServerID { get; set; }
    }
}
