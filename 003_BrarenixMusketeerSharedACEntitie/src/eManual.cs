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
    }
}
