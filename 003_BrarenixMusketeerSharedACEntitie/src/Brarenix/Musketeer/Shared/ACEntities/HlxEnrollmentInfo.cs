using System.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxEnrollmentInfo : BaseEntityInfo
    {
        public const int DETECTORS = 39;
        public const int WIRE_SIRENS = 4;
        public const int REMOTE_KEYPADS = 4;
        public const int REPEATERS = 4;
        public const int REMOTE_CONTROLS = 8;

        /// <summary>
        /// Every slot holds an entry from the start: the panel's enrolling blocks fill them by
        /// index (39 detectors in blocks 0 and 1; 4 wire sirens, 4 keypads, 4 repeaters and 8
        /// remote controls in block 2).
        /// </summary>
        public HlxEnrollmentInfo()
        {
            Detectors = Enumerable.Range(0, DETECTORS).Select(i => new DetectorInfo()).ToList();
            WireSirens = Enumerable.Range(0, WIRE_SIRENS).Select(i => new HlxRFIDInfo()).ToList();
            RemoteKeypad = Enumerable.Range(0, REMOTE_KEYPADS).Select(i => new HlxRFIDInfo()).ToList();
            Repeaters = Enumerable.Range(0, REPEATERS).Select(i => new HlxRFIDInfo()).ToList();
            RemoteControls = Enumerable.Range(0, REMOTE_CONTROLS).Select(i => new RemoteControlInfo()).ToList();
        }

        /// <summary>
        /// The lists are copied entry by entry, so the clone's slots can change apart from the
        /// original's.
        /// </summary>
        public override object Clone()
        {
            var obj = (HlxEnrollmentInfo)base.Clone();
            obj.Detectors = Detectors?.Select(d => d == null ? null : (DetectorInfo)d.Clone()).ToList();
            obj.WireSirens = WireSirens?.Select(d => d == null ? null : (HlxRFIDInfo)d.Clone()).ToList();
            obj.RemoteKeypad = RemoteKeypad?.Select(d => d == null ? null : (HlxRFIDInfo)d.Clone()).ToList();
            obj.Repeaters = Repeaters?.Select(d => d == null ? null : (HlxRFIDInfo)d.Clone()).ToList();
            obj.RemoteControls = RemoteControls?.Select(d => d == null ? null : (RemoteControlInfo)d.Clone()).ToList();
            return obj;
        }

        [DataMember]
        public List<DetectorInfo> Detectors { get; set; }
        [DataMember]
        public List<RemoteControlInfo> RemoteControls { get; set; }
        [DataMember]
        public List<HlxRFIDInfo> RemoteKeypad { get; set; }
        [DataMember]
        public List<HlxRFIDInfo> Repeaters { get; set; }
        [DataMember]
        public List<HlxRFIDInfo> WireSirens { get; set; }
        [DataMember]
        public bool bDetectorState { get; set; }
    }
}
