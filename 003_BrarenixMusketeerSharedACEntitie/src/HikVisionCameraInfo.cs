/*
 * Serializable settings for one channel of a HikVision server, holding the server record itself
 * plus motion detection, motion recording and snapshot flags.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract, System.Serializable]
    public sealed class HikVisionCameraInfo : BaseCameraInfo
    {
        public HikVisionCameraInfo() : base()
        {
            bMotionDetector = false;
            bRecordMotion = false;
            // All motion features start off, and the motion recording time starts 20 seconds after
            // DEFAULT_DATE.
            dtRecordMotionTime = DEFAULT_DATE.AddSeconds(20);
            bMotionSnapshot = false;
        }

        [DataMember]
        public HikVisionServerInfo Server { get; set; }

        [DataMember]
        public int iChanel { get; set; }

        [DataMember]
        public bool bMotionSnapshot { get; set; }

        [DataMember]
        public bool bMotionDetector { get; set; }

        [DataMember]
        public bool bRecordMotion { get; set; }

        [DataMember]
        public DateTime dtRecordMotionTime { get; set; }
    }
}
