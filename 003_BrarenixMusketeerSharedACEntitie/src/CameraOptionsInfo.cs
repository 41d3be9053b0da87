/*
 * Serializable per-PC options for one camera and camera type, covering the PC audio device,
 * popups, live video and closing by timer.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class CameraOptionsInfo : BaseEntityInfo
    {
        public CameraOptionsInfo()
            : base()
        {
            // dtTimeClose starts 10 seconds after DEFAULT_DATE; PC audio starts off with an empty
            // device name.
            dtTimeClose = DEFAULT_DATE.AddSeconds(10);
            bAudioEnabledPC = false;
            tAudioDevicePC = "";
        }

        [DataMember]
        public string tAudioDevicePC { get; set; }

        [DataMember]
        public bool bAudioEnabledPC { get; set; }

        [DataMember]
        public bool bPopupVallafenRecording { get; set; }

        [DataMember]
        public bool bPopupMotion { get; set; }

        [DataMember]
        public bool bLiveVideo { get; set; }

        [DataMember]
        public bool bCloseByTimer { get; set; }

        [DataMember]
        public DateTime dtTimeClose { get; set; }

        [DataMember]
        public string tPCName { get; set; }

        [DataMember]
        public int CameraId { get; set; }

        [DataMember]
        public eCameraType eCameraType { get; set; }
    }
}
