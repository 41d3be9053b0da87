using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace Brarenix.Musketeer.Shared.RILShared
{
    /// <summary>
    /// Value tests and conversions the data layer builds its SQL text with.
    /// </summary>
    public static class Standards
    {
        /// <summary>
        /// Empty means null, DBNull, blank text, DateTime.MinValue or a collection with nothing in
        /// it; with ignoreNullItems a collection holding only nulls is empty too. Numbers and
        /// booleans are never empty.
        /// </summary>
        public static bool IsEmpty(object val, bool ignoreNullItems = false)
        {
            if (val == null || val is DBNull)
                return true;
            var text = val as string;
            if (text != null)
                return string.IsNullOrWhiteSpace(text);
            if (val is DateTime)
                return (DateTime)val == DateTime.MinValue;
            var items = val as IEnumerable;
            if (items != null)
                return ignoreNullItems ? !items.Cast<object>().Any(i => i != null) : !items.Cast<object>().Any();
            return false;
        }

        public static bool IsNumericType(object val)
        {
            if (val == null || val is Enum)
                return false;
            switch (Type.GetTypeCode(val.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsFloat(object val)
        {
            return val is float || val is double || val is decimal;
        }

        /// <summary>
        /// A binary value as a T-SQL hex literal, e.g. {0x0A, 0xFF} gives "0x0AFF". Images are
        /// stored as PNG; other arrays take one byte per element.
        /// </summary>
        public static string ConvertToHexString(object val)
        {
            byte[] bytes;
            var image = val as Image;
            if (image != null)
            {
                using (var ms = new MemoryStream())
                {
                    image.Save(ms, ImageFormat.Png);
                    bytes = ms.ToArray();
                }
            }
            else if (val is byte[])
                bytes = (byte[])val;
            else
                bytes = ((IEnumerable)val).Cast<object>().Select(Convert.ToByte).ToArray();

            var sb = new StringBuilder("0x", 2 + bytes.Length * 2);
            foreach (byte b in bytes)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
    }
}
