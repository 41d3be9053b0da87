namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Codes begin at 0x22. PanelReset (0x64) stands apart from the rest.
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eManual
    {
        [EnumMember]
        Outputs = 0x22,
        [EnumMember]
        Inputs = 0x23,
        [EnumMember]
        Readers = 0x24,
        [EnumMember]
        Sounder = 0x25,
        [EnumMember]
        ForgiveAntipassback = 0x26,
        [EnumMember]
        PanelReset = 0x64,
        OutputOperation = Outputs,
        InputOperation = Inputs,
        ReaderOperation = Readers,
        Antipass = ForgiveAntipassback,
        /// <summary>
        /// Manual operations answered per panel: relock (or open) every door, an output group,
        /// closing an event. The clear operations of the alarm screen act on the item kinds above.
        /// </summary>
        [EnumMember]
        RelockAll = 0x27,
        [EnumMember]
        GroupOutputs = 0x28,
        [EnumMember]
        EventClose = 0x29,
        eMan_DoorOpenClose = RelockAll,
        eManualGlobalOutputCtrl = GroupOutputs,
        amcClearOutput = Outputs,
        amcClearInput = Inputs,
        amcClearReader = Readers,
        amcClearSounder = Sounder,
    }
}
