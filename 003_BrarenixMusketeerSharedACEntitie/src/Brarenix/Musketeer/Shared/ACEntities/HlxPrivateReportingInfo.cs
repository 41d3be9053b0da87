/*
 * Holds a panel's private reporting setup as a serializable data contract: four phone numbers, how
 * each event class (alarms, alerts, arm and disarm, bypass, restore, troubles) is reported, the
 * link type and the dialling attempts. The constructor fills the phone list and Clone gives the
 * copy its own list.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxPrivateReportingInfo : BaseEntityInfo
    {
        public const int PHONE_NUMBERS = 4;

        /// <summary>
        /// Four phone slots (columns PhoneNumber1 to PhoneNumber4), empty at first.
        /// </summary>
        public HlxPrivateReportingInfo()
        {
            // Slots hold empty strings rather than null, so each of the four entries is non-null
            // until replaced.
            arrPhoneNumber = Enumerable.Repeat(string.Empty, PHONE_NUMBERS).ToList();
        }

        public override object Clone()
        {
            var obj = (HlxPrivateReportingInfo)base.Clone();
            // A new list keeps phone edits on the clone away from the source; a null list stays
            // null.
            obj.arrPhoneNumber = arrPhoneNumber?.ToList();
            return obj;
        }

        [DataMember]
        public List<string> arrPhoneNumber { get; set; }
        [DataMember]
        public eAlarmReporting eAlarms { get; set; }
        [DataMember]
        public eAlarmReporting eAlerts { get; set; }
        [DataMember]
        public eAlarmReporting eArmDisarm { get; set; }
        [DataMember]
        public eAlarmReporting eBypass { get; set; }
        [DataMember]
        public eLinkType eLinkType { get; set; }
        [DataMember]
        public eAlarmReporting eRestore { get; set; }
        [DataMember]
        public eAlarmReporting eTroubles { get; set; }
        [DataMember]
        public byte wDailingAttempts { get; set; }
    }
}
