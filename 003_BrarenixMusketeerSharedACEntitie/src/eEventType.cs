/*
 * Event kind codes held in a plain int, grouped by high hex digit: 0x11 and 0x12 for outputs, 0x21
 * to 0x23 for inputs, 0x41 to 0x50 for access results and 0x61 to 0x63 for doors. Next come 0x71
 * to 0x7E for memory, power and USB states, then 0x81, 0x91 to 0x93 and 0xB0 to 0xB1. Every value
 * has exactly one name.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eEventType
    {
        [EnumMember] None = 0,
        [EnumMember] OutOn = 17,
        [EnumMember] OutOff = 18,
        [EnumMember] InputActive = 33,
        [EnumMember] InputIdle = 34,
        [EnumMember] InputTrouble = 35,
        /// <summary>
        /// The range 65 to 80 skips 67 and 69, so casting either number gives an unnamed value.
        /// </summary>
        [EnumMember] AccessGranted = 65,
        [EnumMember] AccessDenied = 66,
        [EnumMember] BellButton = 68,
        [EnumMember] ReaderTamper = 70,
        [EnumMember] AccessDeniedSelectedUser = 71,
        [EnumMember] Handicap = 72,
        [EnumMember] AccessGrantedSelectedUser = 73,
        [EnumMember] UserOutputGroup = 74,
        [EnumMember] TimedAntipassback = 75,
        [EnumMember] DoorAntipassback = 76,
        [EnumMember] GlobalAntipassback = 77,
        [EnumMember] SecureMode = 78,
        [EnumMember] DuressCode = 79,
        [EnumMember] CardAndCardMode = 80,
        [EnumMember] DoorForcedOpen = 97,
        [EnumMember] DoorHeldOpenWarning = 98,
        [EnumMember] DoorHeldOpen = 99,
        [EnumMember] EventsMemoryFull = 113,
        [EnumMember] EventsMemoryLow = 114,
        [EnumMember] EventsMemoryNormal = 115,
        [EnumMember] ACPowerFail = 120,
        [EnumMember] LowBattery = 121,
        /// <summary>
        /// BatteryNotCharging is 126 even though it is declared before 122. Enum.GetValues returns
        /// members sorted by value, not in declaration order.
        /// </summary>
        [EnumMember] BatteryNotCharging = 126,
        [EnumMember] USBDiskInserted = 122,
        [EnumMember] USBDiskRemoved = 123,
        [EnumMember] USBDiskNormalLevel = 124,
        [EnumMember] USBDiskLowLevel = 125,
        [EnumMember] Timezone = 129,
        [EnumMember] EnterFullArea = 145,
        [EnumMember] ExitFullArea = 146,
        [EnumMember] AccessDeniedFullArea = 147,
        [EnumMember] AreaIsFull = 176,
        [EnumMember] AreaIsNotFull = 177,
        /// <summary>
        /// A recording a client started or stopped on a camera (event types 1 and 2).
        /// </summary>
        [EnumMember]
        StartRecord = 1,
        [EnumMember]
        StopRecord = 2,
    }
}
