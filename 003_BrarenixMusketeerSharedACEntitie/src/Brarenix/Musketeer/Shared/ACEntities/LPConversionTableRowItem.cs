using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// One row of a licence-plate conversion table: a plate character and the value it stands for.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LPConversionTableRowItem
    {
        [DataMember]
        public char Character { get; set; }

        [DataMember]
        public byte ValueDecimal { get; set; }
    }
}
