/*
 * Describes one automatic arming schedule entry for an HLX panel: a mode, a time of day and a
 * duration. The constants give the table and column names used to store it. The duration setter
 * rejects values outside 0 to 9999 with a localized message. FieldDescription gives localized
 * labels for the three arming fields and passes every other field name to the base.
 */
using Brarenix.Musketeer.Shared.ResourceCultures;
using System;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Summary description for HlxAutoArmingInfo.
    /// Auto Area Arming Per Day
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class HlxAutoArmingInfo : BaseEntityInfo
    {
        // Table and column names of the stored auto-arming days.
        public const string ENTITY_NAME = "tblHlxAutoArming";
        public const string COLUMN_AUTOARMINGID = "AutoarmingId";
        public const string COLUMN_AUTOARMINGNUM = "AutoarmingNum";
        public const string COLUMN_PANELID = "PanelId";
        public const string COLUMN_eArmMode = "eArmMode";
        public const string COLUMN_dtArmTime = "dtArmTime";
        public const string COLUMN_iArmDuration = "iArmDuration";

        #region structor
        /// <summary>
        /// New entries start disabled, at midnight on a fixed date, with zero duration.
        /// </summary>
        public HlxAutoArmingInfo()
            : base()
        {            
            this.eArmMode = eArmMode.Disabled;
            this.dtArmTime = new DateTime(2012, 1, 1);
            this.iArmDuration = 0;            
        }
        #endregion

        #region Members

        [DataMember]
        public int  		PanelId { get; set; }

        [DataMember]
        public eArmMode eArmMode { get; set; }
		
        [DataMember]
		public DateTime		dtArmTime { get; set; }

        private int _iArmDuration;
        [DataMember(Order = 0)]
        public int iArmDuration
        {
            get
            {
                return _iArmDuration;
            }
            set
            {
                // Both limits are inclusive: 0 and 9999 are accepted, while -1 and 10000 throw.
                if (value < 0 || value > 9999)
                {
                    // The second line of the message depends on the side: -1 gives the "less than
                    // 0" text, and 10000 gives the "greater than 9999" text.
                    string cntext = value < 0 ? SharedResources.Resources.Strings.strValue_cant_be_less_than + " 0." : SharedResources.Resources.Strings.strValue_length_cant_be_greater_than + " 9999.";
                    throw new ArgumentException(SharedResources.Resources.Strings.strInvalid_value + " (" + value.ToString() + ")" + ". \n" + cntext);
                }
                // Assigned only after the check passes, so a rejected value leaves the old
                // duration unchanged.
                _iArmDuration = value;
            }
        }
        #endregion

        #region Methods
        public override string FieldDescription(string field, int ind)
        {

            switch (field)
            {                                
                case "eArmMode": return SharedResources.Resources.Strings.strArm_mode;
                case "dtArmTime": return SharedResources.Resources.Strings.strArm_time;
                case "iArmDuration": return SharedResources.Resources.Strings.strArming_duration;
                // Other field names, including PanelId, get their label from the base class.
                default: return base.FieldDescription(field, ind);
            }
        }
        #endregion


    }
}
