using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Where one field (card data or facility code) sits in a raw card read, taken from the rule
    /// strings of a reader format. A rule string has one character per bit, most significant
    /// first, e.g. "EFFFFFFFFDDDDDDDDDDDDDDDDO" for 26-bit Wiegand: the field is made of the bits
    /// marked with its characters, and Shift counts the bits to the right of its last one.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Rule : BaseEntityInfo
    {
        /// <summary>
        /// Card data, binary (D) or BCD (B).
        /// </summary>
        public static readonly char[] DATA_CHARS = { (char)eRuleTypeRederFormat.D_id_data, (char)eRuleTypeRederFormat.B_bcd_data };

        /// <summary>
        /// Facility (site) code.
        /// </summary>
        public static readonly char[] FACILITY_CHARS = { (char)eRuleTypeRederFormat.F_facility_code_data };

        /// <summary>
        /// Reads the field from the first rule of the format that holds any of chars; a format
        /// without one gives an empty field (Length, Mask and Shift 0).
        /// </summary>
        public Rule(ReaderFormatInfo format, char[] chars)
        {
            var rule = format?.Formats?.Select(f => f?.tDesc).FirstOrDefault(d => d != null && d.IndexOfAny(chars) >= 0);
            if (rule == null)
                return;
            int first = rule.IndexOfAny(chars);
            int last = rule.LastIndexOfAny(chars);
            CharType = rule[first];
            Length = rule.Count(c => chars.Contains(c));
            Shift = rule.Length - 1 - last;
            Mask = Length >= 64 ? ulong.MaxValue : (1UL << Length) - 1;
        }

        /// <summary>
        /// The character of the field's first bit, e.g. 'B' for a BCD card number.
        /// </summary>
        [DataMember]
        public char CharType { get; set; }

        /// <summary>
        /// Bits in the field.
        /// </summary>
        [DataMember]
        public int Length { get; set; }

        /// <summary>
        /// Bits to the right of the field in the read.
        /// </summary>
        [DataMember]
        public int Shift { get; set; }

        /// <summary>
        /// Length low bits set.
        /// </summary>
        [DataMember]
        public ulong Mask { get; set; }

        /// <summary>
        /// Mask moved to the field's place in the read.
        /// </summary>
        public ulong UnshiftedMask
        {
            get { return Shift >= 64 ? 0 : Mask << Shift; }
        }
    }
}
