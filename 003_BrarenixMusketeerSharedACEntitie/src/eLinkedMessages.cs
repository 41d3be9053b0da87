namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Unknown is 0, so an unset field reads as Unknown. The trailing comments give each code's
    /// display text.
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eLinkedMessages
    {
        [EnumMember]
        Unknown = 0x00,
        [EnumMember]
        FirmwareProgrammingLinked = 0x01,		//"Firmware Programming"
        [EnumMember]
        ReaderUpdateLinked = 0x02,			//"Reader Update"
        /// <summary>
        /// One code covers three steps: time and date, status, and readers info.
        /// </summary>
        [EnumMember]
        InitPanelLinked = 0x03,			//"Set Time & Date, Get Status, Get Readers Info"
        [EnumMember]
        HEXfileAC825ExtensionsLinked = 0x04,			//"HEX file AC825 extensions"
        [EnumMember]
        InputsConfigurationLinked = 0x05			//"Inputs Configuration"
    }
}
