/*
 * Serializable plate recognition result, holding the recognized plate text, its date, the image
 * bytes and an access group id.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [System.Serializable]
    [DataContract]
    public sealed class LPRCameraInfo : BaseEntityInfo
    {
        [DataMember]
        public int AccessGroup { get; set; }

        [DataMember]
        public DateTime ReconitionDate { get; set; }

        [DataMember]
        public string RecognitionPlate { get; set; }
        [DataMember]
        public byte[] ImageData { get; set; }
    }
}
