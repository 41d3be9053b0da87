/*
 * Lists the panel event categories, Outputs 0 through Camera 11, numbered by declaration order;
 * inserting a member renumbers every later one, which changes any value stored or sent by number.
 */
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public enum ePanelEvents
    {
        [EnumMember]
        Outputs,

        [EnumMember]
        Inputs,

        [EnumMember]
        ReadersModes,

        [EnumMember]
        BellKey,

        [EnumMember]
        Modem,

        [EnumMember]
        AntipassbackForgive,

        [EnumMember]
        CodeAccepted,

        [EnumMember]
        PanelSetting,

        [EnumMember]
        Alarms,

        [EnumMember]
        WarningCondition,

        [EnumMember]
        Siren,

        [EnumMember]
        Camera
    }
}
