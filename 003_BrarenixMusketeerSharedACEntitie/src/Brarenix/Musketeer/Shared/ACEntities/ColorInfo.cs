/*
 * Serializable data-contract entity derived from BaseEntityInfo. It holds five System.Drawing
 * colors and two enum selections, each marked DataMember so DataContract serializers carry it. It
 * has no logic.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class ColorInfo : BaseEntityInfo
    {
        [DataMember]
        public Color cAlarmColor { get; set; }
        [DataMember]
        public Color cNetworkFailedColor { get; set; }
        [DataMember]
        public Color cPanelFailedColor { get; set; }
        [DataMember]
        public Color cUserKnownColor { get; set; }
        [DataMember]
        public Color cUserUnknownColor { get; set; }
        [DataMember]
        public eAlarmColor eAlarmColor { get; set; }
        [DataMember]
        public eUserKnownColor eUserKnown { get; set; }
    }
}
