/*
 * Describes a track with an availability time window, a validity flag and an ordered list of track
 * tags. Equals decides whether two tracks match on ID and on the content and order of their tag
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ResourceCultures;
using SharedResources = Brarenix.Musketeer.Shared.SharedResources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
	[Serializable]
    [DataContract]
    public class DTTrackInfo : BaseEntityInfo
    {

	    #region DataMember Properties
	    [DataMember]
	    public TimeSpan dtAvailableFrom { get; set; }

	    [DataMember]
	    public TimeSpan dtAvailableUntil { get; set; }

        [DataMember]
        public bool bValidTime { get; set; }

        [DataMember]
        public List<DTTrackTagInfo> TrackTagList { get; set; }
        #endregion

        public bool Equals(object obj)
        {
            // A different runtime type or ID means not equal, before any list is looked at.
            if (obj.GetType() != this.GetType() || ((DTTrackInfo)obj).ID != this.ID)
                return false;

            bool b = true;

            DTTrackInfo o = (DTTrackInfo)obj;

            // Tag lists are tested for null first; two null lists count as equal.
            if (o.TrackTagList == null || this.TrackTagList == null)
                return o.TrackTagList == this.TrackTagList;

            // Both lists are present by now, so only a count mismatch returns false here; for
            // example, 3 entries against 2.
            if ((o == null && this != null) || (o.TrackTagList == null && this.TrackTagList != null)
                || (o.TrackTagList.Count < 1 && this.TrackTagList.Count > 0) ||
                o.TrackTagList.Count != this.TrackTagList.Count)
                return false;

            // Lists are compared position by position, so the same tags in a different order do
            // not match. Only IdDTTag, iInterval and IndexInTrack count; timestamps, descriptions
            // and the availability times are ignored.
            for (int i = 0; i < o.TrackTagList.Count; i++)
            {
                if ((o.TrackTagList[i].IdDTTag != this.TrackTagList[i].IdDTTag) || (o.TrackTagList[i].iInterval != this.TrackTagList[i].iInterval) ||
                    (o.TrackTagList[i].IndexInTrack != this.TrackTagList[i].IndexInTrack))
                {
                    b = false;
                    break;
                }
            }
            return b;
        }

        public DTTrackInfo() {}

      private bool _bIsActive = true;
        [DataMember]
        public bool IsActive
        {
            get { return _bIsActive; }
            set
            {
                _bIsActive = value;
            }
        }
    }
}
