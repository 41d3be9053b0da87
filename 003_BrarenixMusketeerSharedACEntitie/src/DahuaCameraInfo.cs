/*
 * Serializable settings for one channel of a Dahua server, with motion detection, motion recording
 * and snapshot options.
 */
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [DataContract, System.Serializable]
    public sealed class DahuaCameraInfo : BaseCameraInfo
    {
        [DataMember]
        public int Channel { get; set; } = 0;
        public DahuaCameraInfo() : base()
        {
            eetEntityType = EntityType.DahuaCamera;
            IsMotionDetection = false;
            IsRecordingMotion = false;
            MotionRecordTime = 120;
            SaveSnapshot = false;
        }

        [DataMember]
        public bool IsMotionDetection { get; set; }

        [DataMember]
        public bool IsRecordingMotion { get; set; }

        [DataMember]
        public DahuaServerInfo Server { get; set; }

        [DataMember]
        public int MotionRecordTime { get; set; }

        [DataMember]
        public bool SaveSnapshot { get; set; }

        [DataMember]
        public string SnapsotPath { get; set; }

        /// <summary>
        /// Channel plus one, so Channel 0 gives 1 and Channel 3 gives 4; it is read-only and is not
        /// serialized as a DataMember.
        /// </summary>
        public int ChannelUI { get { return Channel + 1; } }

    }
}
