using System.Text.RegularExpressions;

namespace Brarenix.Musketeer.Shared.CommonHelpers
{
    /// <summary>
    /// Text checks the input boxes make before they parse what the user typed.
    /// </summary>
    public static class RegexHelper
    {
        private static readonly Regex regNumeric = new Regex(@"^\d+$");

        /// <summary>
        /// True when the text is one or more decimal digits and nothing else.
        /// </summary>
        public static bool IsNumeric(string text)
        {
            return text != null && regNumeric.IsMatch(text);
        }
    }
}
