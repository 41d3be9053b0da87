/*
 * Groups a panel's communication settings into four section objects plus voice, dialing and phone
 * fields, and uses the ID-change hook to keep each section's ID equal to the owner's ID.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class AbstractHlxCommunicationInfo : BaseEntityInfo
    {
        /// <summary>
        /// A new panel's communication settings: each section with its defaults.
        /// </summary>
        public AbstractHlxCommunicationInfo()
        {
            // PagerReporting and PrivateReporting have the same type but get separate instances,
            // so changing one leaves the other untouched.
            CentralStation = new HlxCentralStationInfo();
            GPRSSettings = new HlxGprsInfo();
            PagerReporting = new HlxPrivateReportingInfo();
            PrivateReporting = new HlxPrivateReportingInfo();
        }

        /// <summary>
        /// The sections are stored under the panel's ID, which they take from here.
        /// </summary>
        protected override void OnIDChanged()
        {
            base.OnIDChanged();
            // Sections can be null, because data contract deserialization skips this constructor;
            // a section assigned after the hook has run keeps its own ID until the ID changes
            // again.
            foreach (BaseEntityInfo section in new BaseEntityInfo[] { CentralStation, GPRSSettings, PagerReporting, PrivateReporting })
                if (section != null)
                    section.ID = ID;
        }

        [DataMember]
        public HlxCentralStationInfo CentralStation { get; set; }
        [DataMember]
        public HlxGprsInfo GPRSSettings { get; set; }
        [DataMember]
        public HlxPrivateReportingInfo PagerReporting { get; set; }
        [DataMember]
        public HlxPrivateReportingInfo PrivateReporting { get; set; }
        [DataMember]
        public bool bTwoWayVoice { get; set; }
        [DataMember]
        public eHlxDialingMethod eDialingMethod { get; set; }
        [DataMember]
        public eVoiceTimeout eVoiceTimeout { get; set; }
        [DataMember]
        public string tPanelPhone { get; set; }
    }
}
