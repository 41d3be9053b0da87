namespace Brarenix.Musketeer.Shared.ACEntities
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The high nibble names the category: 0x10 output, 0x20 input, 0x40 reader, 0x60 door, 0x70
    /// panel. Event and item codes of each category live in that range. Members are not declared in
    /// value order.
    /// </summary>
    [DataContract]
    [Serializable]
    public enum eLinkSorce
    {
        [EnumMember]
        None = 0x00,
        [EnumMember]
        Input = 0x20,
        [EnumMember]
        Output = 0x10,
        [EnumMember]
        Reader = 0x40,
        [EnumMember]
        Door = 0x60,
        [EnumMember]
        Panel = 0x70,
        [EnumMember]
        CarParking = 0x80,
        /// <summary>
        /// A DVR camera of the panel; its links are deleted by the negated source number.
        /// </summary>
        [EnumMember]
        Camera = 0x90,
        [EnumMember]
        OutputGroup = 0xA0,
        [EnumMember]
        InputGroup = 0xB0,
        [EnumMember]
        ReaderGroup = 0xC0,
        /// <summary>
        /// A fire input; the alarm handling window offers the global output options for its links.
        /// </summary>
        [EnumMember]
        jFireInput = 0xD0
    }
}
