using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brarenix.Musketeer.Shared.RILShared
{
    /// <summary>
    /// Mail address lists as typed by the user: addresses separated by ';', ',' or white space.
    /// </summary>
    public static class EmailValidationHelper
    {
        private static readonly Regex EmailRegex = new Regex(@"^[^@\s;,]+@[^@\s;,]+\.[^@\s;,.]+$", RegexOptions.Compiled);

        public static IEnumerable<string> ExtractEmails(string emails)
        {
            return (emails ?? string.Empty).Split(new[] { ';', ',', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// One address: a local part, '@', and a domain with at least one dot.
        /// </summary>
        public static bool IsEmailValid(string email)
        {
            return !string.IsNullOrWhiteSpace(email) && EmailRegex.IsMatch(email.Trim());
        }

        /// <summary>
        /// The addresses joined by ';', each once, in the order typed.
        /// </summary>
        public static string NormalizeEmails(string emails)
        {
            return string.Join(";", ExtractEmails(emails).Distinct(StringComparer.OrdinalIgnoreCase));
        }
    }
}
