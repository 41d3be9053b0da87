// Stand-in for FarsiLibrary.Utils: a Persian (Solar Hijri) date over System.Globalization.PersianCalendar,
// with the members the server's reports and the client's clock screens call.
using System;
using System.Globalization;
using System.Text;

namespace FarsiLibrary.Utils
{
    /// <summary>
    /// A date and time read in the Persian calendar. It keeps the instant as a Gregorian DateTime;
    /// the parts (Year, Month, Day, ...) are Persian. Setting a part moves the instant, so
    /// Second = 60 rolls over into the next minute.
    /// </summary>
    public class PersianDate
    {
        private static readonly PersianCalendar calendar = new PersianCalendar();

        /// <summary>The default text form, read back by Parse.</summary>
        public const string DefaultFormat = "yyyy/MM/dd HH:mm:ss";

        private DateTime gregorian;

        public PersianDate(DateTime dt)
        {
            gregorian = dt;
        }

        public PersianDate(int year, int month, int day, int hour = 0, int minute = 0, int second = 0)
        {
            gregorian = calendar.ToDateTime(year, month, day, hour, minute, second, 0);
        }

        public int Year
        {
            get { return calendar.GetYear(gregorian); }
            set { gregorian = calendar.AddYears(gregorian, value - Year); }
        }

        public int Month
        {
            get { return calendar.GetMonth(gregorian); }
            set { gregorian = calendar.AddMonths(gregorian, value - Month); }
        }

        public int Day
        {
            get { return calendar.GetDayOfMonth(gregorian); }
            set { gregorian = gregorian.AddDays(value - Day); }
        }

        public int Hour
        {
            get { return gregorian.Hour; }
            set { gregorian = gregorian.AddHours(value - Hour); }
        }

        public int Minute
        {
            get { return gregorian.Minute; }
            set { gregorian = gregorian.AddMinutes(value - Minute); }
        }

        public int Second
        {
            get { return gregorian.Second; }
            set { gregorian = gregorian.AddSeconds(value - Second); }
        }

        /// <summary>The Gregorian DateTime of the same instant.</summary>
        public static explicit operator DateTime(PersianDate pd)
        {
            return pd.gregorian;
        }

        public override string ToString()
        {
            return ToString(DefaultFormat);
        }

        /// <summary>
        /// Formats with the Persian parts. Custom patterns take yyyy, yy, MM, M, dd, d, HH, H, hh, h,
        /// mm, m, ss, s, tt and quoted literals; the one-letter patterns d, t, T, g, G are short forms.
        /// </summary>
        public string ToString(string format)
        {
            if (string.IsNullOrEmpty(format))
                format = DefaultFormat;
            switch (format)
            {
                case "d": format = "yyyy/MM/dd"; break;
                case "t": format = "HH:mm"; break;
                case "T": format = "HH:mm:ss"; break;
                case "g": format = "yyyy/MM/dd HH:mm"; break;
                case "G": format = DefaultFormat; break;
            }
            var sb = new StringBuilder();
            int i = 0;
            while (i < format.Length)
            {
                char c = format[i];
                if (c == '\'' || c == '"')
                {
                    int end = format.IndexOf(c, i + 1);
                    if (end < 0) end = format.Length;
                    sb.Append(format, i + 1, end - i - 1);
                    i = end + 1;
                    continue;
                }
                int run = 1;
                while (i + run < format.Length && format[i + run] == c) run++;
                switch (c)
                {
                    case 'y': sb.Append(run <= 2 ? (Year % 100).ToString("00") : Year.ToString("0000")); break;
                    case 'M': sb.Append(run == 1 ? Month.ToString() : Month.ToString("00")); break;
                    case 'd': sb.Append(run == 1 ? Day.ToString() : Day.ToString("00")); break;
                    case 'H': sb.Append(run == 1 ? Hour.ToString() : Hour.ToString("00")); break;
                    case 'h':
                        int h12 = Hour % 12 == 0 ? 12 : Hour % 12;
                        sb.Append(run == 1 ? h12.ToString() : h12.ToString("00"));
                        break;
                    case 'm': sb.Append(run == 1 ? Minute.ToString() : Minute.ToString("00")); break;
                    case 's': sb.Append(run == 1 ? Second.ToString() : Second.ToString("00")); break;
                    case 't': sb.Append(Hour < 12 ? "AM" : "PM"); break;
                    default: sb.Append(c, run); break;
                }
                i += run;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads "yyyy/MM/dd", optionally followed by "HH:mm" or "HH:mm:ss" (also with '-' between
        /// the date parts).
        /// </summary>
        public static PersianDate Parse(string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            string[] parts = value.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts.Length > 2)
                throw new FormatException("Not a Persian date: " + value);
            string[] date = parts[0].Split('/', '-');
            if (date.Length != 3)
                throw new FormatException("Not a Persian date: " + value);
            int hour = 0, minute = 0, second = 0;
            if (parts.Length == 2)
            {
                string[] time = parts[1].Split(':');
                if (time.Length < 2 || time.Length > 3)
                    throw new FormatException("Not a Persian date: " + value);
                hour = int.Parse(time[0], CultureInfo.InvariantCulture);
                minute = int.Parse(time[1], CultureInfo.InvariantCulture);
                if (time.Length == 3)
                    second = int.Parse(time[2], CultureInfo.InvariantCulture);
            }
            return new PersianDate(int.Parse(date[0], CultureInfo.InvariantCulture),
                                   int.Parse(date[1], CultureInfo.InvariantCulture),
                                   int.Parse(date[2], CultureInfo.InvariantCulture),
                                   hour, minute, second);
        }
    }

    /// <summary>Gregorian to Persian conversion.</summary>
    public static class PersianDateConverter
    {
        public static PersianDate ToPersianDate(DateTime dt)
        {
            return new PersianDate(dt);
        }
    }

    /// <summary>DateTime.ToPersianDate().</summary>
    public static class PersianDateExtensionMethods
    {
        public static PersianDate ToPersianDate(this DateTime dt)
        {
            return PersianDateConverter.ToPersianDate(dt);
        }
    }
}
