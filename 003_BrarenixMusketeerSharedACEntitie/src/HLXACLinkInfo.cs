/*
 * Describes one link from an HLX event type to a destination, with camera popup and closing
 * options, a time zone, timing values and an enabled flag. The constructor fills in the defaults,
 * and the ids and destination types are left for callers to set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.ResourceCultures;
using SharedResources = Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACEntities
{
	/// <summary>
	/// Create ACAction (HLX to AC command)
	/// </summary>
	[Serializable]
    [DataContract]
	public sealed class HLXACLinkInfo : BaseEntityInfo
    {
		#region constructor
		public HLXACLinkInfo()
			: base()
        {
            // The same value serves for dtTime and dtCameraTimeClose: DEFAULT_DATE from the base
            // plus 4 seconds.
            DateTime dt = DEFAULT_DATE.AddSeconds(4);
            this.dtTime = dt;
            this.tEventDesc = string.Empty;
            this.IdTimeZone = 2;
            this.dtCameraTimeClose = dt;
            this.eCameraCloseWindow = eCameraCloseWindow.Manualy;
            this.eCameraPopupOption = eCameraPopupOption.PopupLiveWideo;
            this.bEnabled = true;
            this.eHlxEventTypeLink = eHlxEventType.Fire;
            // A separate default of DEFAULT_DATE plus 10 seconds.
            this.dtVallafenRecording = DEFAULT_DATE.AddSeconds(10);
        }
        #endregion

        #region members

        [DataMember]
        public int PanelId { get; set; }

        [DataMember]
        public int HLXPanelId { get; set; }

        [DataMember]
        public int NetworkId { get; set; }

        [DataMember]
        public eHlxEventType eHlxEventTypeLink { get; set; }

        /// <summary>
        /// Kept apart from eHLXLinkDestinType below; each is set on its own, and the constructor
        /// sets neither.
        /// </summary>
        [DataMember]
        public eHLXACLinkDestinationType eHLXACLinkDestinType { get; set; }

        [DataMember]
        public int DestinationId { get; set; }

        [DataMember]
        public int DestinationSubId { get; set; }

        [DataMember]
        public eCameraPopupOption eCameraPopupOption { get; set; }

        [DataMember]
        public eCameraCloseWindow eCameraCloseWindow { get; set; }

        [DataMember]
        public DateTime dtCameraTimeClose { get; set; }

        [DataMember]
        public byte wOperation { get; set; }

        [DataMember]
        public string tEventDesc { get; set; }
     
        [DataMember]
        public DateTime dtTime { get; set; }

        [DataMember]
        public int IdTimeZone { get; set; }

        [DataMember]
        public DateTime dtVallafenRecording { get; set; }

        [DataMember]
        public eHLXLinkDestinationType eHLXLinkDestinType { get; set; }

        [DataMember]
        public int ServerVallafenId { get; set; }

        [DataMember]
        public eCameraType eCameraType { get; set; }
        #endregion
    }
}
