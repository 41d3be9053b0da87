/*
 * Central-station settings: a primary and a secondary HlxCSDetailsInfo, plus line-test, dialing,
 * AC-fail, connection and protocol values. The constructor creates both detail objects. The
 * OnIDChanged override copies this entity's ID into each detail's PanelId, so the two receivers
 * stay keyed to their owner.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxCentralStationInfo : BaseEntityInfo
    {
        /// <summary>
        /// A new central station: its primary and secondary receivers with their defaults.
        /// </summary>
        public HlxCentralStationInfo()
        {
            CSPrimary = new HlxCSDetailsInfo();
            CSSecondary = new HlxCSDetailsInfo();
        }

        /// <summary>
        /// The receivers are stored under the panel's ID.
        /// </summary>
        protected override void OnIDChanged()
        {
            // The base runs first, so its handling of the new ID finishes before the details are
            // updated.
            base.OnIDChanged();
            // Null details, as after a deserialization that lacked them, are skipped. A detail
            // assigned after the ID changes keeps its old PanelId until the next change.
            foreach (HlxCSDetailsInfo details in new[] { CSPrimary, CSSecondary })
                if (details != null)
                    details.PanelId = ID;
        }

        [DataMember]
        public HlxCSDetailsInfo CSPrimary { get; set; }
        [DataMember]
        public HlxCSDetailsInfo CSSecondary { get; set; }
        [DataMember]
        public bool bBitmapFullDuplex { get; set; }
        [DataMember]
        public TimeSpan dtLineTest { get; set; }
        [DataMember]
        public eCSConnection eCSConnection { get; set; }
        [DataMember]
        public eHlxCSProtocol eProtocol { get; set; }
        [DataMember]
        public byte wACFailMinutes { get; set; }
        [DataMember]
        public byte wDaysLineTest { get; set; }
        [DataMember]
        public byte wDialingAttempts { get; set; }
    }
}
