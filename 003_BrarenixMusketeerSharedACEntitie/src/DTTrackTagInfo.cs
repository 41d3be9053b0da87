/*
 * One tag's place in a track: which tag, its position, its interval and when it was read.
 * DTTrackInfo.Equals compares only IdDTTag, iInterval and IndexInTrack of each entry.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
	[Serializable]
    [DataContract]
    public class DTTrackTagInfo : BaseEntityInfo
    {
	    #region DataMember Properties
	    [DataMember]
	    public int DTTrackId { get; set; }

	    [DataMember]
	    public int IdDTTag { get; set; }

	    [DataMember]
	    public string tDTTagDesc { get; set; }

	    [DataMember]
	    public int iInterval { get; set; }

	    [DataMember]
	    public int IndexInTrack { get; set; }

        [DataMember]
        public DateTime dtReadTimeStamp { get; set; }
        #endregion
        public DTTrackTagInfo()
        {

        }
    }
}
