/*
 * An HlxRFIDInfo that adds an eDetectorType; HlxEnrollmentInfo preallocates 39 of these.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DetectorInfo : HlxRFIDInfo
    {
        [DataMember]
        public eDetectorType eDetectorType { get; set; }
    }
}
