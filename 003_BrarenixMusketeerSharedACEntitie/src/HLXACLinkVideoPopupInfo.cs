using System;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACEntities
{
	/// <summary>
	/// Client computer name for remote video camera popup 
	/// </summary>
	[Serializable]
    [DataContract]
	public sealed class HLXACLinkVideoPopupInfo : BaseEntityInfo
    {
        // Table and column names of the stored popups.
        public const string ENTITY_NAME = "tblHLXACLinkVideoPopup";
        public const string COLUMN_IdPopup = "IdPopup";
        public const string COLUMN_IdHLXACLink = "IdHLXACLink";
        public const string COLUMN_tPCName = "tPCName";

		#region members
		/// <summary>
		/// Filed [IdHLXACLink] int
		/// Gets or Sets IdHLXACLink
		/// </summary>
		[DataMember]
		public int IdHLXACLink { get; set; }

		/// <summary>
		/// Filed [tPCName] nvarchar(64)
		/// Gets or sets tPCName
		/// </summary>
		[DataMember]
		public string tPCName { get; set; }
		#endregion
    }
}
