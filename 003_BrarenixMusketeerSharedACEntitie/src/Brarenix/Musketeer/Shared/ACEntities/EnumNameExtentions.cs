/*
 * Splits an enum value's name into words by adding a space before capitals and before digit runs,
 * though never at the start. For example, EveryTwoWeeks becomes "Every Two Weeks".
 */
using System;
using System.Text.RegularExpressions;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    public static class EnumNameExtentions
    {
        /// <summary>
        /// A capital that follows a capital splits only if a lowercase letter comes next, so "IWDG"
        /// stays whole.
        /// </summary>
        private static readonly Regex UpperCamelCaseRegex = new Regex(@"(?<!^)((?<!\d)\d|(?(?<=[A-Z])[A-Z](?=[a-z])|[A-Z]))", RegexOptions.Compiled);

        public static string AsUpperCamelCaseName(this Enum e)
        {
            return UpperCamelCaseRegex.Replace(e.ToString(), " $1");
        }
    }
}
