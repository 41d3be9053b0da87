using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// A table that turns licence-plate characters into the bits of a card code: the character
    /// map (Data), the code width, padding side and the separators a plate may hold.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LPConversionTableInfo : BaseEntityInfo
    {
        [DataMember]
        public string Data { get; set; }

        [DataMember]
        public bool IsPadRight { get; set; }

        [DataMember]
        public byte NumberOfBits { get; set; }

        [DataMember]
        public string ValidSeparators { get; set; }

        [DataMember]
        public bool IsEditable { get; set; }
    }
}
