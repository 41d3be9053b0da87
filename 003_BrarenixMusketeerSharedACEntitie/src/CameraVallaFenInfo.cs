/*
 * Serializable settings for one camera on a VallaFen server: recording modes, motion handling,
 * audio, and a panel reader link that also decides the event source. The constructor sets every
 * default up front, and GetEventSource reads NetworkId, PanelId and bChanelB to pick the source
 * byte.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Camera recorded by a VallaFen server, optionally tied to a panel reader for access events and
    /// LPR gate opening.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class CameraVallaFenInfo : BaseCameraInfo
    {
        /// <summary>
        /// Default timelapse recording frame rate, which the constructor assigns to
        /// dTimelapseRecordingFrameRate.
        /// </summary>
        public const double DEFAULT_FRAME_RATE = 0.005;
        public const int SINGLE_CAMERA_ID = -1;
        public CameraVallaFenInfo()
            : base()
        {
            tDescription = "";
            tCameraIdent = "";
            bContinuous = true;
            bChanelB = false;
            ServerVallafenId = 0;
            // Camera audio volume starts at 100, but camera audio itself starts disabled.
            wAudioVolumeCamera = 100;
            bAudioEnabledCamera = false;
            bMotionDetector = false;
            bRecordMotion = false;
            // dtRecordMotionTime starts 20 seconds after DEFAULT_DATE.
            dtRecordMotionTime = DEFAULT_DATE.AddSeconds(20);
            dTimelapseRecordingFrameRate = DEFAULT_FRAME_RATE;
            bTimelapse = true;
            bRecordStatus = false;
            bMotionSnapshot = false;
            // PanelDescription starts empty while PanelId and NetworkId stay 0, so a new camera
            // reports the General event source.
            PanelDescription = string.Empty;
            bLPREnabled = false;
            dOpenGateDelay = 4;
        }

        [DataMember]
        public bool bMotionSnapshot { get; set; }

        [DataMember]
        public bool bTimelapse { get; set; }

        [DataMember]
        public int PanelId { get; set; }

        [DataMember]
        public int NetworkId { get; set; }

        [DataMember]
        public int ServerVallafenId { get; set; }

        [DataMember]
        public string tDescription { get; set; }

        [DataMember]
        public string tCameraIdent { get; set; }

        [DataMember]
        public double dTimelapseRecordingFrameRate { get; set; }

        [DataMember]
        public byte wAudioVolumeCamera { get; set; }

        [DataMember]
        public bool bChanelB { get; set; }

        [DataMember]
        public bool bContinuous { get; set; }

        [DataMember]
        public bool bMotionDetector { get; set; }

        [DataMember]
        public bool bAudioEnabledCamera { get; set; }

        [DataMember]
        public bool bRecordMotion { get; set; }

        [DataMember]
        public DateTime dtRecordMotionTime { get; set; }

        [DataMember]
        public bool bRecordStatus { get; set; }

        [DataMember]
        public string PanelDescription { get; set; }

        [DataMember]
        public bool bLPREnabled { get; set; }

        [DataMember]
        public double dOpenGateDelay { get; set; }

        /// <summary>
        /// Returns General unless both NetworkId and PanelId are nonzero; then channel B picks
        /// ReaderOut and otherwise ReaderIn. Example: NetworkId 3 with PanelId 0 gives General;
        /// NetworkId 3, PanelId 7 and bChanelB true give ReaderOut.
        /// </summary>
        public byte GetEventSource()
        {
            return     
            (NetworkId == 0 || PanelId == 0) ?
                (byte)eSubEventSource.General
                :
                bChanelB ?
                    (byte)eSubEventSource.ReaderOut
                    :
                    (byte)eSubEventSource.ReaderIn;
        }        
    }
}
