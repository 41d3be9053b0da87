/*
 * Describes a user built on the employee base, with address fields, a guard flag, a linked tag id
 * and an active flag that starts true.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class DTUserInfo : BaseEmployeeInfo
    {

        #region Constructor
        public DTUserInfo()
        {

        }
        #endregion
        #region DataMember Properties
        
        [DataMember]
		public string tCity { get; set; }

		/// <summary>
		/// Another name for ID: reading it returns ID and writing it sets ID, so both serialized
		/// values refer to the same number.
		/// </summary>
		[DataMember]
		public int IdDTUser { get { return ID; } set { this.ID = value; } }
		
		[DataMember]
		public string tCountry { get; set; }
		
		[DataMember]
		public string tState	 { get; set; }
		
		[DataMember]
		public string tZIP { get; set; }
		
		[DataMember]
		public bool bIsGuard { get; set; }
		
        [DataMember]
        public int IdDTTag { get; set; }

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
	    #endregion
    }
}
