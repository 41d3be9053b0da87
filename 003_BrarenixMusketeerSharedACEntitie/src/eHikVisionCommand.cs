using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Values are command indexes starting at 0, and each start command is paired with a stop
    /// command at the next value.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum eHikVisionCommand
    {
        [EnumMember]
        StartMotionDetection = 0,
        [EnumMember]
        StopMotionDetection = 1,
        [EnumMember]
        StartRecording = 2,
        [EnumMember]
        StopRecording = 3,
        /// <summary>
        /// Keeps a recording camera recording for the span sent with the command.
        /// </summary>
        [EnumMember]
        HikVisionPostEvent = 4,
        SetMotionDetector = StartMotionDetection,
        KillMotionControl = StopMotionDetection,
        StartRecord = StartRecording,
        StopRecord = StopRecording,
    }

}
