/*
 * Panel link event codes run from 0x71 to 0x7E, and 0x74 to 0x77 have no member, so casting one of
 * those codes gives an unnamed value.
 */
namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public enum eLinkEventPanel
    {
        [EnumMember]
        EventsMemoryFull = 0x71,
        [EnumMember]
        EventsMemoryLow = 0x72,
        [EnumMember]
        EventsMemoryNormal = 0x73,
        //0x74 - 0x77 are reserved
        [EnumMember]
        ACPowerFail = 0x78,
        [EnumMember]
        LowBattery = 0x79,
        /// <summary>
        /// USB disk events take 0x7A to 0x7D in this order: inserted, removed, normal level, low
        /// level.
        /// </summary>
        [EnumMember]
        USBDiskInserted = 0x7A,
        [EnumMember]
        USBDiskRemoved = 0x7B,
        [EnumMember]
        USBDiskNormalLevel = 0x7C,
        [EnumMember]
        USBDiskLowLevel = 0x7D,
        [EnumMember]
        BatteryNotCharged = 0x7E,
    }
}
