/*
 * Extension methods that turn DateTime values into display strings. For Farsi they use the Persian
 * calendar through FarsiLibrary's ToPersianDate, and otherwise ordinary DateTime formatting.
 * GetDateTimeRollCall builds a "From ... To ..." range that ends now and starts
 * iRollCallLastXhours hours earlier. It then puts that static field back to 99, so each call after
 * the first uses 99 again.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;
using FarsiLibrary.Utils;
using System.Globalization;
using Brarenix.Musketeer.Server.ACDAL.Reporting;

namespace Brarenix.Musketeer.Server.ACDAL.Reporting
{
    static class DateExtention
    {
        /// <summary>
        /// Hours back from now at which the roll-call range starts; GetDateTimeRollCall reads it
        /// and then resets it to 99.
        /// </summary>
        private static Int32 iRollCallLastXhours = 99;
        public static string ToSystemDateString(this DateTime dt)
        {
            return dt.ToShortDateString();
           
        }

        public static string ToLocalDateString(this DateTime dt, string format, eLanguage aLanguage)
        {
            if (aLanguage == eLanguage.Farsi)
                return dt.ToPersianDate().ToString(format);
            else
                return dt.ToString(format);
        }

        /// <summary>
        /// Without a format, non-Farsi dates use the invariant culture, so the text does not depend
        /// on the machine's culture, unlike ToLocalDateTimeString.
        /// </summary>
        public static string ToLocalDateString(this DateTime dt, eLanguage aLanguage)
        {
            if (aLanguage == eLanguage.Farsi)
                return dt.ToPersianDate().ToString();
            else
                return dt.ToString(CultureInfo.InvariantCulture);
        }

        public static string ToLocalDateTimeString(this DateTime dt, eLanguage aLanguage)
        {
            DateTime date = dt;
            // For Persian, the Persian date gives its own short date and short time forms;
            // otherwise the current culture's short date and short time patterns are used.
            if (aLanguage == eLanguage.Farsi)
                return string.Format("{0} {1}", dt.ToPersianDate().ToString("d"), dt.ToPersianDate().ToString("t"));
            return string.Format("{0} {1}", date.ToString("d"), date.ToString("t"));
        }

        public static string GetDateTimeRollCall(this eLanguage aLanguage)
        {

            // Example with 99 hours: if now is 10:00, the range starts at 07:00 four days earlier,
            // since 99 = 4 × 24 + 3.
            Int32 xHr = iRollCallLastXhours;
            iRollCallLastXhours = 99; // Revert  to 99
            // Now is read once, so both ends of the range come from the same instant.
            DateTime dt = DateTime.Now;
            return string.Format("From: {0}      To: {1}", dt.AddHours(-xHr).ToLocalDateTimeString(aLanguage), dt.ToLocalDateTimeString(aLanguage));
        }
    }
}
