/*
 * InterlinkSourceInfo that adds an eHikVisionEvent value and an integer camera id.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HikVisionSourceInfo : InterlinkSourceInfo
    {
        [DataMember]
        public eHikVisionEvent eEvent { get; set; }
        [DataMember]
        public int iCameraID { get; set; }
    }
}
