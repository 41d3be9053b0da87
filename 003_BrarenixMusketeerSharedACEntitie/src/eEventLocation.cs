/*
 * Byte-sized codes for where an event came from: the panel, ten doors, ten readers, seven voltage
 * points, 32 inputs, 32 outputs, and camera and biometric sources. In the slot groups the high hex
 * digit picks the group and the low digit the slot, so Door3 is 0x13 and Reader3 is 0x23. A second
 * block of names at the end reuses these values. Each such pair is one constant, so the two names
 * compare equal and a switch cannot list both as cases.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum eEventLocation : byte
    {
        /// <summary>
        /// Nothing is numbered 0, so default(eEventLocation) or a zeroed byte has no name, and
        /// Enum.IsDefined reports false for it.
        /// </summary>
        [EnumMember]
        Panel = 1,
        /// <summary>
        /// Doors fill 0x11 to 0x1A and readers 0x21 to 0x2A, leaving 0x1B to 0x20 unnamed.
        /// </summary>
        [EnumMember]
        Door1 = 17,
        [EnumMember]
        Door2 = 18,
        [EnumMember]
        Door3 = 19,
        [EnumMember]
        Door4 = 20,
        [EnumMember]
        Door5 = 21,
        [EnumMember]
        Door6 = 22,
        [EnumMember]
        Door7 = 23,
        [EnumMember]
        Door8 = 24,
        [EnumMember]
        Door9 = 25,
        [EnumMember]
        Door10 = 26,
        [EnumMember]
        Reader1 = 33,
        [EnumMember]
        Reader2 = 34,
        [EnumMember]
        Reader3 = 35,
        [EnumMember]
        Reader4 = 36,
        [EnumMember]
        Reader5 = 37,
        [EnumMember]
        Reader6 = 38,
        [EnumMember]
        Reader7 = 39,
        [EnumMember]
        Reader8 = 40,
        [EnumMember]
        Reader9 = 41,
        [EnumMember]
        Reader10 = 42,
        /// <summary>
        /// The seven voltage points fill 0x31 to 0x37 in declaration order.
        /// </summary>
        [EnumMember]
        V_Aux = 49,
        [EnumMember]
        V_IN = 50,
        [EnumMember]
        V_EXPANSION = 51,
        [EnumMember]
        V_READERS = 52,
        [EnumMember]
        V_SRC = 53,
        [EnumMember]
        V_AUX_PWR_BRD = 54,
        [EnumMember]
        V_BATTERY = 55,
        /// <summary>
        /// Inputs 1 to 15 use 0x41 to 0x4F, which takes every low digit from 1 to F, so Input16 has
        /// to start a new group.
        /// </summary>
        [EnumMember]
        Input1 = 65,
        [EnumMember]
        Input2 = 66,
        [EnumMember]
        Input3 = 67,
        [EnumMember]
        Input4 = 68,
        [EnumMember]
        Input5 = 69,
        [EnumMember]
        Input6 = 70,
        [EnumMember]
        Input7 = 71,
        [EnumMember]
        Input8 = 72,
        [EnumMember]
        Input9 = 73,
        [EnumMember]
        Input10 = 74,
        [EnumMember]
        Input11 = 75,
        [EnumMember]
        Input12 = 76,
        [EnumMember]
        Input13 = 77,
        [EnumMember]
        Input14 = 78,
        [EnumMember]
        Input15 = 79,
        /// <summary>
        /// From slot 16 on, inputs restart at 0x81: slot n is 0x80 + (n − 15), so Input20 is 0x85 =
        /// 133 and Input32 is 0x91 = 145.
        /// </summary>
        [EnumMember]
        Input16 = 129,
        [EnumMember]
        Input17 = 130,
        [EnumMember]
        Input18 = 131,
        [EnumMember]
        Input19 = 132,
        [EnumMember]
        Input20 = 133,
        [EnumMember]
        Input21 = 134,
        [EnumMember]
        Input22 = 135,
        [EnumMember]
        Input23 = 136,
        [EnumMember]
        Input24 = 137,
        [EnumMember]
        Input25 = 138,
        [EnumMember]
        Input26 = 139,
        [EnumMember]
        Input27 = 140,
        [EnumMember]
        Input28 = 141,
        [EnumMember]
        Input29 = 142,
        [EnumMember]
        Input30 = 143,
        [EnumMember]
        Input31 = 144,
        [EnumMember]
        Input32 = 145,
        /// <summary>
        /// Outputs 1 to 15 use 0x51 to 0x5F, which falls between the two input groups. Every value
        /// is explicit, so declaration order does not matter.
        /// </summary>
        [EnumMember]
        Output1 = 81,
        [EnumMember]
        Output2 = 82,
        [EnumMember]
        Output3 = 83,
        [EnumMember]
        Output4 = 84,
        [EnumMember]
        Output5 = 85,
        [EnumMember]
        Output6 = 86,
        [EnumMember]
        Output7 = 87,
        [EnumMember]
        Output8 = 88,
        [EnumMember]
        Output9 = 89,
        [EnumMember]
        Output10 = 90,
        [EnumMember]
        Output11 = 91,
        [EnumMember]
        Output12 = 92,
        [EnumMember]
        Output13 = 93,
        [EnumMember]
        Output14 = 94,
        [EnumMember]
        Output15 = 95,
        /// <summary>
        /// The odd codes 97, 99 and 101 belong to camera 1, and the even codes 98, 100 and 102 to
        /// camera 2.
        /// </summary>
        [EnumMember]
        Camera1Moment = 97,
        [EnumMember]
        Camera2Moment = 98,
        [EnumMember]
        Camera1preevent = 99,
        [EnumMember]
        Camera2preevent = 100,
        [EnumMember]
        Camera1Momentary = 101,
        [EnumMember]
        Camera2Momentary = 102,

        /// <summary>
        /// Bio and the named cameras take 0xE0 to 0xE6, above every slot group, and none of them
        /// has an alias below.
        /// </summary>
        [EnumMember]
        Bio = 224,
        [EnumMember]
        CameraA = 225,
        [EnumMember]
        CameraB = 226,

        [EnumMember]
        FreeCameraVallafen = 227,
        [EnumMember]
        HikVisionCamera = 228,
        [EnumMember]
        DahuCamera = 229,
        [EnumMember]
        LuxLprCamera = 230,

        /// <summary>
        /// Outputs past 15 follow the inputs' pattern: slot n is 0xA0 + (n − 15), so Output20 is
        /// 0xA5 = 165 and Output32 is 0xB1 = 177. A value over 255 would not compile with the byte
        /// base type.
        /// </summary>
        [EnumMember] Output16 = 161,
        [EnumMember] Output17 = 162,
        [EnumMember] Output18 = 163,
        [EnumMember] Output19 = 164,
        [EnumMember] Output20 = 165,
        [EnumMember] Output21 = 166,
        [EnumMember] Output22 = 167,
        [EnumMember] Output23 = 168,
        [EnumMember] Output24 = 169,
        [EnumMember] Output25 = 170,
        [EnumMember] Output26 = 171,
        [EnumMember] Output27 = 172,
        [EnumMember] Output28 = 173,
        [EnumMember] Output29 = 174,
        [EnumMember] Output30 = 175,
        [EnumMember] Output31 = 176,
        [EnumMember] Output32 = 177,
        /// <summary>
        /// The names the server's event lookup uses for the same codes: door sources (16 plus the
        /// door slot), reader sources (32 plus the reader slot), input and output sources in the
        /// order of their slots, the voltage points, the panel itself and the camera channels.
        /// They carry no EnumMember, so a value still travels under its first name.
        /// </summary>
        Onoff_LockMomentary1 = Door1,
        /// <summary>
        /// Aliases add no new values, so Enum.ToString and Enum.GetName may return either name for
        /// a shared value. Compare values rather than names; Enum.Parse accepts both names.
        /// </summary>
        Onoff_LockMomentary2 = Door2,
        Onoff_LockMomentary3 = Door3,
        Onoff_LockMomentary4 = Door4,
        Onoff_ShuntMode1 = Door5,
        Onoff_ShuntMode2 = Door6,
        Onoff_ShuntMode3 = Door7,
        Onoff_ShuntMode4 = Door8,
        Onoff_Off1 = Door9,
        Onoff_Off2 = Door10,
        /// <summary>
        /// Reader aliases map slot for slot: Key1Pass is Reader1 = 33 and Field2_FTCD is Reader10 =
        /// 42.
        /// </summary>
        Key1Pass = Reader1,
        Key2Pass = Reader2,
        Key3Pass = Reader3,
        Key4Pass = Reader4,
        Key1_FailedToCloseDoor = Reader5,
        Key2_FailedToCloseDoor = Reader6,
        Key3_FailedToCloseDoor = Reader7,
        Key4_FailedToCloseDoor = Reader8,
        Field1_FTCD = Reader9,
        Field2_FTCD = Reader10,
        /// <summary>
        /// Input aliases cover only Input1 to Input25, so Input26 to Input32 keep a single name.
        /// From Battery_fail on, the aliases carry the second group's values, 129 to 138.
        /// </summary>
        Activity_AuxIn1_input_is_open = Input1,
        Activity_AuxIn2_input_is_open = Input2,
        Activity_AuxIn3_input_is_open = Input3,
        Activity_AuxIn4_input_is_open = Input4,
        Door_status_is_open = Input5,
        Door_status_is_closed = Input6,
        Key1_pressed = Input7,
        Key2_pressed = Input8,
        Key3_pressed = Input9,
        Key4_pressed = Input10,
        Field_1_pressed = Input11,
        Field_2_pressed = Input12,
        AC_power_restored = Input13,
        AC_power_fail = Input14,
        Battery_okay = Input15,
        Battery_fail = Input16,
        Battery_lower_than_threshold = Input17,
        Battery_higher_than_threshold = Input18,
        Battery_voltage_cannot_be_read = Input19,
        Battery_init_charging = Input20,
        Battery_fully_charged = Input21,
        Battery_lost_charging = Input22,
        Battery_not_connected = Input23,
        Panel_power_fail = Input24,
        Panel_power_restored = Input25,
        /// <summary>
        /// Output aliases cover Output1 to Output24. From Alarm_relay_1_has_been_shorted on they
        /// use the 0xA1 group, ending at Aux_relay_4_has_been_shorted = 0xA9 = 169.
        /// </summary>
        Activity_AuxIn1_input_is_closed = Output1,
        Activity_AuxIn2_input_is_closed = Output2,
        Activity_AuxIn3_input_is_closed = Output3,
        Activity_AuxIn4_input_is_closed = Output4,
        Alarm_active_AuxIn1_Normaly_open_input_is_shorted = Output5,
        Alarm_active_AuxIn2_Normaly_open_input_is_shorted = Output6,
        Alarm_active_AuxIn3_Normaly_open_input_is_shorted = Output7,
        Alarm_active_AuxIn4_Normaly_open_input_is_shorted = Output8,
        Alarm_active_at_AuxIn1_Normaly_closed_input_becomes_open = Output9,
        Alarm_active_at_AuxIn2_Normaly_closed_input_becomes_open = Output10,
        Alarm_active_at_AuxIn3_Normaly_closed_input_becomes_open = Output11,
        Alarm_active_at_AuxIn4_Normaly_closed_input_becomes_open = Output12,
        Door_forced_open = Output13,
        Door_open_too_long = Output14,
        Alarm_relay_1_has_been_forced_open = Output15,
        Alarm_relay_1_has_been_shorted = Output16,
        Aux_relay_1_has_been_forced_open = Output17,
        Aux_relay_1_has_been_shorted = Output18,
        Aux_relay_2_has_been_forced_open = Output19,
        Aux_relay_2_has_been_shorted = Output20,
        Aux_relay_3_has_been_forced_open = Output21,
        Aux_relay_3_has_been_shorted = Output22,
        Aux_relay_4_has_been_forced_open = Output23,
        Aux_relay_4_has_been_shorted = Output24,
        /// <summary>
        /// The voltage aliases run from V_Aux to V_BATTERY, 49 to 55, in the same order.
        /// </summary>
        Possible_leap_frog_without_reader = V_Aux,
        Possible_leap_frog_with_reader = V_IN,
        Possible_leap_frog_with_power_supply = V_EXPANSION,
        Possible_leap_frog_with_door = V_READERS,
        Possible_leap_frog_with_Aux_power = V_SRC,
        Possible_leap_frog_with_Aux_power_board = V_AUX_PWR_BRD,
        Possible_leap_frog_with_battery = V_BATTERY,
        PanelTamper = Panel,
        /// <summary>
        /// The camera aliases are declared camera 1 first, yet they map to the alternating codes:
        /// 97, 99 and 101, then 98, 100 and 102.
        /// </summary>
        CameraStreamChanel1EventSource = Camera1Moment,
        Channel1_DVR_Stream_Error = Camera1preevent,
        DVR_Receiving_Stream5_Error_Quantity_Exceeded = Camera1Momentary,
        CameraStreamChanel2EventSource = Camera2Moment,
        Channel2_DVR_Stream_Error = Camera2preevent,
        DVR_Receiving_Stream6_Error_Quantity_Exceeded = Camera2Momentary,
    }
}
