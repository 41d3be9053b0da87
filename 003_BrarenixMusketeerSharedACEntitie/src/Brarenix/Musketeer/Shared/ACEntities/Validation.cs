using System.Globalization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Value formatting shared by the guard-tour entities.
    /// </summary>
    public static class Validation
    {
        /// <summary>
        /// Upper-case hex of value, left-padded with zeros to length digits (longer values are not
        /// cut), e.g. 255 with length 4 gives "00FF".
        /// </summary>
        public static string IntToHEX(int value, int length)
        {
            return value.ToString("X", CultureInfo.InvariantCulture).PadLeft(length, '0');
        }
    }
}
