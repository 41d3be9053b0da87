// Stand-in for SQL Server: result columns and their SQL Server types, and the conversion of
// values stored in SQLite (integer, real, text, blob) to what SqlClient reads for that type.
using System;
using System.Globalization;
using System.Text;

namespace SqlServerStandIn
{
    internal enum ColKind { Int, Bit, Float, Decimal, DateTime, Time, Guid, String, Binary }

    internal sealed class Column
    {
        public string Name;
        public ColKind Kind;
        public int Size = 4;
        public int Precision = 38, Scale;
        public bool Identity;

        /// <summary>The column for a T-SQL type name such as "int", "nvarchar(50)", "decimal(18,2)".</summary>
        public static Column FromSqlType(string name, string type)
        {
            var c = new Column { Name = name };
            string t = (type ?? "").Trim().ToLowerInvariant();
            int paren = t.IndexOf('(');
            string args = paren > 0 ? t.Substring(paren + 1).TrimEnd(')') : "";
            string bare = (paren > 0 ? t.Substring(0, paren) : t).Trim();
            int sp = bare.IndexOf(' ');
            if (sp > 0) bare = bare.Substring(0, sp);
            switch (bare)
            {
                case "int": case "integer": c.Kind = ColKind.Int; c.Size = 4; break;
                case "bigint": c.Kind = ColKind.Int; c.Size = 8; break;
                case "smallint": c.Kind = ColKind.Int; c.Size = 2; break;
                case "tinyint": c.Kind = ColKind.Int; c.Size = 1; break;
                case "bit": case "boolean": c.Kind = ColKind.Bit; break;
                case "float": case "double": c.Kind = ColKind.Float; c.Size = 8; break;
                case "real": c.Kind = ColKind.Float; c.Size = 4; break;
                case "decimal": case "numeric":
                    {
                        c.Kind = ColKind.Decimal; c.Precision = 18; c.Scale = 0;
                        var a = args.Split(',');
                        if (a[0].Trim().Length > 0) c.Precision = int.Parse(a[0].Trim());
                        if (a.Length > 1) c.Scale = int.Parse(a[1].Trim());
                        // The parsed precision is overwritten here, so every decimal and numeric
                        // column reports precision 38 and keeps only its scale; SQL Server keeps
                        // the declared precision, 18 for decimal(18,2).
                        c.Precision = 38;
                        break;
                    }
                // SQL Server gives money precision 19 and smallmoney precision 10, while this stub
                // reports 38 for both.
                case "money": case "smallmoney": c.Kind = ColKind.Decimal; c.Precision = 38; c.Scale = 4; break;
                case "datetime": case "smalldatetime": case "datetime2": case "date": c.Kind = ColKind.DateTime; break;
                case "time": c.Kind = ColKind.Time; break;
                case "uniqueidentifier": c.Kind = ColKind.Guid; break;
                case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": case "blob": c.Kind = ColKind.Binary; break;
                // datetimeoffset falls to String in this stub, while SqlClient reads it as
                // DateTimeOffset.
                default: c.Kind = ColKind.String; break;
            }
            return c;
        }

        /// <summary>The column for a result column that no table names: judged by its values.</summary>
        public static Column FromValues(string name, System.Collections.Generic.List<object[]> rows, int i)
        {
            bool any = false, allInt = true, allNum = true, allDate = true, allBlob = true;
            bool fitsInt = true;
            foreach (var r in rows)
            {
                var v = r[i];
                if (v == null) continue;
                any = true;
                if (v is long l) { if (l < int.MinValue || l > int.MaxValue) fitsInt = false; allDate = false; allBlob = false; }
                else if (v is double) { allInt = false; allDate = false; allBlob = false; }
                else if (v is string s) { allInt = false; allNum = false; allBlob = false; if (!Values.LooksLikeDate(s)) allDate = false; }
                else { allInt = false; allNum = false; allDate = false; }
            }
            if (!any) return new Column { Name = name, Kind = ColKind.Int, Size = 4 };
            if (allInt) return new Column { Name = name, Kind = ColKind.Int, Size = fitsInt ? 4 : 8 };
            if (allNum) return new Column { Name = name, Kind = ColKind.Float, Size = 8 };
            if (allDate) return new Column { Name = name, Kind = ColKind.DateTime };
            if (allBlob) return new Column { Name = name, Kind = ColKind.Binary };
            return new Column { Name = name, Kind = ColKind.String };
        }
    }

    internal static class Values
    {
        private static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF",
            "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd HH:mm:ss", "yyyyMMdd", "yyyy-MM-dd HH:mm:ss.FFFFFFFZ", "HH:mm:ss.FFFFFFF", "HH:mm:ss",
        };

        public static string FormatDate(DateTime d)
        {
            return d.ToString(d.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        public static string FormatTime(TimeSpan t)
        {
            return new DateTime(1900, 1, 1).Add(t).ToString("HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture).TrimEnd('.');
        }

        public static bool LooksLikeDate(string s)
        {
            return s.Length >= 19 && s.Length <= 27 && s[4] == '-' && s[7] == '-' && s[10] == ' ' && s[13] == ':'
                && DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
        }

        public static DateTime ParseDate(string s)
        {
            s = s.Trim();
            DateTime d;
            if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
            {
                if (s.Length <= 16 && s.IndexOf('-') < 0 && s.IndexOf(':') > 0) // a time alone
                    return new DateTime(1900, 1, 1).Add(d.TimeOfDay);
                return d;
            }
            return DateTime.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>A stored value (long, double, string, byte[] or null) as the CLR value of column c.</summary>
        public static object ToClr(Column c, object v)
        {
            if (v == null || v is DBNull) return null;
            switch (c.Kind)
            {
                case ColKind.Int:
                    // Int columns give long whatever their Size, and Float columns below give
                    // double even for real; SqlClient reads int, smallint, tinyint and real as
                    // Int32, Int16, Byte and Single.
                    if (v is long) return v;
                    if (v is double dd) return (long)dd;
                    // A string that parses as no number or bool gives 0 in this stub, where SQL
                    // Server raises a conversion error.
                    if (v is string s1) { long r; if (long.TryParse(s1.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out r)) return r; decimal dm; if (decimal.TryParse(s1.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out dm)) return (long)dm; if (bool.TryParse(s1, out bool b1)) return b1 ? 1L : 0L; return 0L; }
                    return 0L;
                case ColKind.Bit:
                    if (v is long l) return l != 0;
                    if (v is double d2) return d2 != 0;
                    if (v is string s2) { bool b; if (bool.TryParse(s2, out b)) return b; return s2.Trim() != "0" && s2.Trim().Length > 0; }
                    return false;
                case ColKind.Float:
                    if (v is double) return v;
                    if (v is long l2) return (double)l2;
                    return double.Parse(v.ToString(), CultureInfo.InvariantCulture);
                case ColKind.Decimal:
                    if (v is long l3) return (decimal)l3;
                    if (v is double d3) return (decimal)d3;
                    return decimal.Parse(v.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture);
                case ColKind.DateTime:
                    if (v is string s4) return ParseDate(s4);
                    if (v is double jd) return new DateTime(1900, 1, 1).AddDays(jd);
                    if (v is long ld) return new DateTime(1900, 1, 1).AddDays(ld);
                    return null;
                case ColKind.Time:
                    if (v is string s5) return ParseDate(s5).TimeOfDay;
                    return TimeSpan.Zero;
                case ColKind.Guid:
                    if (v is byte[] gb && gb.Length == 16) return new Guid(gb);
                    return new Guid(v.ToString());
                case ColKind.String:
                    if (v is string) return v;
                    if (v is double d6) return d6.ToString("R", CultureInfo.InvariantCulture);
                    if (v is byte[] sb) return Encoding.UTF8.GetString(sb);
                    return Convert.ToString(v, CultureInfo.InvariantCulture);
                case ColKind.Binary:
                    if (v is byte[]) return v;
                    if (v is string s7) return Encoding.UTF8.GetBytes(s7);
                    return BitConverter.GetBytes(Convert.ToInt64(v));
            }
            return v;
        }
    }
}
