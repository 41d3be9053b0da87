using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// The rows held in Data: each row is its character followed by its value, rows split by ';'.
        /// </summary>
        public LPConversionTableRowItem[] ToLPConversionTableRowItems()
        {
            if (string.IsNullOrEmpty(Data))
                return new LPConversionTableRowItem[0];
            return Data.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(row => row.Length > 1)
                .Select(row => new LPConversionTableRowItem { Character = row[0], ValueDecimal = byte.Parse(row.Substring(1)) })
                .ToArray();
        }

        /// <summary>
        /// Stores the rows in Data in the form ToLPConversionTableRowItems reads.
        /// </summary>
        public void SetLPConversionTableRowItems(IEnumerable<LPConversionTableRowItem> items)
        {
            Data = string.Join(";", items.Select(item => item.Character.ToString() + item.ValueDecimal));
        }
    }
}
