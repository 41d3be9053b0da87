using System;
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Turns a licence plate into the card code a reader sends for it: each character becomes its
    /// value in the conversion table, NumberOfBits bits wide, first character highest; the table's
    /// separators are left out; the bits are padded with zeros to the Wiegand length, on the right
    /// when the table says so, else on the left.
    /// </summary>
    public sealed class LicensePlateToWiegandConvertor
    {
        public static LicensePlateToWiegandConvertor Instance { get; } = new LicensePlateToWiegandConvertor();

        private LicensePlateToWiegandConvertor()
        {
        }

        public ulong Convert(string plate, LPConversionTableInfo table, int wiegandBitLength)
        {
            LPConversionTableRowItem[] rows = table.ToLPConversionTableRowItems();
            string separators = table.ValidSeparators ?? string.Empty;
            int bitsPerCharacter = table.NumberOfBits;
            ulong code = 0;
            int bits = 0;
            foreach (char character in plate ?? string.Empty)
            {
                if (separators.IndexOf(character) >= 0)
                    continue;
                LPConversionTableRowItem row = rows.FirstOrDefault(r => char.ToUpperInvariant(r.Character) == char.ToUpperInvariant(character));
                if (row == null)
                    throw new ArgumentException("'" + character + "' is not in the conversion table " + table.tDesc);
                if (row.ValueDecimal >= 1 << bitsPerCharacter)
                    throw new ArgumentException("The value of '" + character + "' does not fit in " + bitsPerCharacter + " bits");
                bits += bitsPerCharacter;
                if (bits > wiegandBitLength)
                    throw new ArgumentException("The licence plate needs more than " + wiegandBitLength + " bits");
                code = (code << bitsPerCharacter) | row.ValueDecimal;
            }
            if (bits == 0)
                throw new ArgumentException("The licence plate is empty");
            if (table.IsPadRight && bits < wiegandBitLength)
                code <<= wiegandBitLength - bits;
            return code;
        }
    }
}
