/*
 * Encodes the actions a link can trigger as byte codes grouped by the high nibble: 0x0_ buzzer
 * patterns, 0x1_ output behaviour, 0x2_ arming, 0x4_ reader modes, 0x6_ door lock, 0x8_ sounder
 * and 0xA1 preset sending. The values are explicit and not consecutive, so casting an arbitrary
 * byte can yield an unnamed value such as 0x06.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eOperationLink
    {
        /// <summary>
        /// None is 0x00 and so also default(eOperationLink), which means an unset field reads as no
        /// action.
        /// </summary>
        [EnumMember]
        None = 0x00,

        [EnumMember]
        ActiveBuzzer = 0x01,
        [EnumMember]
        SlowBeepBuzzer = 0x02,
        [EnumMember]
        ActiveTimerBuzzer = 0x03,
        [EnumMember]
        BeepTimerBuzzer = 0x04,
        [EnumMember]
        SpeedBeepBuzzer = 0x05,

        [EnumMember]
        Follow = 0x11,
        [EnumMember]
        FollowNegative = 0x12,
        [EnumMember]
        Toggle = 0x13,
        [EnumMember]
        Timer = 0x14,
        [EnumMember]
        Active = 0x15,
        [EnumMember]
        Idle = 0x16,
        [EnumMember]
        TimerIdle = 0x17,
        /// <summary>
        /// Active until an operator closes the output by hand.
        /// </summary>
        [EnumMember]
        ActivateManual = 0x18,
        /// <summary>
        /// Activate is an alias of Active (0x15) without EnumMember; a data-contract serializer
        /// writes it as Active, and Enum.ToString on 0x15 may return either name.
        /// </summary>
        Activate = Active,

        [EnumMember]
        Arm = 0x21,
        [EnumMember]
        Disarm = 0x22,
        [EnumMember]
        ToggleArm = 0x23,
        [EnumMember]
        TimerArm = 0x24,
        [EnumMember]
        AutomaticOperation = 0x25,
        [EnumMember]
        TimerDisArm = 0x26,

        [EnumMember]
        EnterSecureMode = 0x41,
        [EnumMember]
        ExitSecureMode = 0x42,

        [EnumMember]
        EnterNoAccessMode = 0x43,
        [EnumMember]
        ExitNoAccessMode = 0x44,

        [EnumMember]
        EnterCardCardMode = 0x45,
        [EnumMember]
        ExitCardCardMode = 0x46,

        [EnumMember]
        DoorLock = 0x61,
        [EnumMember]
        DoorUnlock = 0x62,

        [EnumMember]
        SounderOn = 0x81,
        [EnumMember]
        SounderOff = 0x82,
        [EnumMember]
        SounderNull = 0x83,
        [EnumMember]
        SounderTimer = 0x84,

        [EnumMember]
        SendPreset = 0xA1,
    }
}
