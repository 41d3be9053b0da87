/*
 * Serializable set of panel option switches and an event filter count, with defaults set in the
 * constructor and a lookup that turns a property name into its resource label. FieldDescription is
 * keyed by the property names written as strings, so a property and its case label must be renamed
 * together. Names the lookup does not recognise are passed on to BaseEntityInfo.
 */
using System.Runtime.Serialization;
using System;
using Resources = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings;
namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class HlxExtendedOptionInfo : BaseEntityInfo
    {
        [DataMember]
        public bool bStandardCEN { get; set; }
        /// <summary>
        /// Stored as a byte, so the count ranges from 0 to 255; the constructor starts it at 10.
        /// </summary>
        [DataMember]
        public byte iEventFilterCount { get; set; }
        [DataMember]
        public bool bAccessMemory { get; set; }
        [DataMember]
        public bool bAccessSystemStatus { get; set; }
        [DataMember]
        public bool bAccessArmInstant { get; set; }
        [DataMember]
        public bool bLowBattery { get; set; }
        [DataMember]
        public bool bPowerFail { get; set; }
        [DataMember]
        public bool bTamper { get; set; }
        [DataMember]
        public bool bSupervision { get; set; }
        [DataMember]
        public bool bDialerFail { get; set; }
        [DataMember]
        public bool bLineFail { get; set; }
        [DataMember]
        public bool bPanic { get; set; }

        /// <summary>
        /// New instances start with every flag true and a filter count of 10.
        /// DataContractSerializer does not run constructors when it deserializes, so a member
        /// missing from the incoming data comes back as false or 0 instead of these defaults.
        /// </summary>
        public HlxExtendedOptionInfo()
        {
            bStandardCEN = true;
            iEventFilterCount = 10;
            bAccessArmInstant = true;
            bAccessMemory = true;
            bAccessSystemStatus = true;
            bLowBattery = true;
            bPowerFail = true;
            bTamper = true;
            bSupervision = true;
            bDialerFail = true;
            bLineFail = true;
            bPanic = true;
        }

        /// <summary>
        /// Matches the exact, case-sensitive property name. ind is not used here and is only passed
        /// on to the base method. For example, "bDialerFail" returns strDailerFail, while
        /// "bdialerfail" falls through to the base.
        /// </summary>
        public override string FieldDescription(string field, int ind)
        {
            switch (field)
            {
                // The CEN flag is labelled with the generic enable text rather than a text of its
                // own.
                case "bStandardCEN":
                    return Resources.strEnable;
                case "iEventFilterCount":
                    return Resources.strEventFilterCounter;
                case "bAccessMemory":
                    return Resources.strAccessMemory;
                case "bAccessSystemStatus":
                    return Resources.strAccessSystemStatus;
                case "bAccessArmInstant":
                    return Resources.strAccessArmInstant;
                case "bLowBattery":
                    return Resources.strLowBattery;
                case "bPowerFail":
                    return Resources.strPowerFail;
                case "bTamper":
                    return Resources.strTamper;
                case "bSupervision":
                    return Resources.strSupervision;
                case "bDialerFail":
                    return Resources.strDailerFail;
                case "bLineFail":
                    return Resources.strLineFail;
                case "bPanic":
                    return Resources.strPanic;
                default:
                    return base.FieldDescription(field, ind);
            }
        }
    }
}
