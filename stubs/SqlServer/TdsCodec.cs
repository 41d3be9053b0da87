// Stand-in for SQL Server: reading RPC parameters and writing TDS tokens (COLMETADATA, ROW,
// DONE, ERROR, ENVCHANGE, LOGINACK, RETURNSTATUS, RETURNVALUE).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// TdsReader walks one byte array with a single cursor, so a parameter must be read in order:
    /// Param reads the name, then the status flag, then the type info, then the value, and the
    /// value decoder branches on the type byte read just before it. TokenWriter adds each reply
    /// token to one memory stream. A token that carries a two-byte length is first built in a
    /// nested writer, so its size is known before the body is written. Decoded numbers come back
    /// only as long or double, and missing values come back as null.
    /// </summary>
    internal sealed class TdsReader
    {
        private readonly byte[] _b;
        private int _p;

        public TdsReader(byte[] b, int pos) { _b = b; _p = pos; }
        public bool End => _p >= _b.Length;
        public int Pos { get => _p; set => _p = value; }
        public byte Peek() => _b[_p];
        public byte Byte() => _b[_p++];
        public int UInt16() { int v = BitConverter.ToUInt16(_b, _p); _p += 2; return v; }
        public uint UInt32() { uint v = BitConverter.ToUInt32(_b, _p); _p += 4; return v; }
        public int Int32() { int v = BitConverter.ToInt32(_b, _p); _p += 4; return v; }
        public ulong UInt64() { ulong v = BitConverter.ToUInt64(_b, _p); _p += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(_b, _p, r, 0, n); _p += n; return r; }
        public string Chars(int n) { string s = Encoding.Unicode.GetString(_b, _p, n * 2); _p += n * 2; return s; }
        public string BVarChar() => Chars(Byte());

        public RpcParam Param()
        {
            var p = new RpcParam { Name = BVarChar() };
            p.Output = (Byte() & 0x01) != 0;
            ReadTypeInfo(p);
            p.Value = ReadValue(p);
            return p;
        }

        public void ReadTypeInfo(RpcParam p)
        {
            p.TdsType = Byte();
            switch (p.TdsType)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: // INTN BITN FLTN MONEYN DATETIMN GUIDN
                    p.MaxLen = Byte(); break;
                case 0x6A: case 0x6C: // DECIMALN NUMERICN
                    p.MaxLen = Byte(); p.Precision = Byte(); p.Scale = Byte(); break;
                case 0x28: // DATE
                    break;
                case 0x29: case 0x2A: case 0x2B: // TIME DATETIME2 DATETIMEOFFSET
                    p.Scale = Byte(); break;
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: // NVARCHAR VARCHAR NCHAR CHAR
                    p.MaxLen = UInt16(); Bytes(5); break;
                case 0xA5: case 0xAD: // VARBINARY BINARY
                    p.MaxLen = UInt16(); break;
                case 0x23: case 0x63: // TEXT NTEXT
                    p.MaxLen = Int32(); Bytes(5); break;
                case 0x22: // IMAGE
                    p.MaxLen = Int32(); break;
                case 0x30: case 0x32: case 0x34: case 0x38: case 0x7F: case 0x3E: case 0x3B: case 0x3D: case 0x3A: case 0x7A: case 0x3C: case 0x1F:
                    break; // fixed-length types
                case 0xF1: // XML
                    if (Byte() != 0) { BVarChar(); BVarChar(); Chars(UInt16()); }
                    p.MaxLen = 0xFFFF; break;
                default:
                    // Types not listed here, such as table-valued or sql_variant parameters, throw
                    // in this stub, while SQL Server accepts them.
                    throw new NotSupportedException("TDS parameter type 0x" + p.TdsType.ToString("X2"));
            }
        }

        public object Value(RpcParam p) => ReadValue(p);

        private object ReadValue(RpcParam p)
        {
            switch (p.TdsType)
            {
                case 0x30: return (long)Byte();
                case 0x32: return (long)(Byte() != 0 ? 1 : 0);
                case 0x34: return (long)(short)UInt16();
                case 0x38: return (long)Int32();
                case 0x7F: return (long)UInt64();
                case 0x3E: return BitConverter.ToDouble(Bytes(8), 0);
                case 0x3B: return (double)BitConverter.ToSingle(Bytes(4), 0);
                case 0x3D: return Values.FormatDate(ReadDateTime(8));
                case 0x3A: return Values.FormatDate(ReadDateTime(4));
                case 0x26: case 0x68:
                    {
                        int n = Byte();
                        switch (n)
                        {
                            case 0: return null;
                            case 1: return (long)Byte();
                            case 2: return (long)(short)UInt16();
                            case 4: return (long)Int32();
                            default: return (long)UInt64();
                        }
                    }
                case 0x6D:
                    {
                        int n = Byte();
                        if (n == 0) return null;
                        return n == 4 ? (double)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
                    }
                case 0x6E:
                    {
                        int n = Byte();
                        if (n == 0) return null;
                        long v = n == 4 ? Int32() : ((long)(uint)Int32() << 32) | UInt32();
                        return (double)(v / 10000m);
                    }
                case 0x6F:
                    {
                        int n = Byte();
                        if (n == 0) return null;
                        return Values.FormatDate(ReadDateTime(n));
                    }
                case 0x24:
                    {
                        int n = Byte();
                        if (n == 0) return null;
                        return new Guid(Bytes(16)).ToString().ToUpperInvariant();
                    }
                case 0x6A: case 0x6C:
                    {
                        int n = Byte();
                        if (n == 0) return null;
                        bool pos = Byte() == 1;
                        var mag = Bytes(n - 1);
                        var big = new System.Numerics.BigInteger(Concat(mag, new byte[] { 0 }));
                        decimal d = (decimal)big;
                        for (int i = 0; i < p.Scale; i++) d /= 10;
                        if (!pos) d = -d;
                        if (p.Scale == 0 && d >= long.MinValue && d <= long.MaxValue) return (long)d;
                        return (double)d;
                    }
                case 0x28:
                    {
                        int n = Byte();
                        if (n == 0) return null;
                        var b = Bytes(3);
                        int days = b[0] | (b[1] << 8) | (b[2] << 16);
                        return Values.FormatDate(new DateTime(1, 1, 1).AddDays(days));
                    }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int n = Byte();
                        if (n == 0) return null;
                        int tlen = p.Scale <= 2 ? 3 : p.Scale <= 4 ? 4 : 5;
                        var tb = Bytes(tlen);
                        long t = 0;
                        for (int i = tlen - 1; i >= 0; i--) t = (t << 8) | tb[i];
                        for (int i = p.Scale; i < 7; i++) t *= 10;
                        if (p.TdsType == 0x29)
                            return Values.FormatTime(new TimeSpan(t));
                        var db = Bytes(3);
                        int days = db[0] | (db[1] << 8) | (db[2] << 16);
                        if (p.TdsType == 0x2B) Bytes(2);
                        return Values.FormatDate(new DateTime(1, 1, 1).AddDays(days).AddTicks(t));
                    }
                case 0xE7: case 0xEF:
                    {
                        var b = p.MaxLen == 0xFFFF ? Plp() : ShortBytes();
                        return b == null ? null : Encoding.Unicode.GetString(b);
                    }
                case 0xA7: case 0xAF:
                    {
                        var b = p.MaxLen == 0xFFFF ? Plp() : ShortBytes();
                        return b == null ? null : Encoding.GetEncoding(1252).GetString(b);
                    }
                case 0xA5: case 0xAD:
                    return p.MaxLen == 0xFFFF ? Plp() : ShortBytes();
                case 0xF1:
                    {
                        var b = Plp();
                        return b == null ? null : Encoding.Unicode.GetString(b);
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        int n = Int32();
                        if (n < 0) return null;
                        var b = Bytes(n);
                        if (p.TdsType == 0x22) return b;
                        return p.TdsType == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.GetEncoding(1252).GetString(b);
                    }
            }
            throw new NotSupportedException("TDS parameter type 0x" + p.TdsType.ToString("X2"));
        }

        private static byte[] Concat(byte[] a, byte[] b)
        {
            var r = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, r, 0, a.Length);
            Buffer.BlockCopy(b, 0, r, a.Length, b.Length);
            return r;
        }

        private DateTime ReadDateTime(int n)
        {
            if (n == 4)
            {
                int days = UInt16();
                int mins = UInt16();
                return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins);
            }
            int d = Int32();
            uint ticks = UInt32();
            return new DateTime(1900, 1, 1).AddDays(d).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
        }

        private byte[] ShortBytes()
        {
            int n = UInt16();
            return n == 0xFFFF ? null : Bytes(n);
        }

        private byte[] Plp()
        {
            ulong total = UInt64();
            if (total == 0xFFFFFFFFFFFFFFFFUL)
                return null;
            var ms = new MemoryStream();
            while (true)
            {
                int n = Int32();
                if (n == 0)
                    break;
                ms.Write(_b, _p, n);
                _p += n;
            }
            return ms.ToArray();
        }
    }

    /// <summary>Writes the tokens of one server reply.</summary>
    internal sealed class TokenWriter
    {
        public const byte TOKEN_DONE = 0xFD, TOKEN_DONEPROC = 0xFE, TOKEN_DONEINPROC = 0xFF;
        public const int DONE_MORE = 0x1, DONE_ERROR = 0x2, DONE_INXACT = 0x4, DONE_COUNT = 0x10, DONE_ATTN = 0x20;

        private readonly MemoryStream _ms = new MemoryStream();

        public byte[] ToArray() => _ms.ToArray();
        public long Length => _ms.Length;

        public void B(byte v) => _ms.WriteByte(v);
        public void U16(int v) { B((byte)v); B((byte)(v >> 8)); }
        public void I32(int v) => Raw(BitConverter.GetBytes(v));
        public void I64(long v) => Raw(BitConverter.GetBytes(v));
        public void Raw(byte[] b) => _ms.Write(b, 0, b.Length);
        public void BVarChar(string s) { s = s ?? ""; B((byte)s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s = s ?? ""; U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

        private void WithLength(Action<TokenWriter> body)
        {
            var inner = new TokenWriter();
            body(inner);
            var b = inner.ToArray();
            U16(b.Length);
            Raw(b);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            B(0xE3);
            WithLength(t => { t.B(type); t.BVarChar(newValue); t.BVarChar(oldValue); });
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            B(0xE3);
            WithLength(t => { t.B(type); t.B((byte)newValue.Length); t.Raw(newValue); t.B((byte)oldValue.Length); t.Raw(oldValue); });
        }

        public void LoginAck(uint tdsVersion, string progName)
        {
            B(0xAD);
            WithLength(t =>
            {
                t.B(1);
                t.B((byte)(tdsVersion >> 24)); t.B((byte)(tdsVersion >> 16)); t.B((byte)(tdsVersion >> 8)); t.B((byte)tdsVersion);
                t.BVarChar(progName);
                // The server version bytes are fixed here, while SQL Server reports its own build.
                t.B(15); t.B(0); t.B(0x07); t.B(0xD0);
            });
        }

        public void Error(int number, byte severity, string message)
        {
            B(0xAA);
            WithLength(t =>
            {
                t.I32(number);
                t.B(1);
                t.B(severity);
                t.UsVarChar(message);
                // The server name, procedure name and line number are fixed here. SQL Server
                // instead fills in its own name and the procedure and line that raised the error.
                t.BVarChar("127.0.0.1");
                t.BVarChar("");
                t.I32(1);
            });
        }

        public void Done(byte token, int status, int curCmd, long rows)
        {
            B(token);
            U16(status);
            U16(curCmd);
            I64(rows);
        }

        public void ReturnStatus(int v)
        {
            B(0x79);
            I32(v);
        }

        public void ColMetadata(IList<Column> cols)
        {
            B(0x81);
            U16(cols.Count);
            foreach (var c in cols)
            {
                I32(0); // user type
                // Every column is reported as nullable, with user type 0. SQL Server reports each
                // column's real nullability.
                U16(c.Identity ? 0x11 : 0x09); // nullable, updateable (, identity)
                TypeInfo(c);
                BVarChar(c.Name);
            }
        }

        public void ReturnValue(int ordinal, string name, Column c, object value)
        {
            B(0xAC);
            U16(ordinal);
            BVarChar(name);
            B(0x01);
            I32(0);
            U16(0x09);
            TypeInfo(c);
            Value(c, value);
        }

        private void TypeInfo(Column c)
        {
            switch (c.Kind)
            {
                case ColKind.Int: B(0x26); B((byte)c.Size); break;
                case ColKind.Bit: B(0x68); B(1); break;
                case ColKind.Float: B(0x6D); B((byte)c.Size); break;
                // Decimals always use the 17-byte length here. SQL Server picks 5, 9, 13 or 17
                // bytes from the precision.
                case ColKind.Decimal: B(0x6A); B(17); B((byte)c.Precision); B((byte)c.Scale); break;
                case ColKind.DateTime: B(0x6F); B(8); break;
                // Time columns always go out with scale 7 and five bytes here, while SQL Server
                // sends the column's declared scale.
                case ColKind.Time: B(0x29); B(7); break;
                case ColKind.Guid: B(0x24); B(16); break;
                // Every string column goes out as nvarchar(max) with one fixed collation, whatever
                // its source type. SQL Server sends each column's declared type, length and
                // collation.
                case ColKind.String: B(0xE7); U16(0xFFFF); Raw(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
                case ColKind.Binary: B(0xA5); U16(0xFFFF); break;
            }
        }

        public void Row(IList<Column> cols, object[] row)
        {
            B(0xD1);
            for (int i = 0; i < cols.Count; i++)
                Value(cols[i], row[i]);
        }

        private void Value(Column c, object v)
        {
            v = Values.ToClr(c, v);
            switch (c.Kind)
            {
                case ColKind.Int:
                    if (v == null) { B(0); break; }
                    B((byte)c.Size);
                    long l = (long)v;
                    if (c.Size == 1) B((byte)l);
                    else if (c.Size == 2) U16((int)l);
                    else if (c.Size == 4) I32((int)l);
                    else I64(l);
                    break;
                case ColKind.Bit:
                    if (v == null) { B(0); break; }
                    B(1); B((byte)((bool)v ? 1 : 0));
                    break;
                case ColKind.Float:
                    if (v == null) { B(0); break; }
                    B((byte)c.Size);
                    if (c.Size == 4) Raw(BitConverter.GetBytes((float)(double)v)); else Raw(BitConverter.GetBytes((double)v));
                    break;
                case ColKind.Decimal:
                    {
                        if (v == null) { B(0); break; }
                        decimal d = Math.Round((decimal)v, c.Scale);
                        B(17);
                        B((byte)(d < 0 ? 0 : 1));
                        decimal a = Math.Abs(d);
                        for (int i = 0; i < c.Scale; i++) a *= 10;
                        var big = new System.Numerics.BigInteger(decimal.Truncate(a));
                        var mag = big.ToByteArray();
                        var buf = new byte[16];
                        Buffer.BlockCopy(mag, 0, buf, 0, Math.Min(16, mag.Length));
                        Raw(buf);
                        break;
                    }
                case ColKind.DateTime:
                    {
                        if (v == null) { B(0); break; }
                        var dt = (DateTime)v;
                        var baseDate = new DateTime(1900, 1, 1);
                        int days = (int)Math.Floor((dt - baseDate).TotalDays);
                        var tod = dt - baseDate.AddDays(days);
                        B(8);
                        I32(days);
                        I32((int)Math.Round(tod.TotalMilliseconds * 0.3));
                        break;
                    }
                case ColKind.Time:
                    {
                        if (v == null) { B(0); break; }
                        long t = ((TimeSpan)v).Ticks;
                        B(5);
                        for (int i = 0; i < 5; i++) { B((byte)t); t >>= 8; }
                        break;
                    }
                case ColKind.Guid:
                    if (v == null) { B(0); break; }
                    B(16); Raw(((Guid)v).ToByteArray());
                    break;
                case ColKind.String:
                    Plp(v == null ? null : Encoding.Unicode.GetBytes((string)v));
                    break;
                case ColKind.Binary:
                    Plp((byte[])v);
                    break;
            }
        }

        private void Plp(byte[] b)
        {
            if (b == null) { I64(-1); return; }
            I64(b.Length);
            if (b.Length > 0) { I32(b.Length); Raw(b); }
            I32(0);
        }
    }
}
