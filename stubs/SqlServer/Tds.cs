// TDS encoding for the SQL Server stand-in: reading client messages, writing tokens and typed values.
using System.Globalization;
using System.Text;

// Reads a client message; TypeInfo/Value read the parameter and bulk-load types SqlClient sends.
class Rd
{
    public readonly byte[] B;
    public int P;
    public Rd(byte[] b) { B = b; }
    public bool End => P >= B.Length;
    public byte U8() => B[P++];
    public int U16() { P += 2; return BitConverter.ToUInt16(B, P - 2); }
    public byte[] Bytes(int n) { P += n; return B[(P - n)..P]; }
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    public void SkipHeaders() => P += BitConverter.ToInt32(B, P);  // ALL_HEADERS (transaction descriptor)

    // (type, length, precision, scale)
    public (byte, int, byte, byte) TypeInfo()
    {
        byte t = U8();
        switch (t)
        {
            case 0x26: case 0x68: case 0x6F: return (t, U8(), 0, 0);  // int, bit, datetime
            case 0x6A: case 0x6C: return (t, U8(), U8(), U8());  // decimal, numeric
            case 0xE7: { int l = U16(); P += 5; return (t, l, 0, 0); }  // nvarchar
            // int, bit, datetime as SqlBulkCopy sends them for NOT NULL columns: the nullable type, length negated
            case 0x38: return (0x26, -4, 0, 0);
            case 0x32: return (0x68, -1, 0, 0);
            case 0x3D: return (0x6F, -8, 0, 0);
            // Only the types above are read. Any other type the client sends fails the request,
            // whereas SQL Server accepts all of its types.
            default: throw new Exception($"TDS type 0x{t:X2} not supported by the stand-in.");
        }
    }

    public object Value((byte T, int Len, byte P, byte S) t)
    {
        if (t.T == 0xE7)
        {
            byte[] b;
            if (t.Len == 0xFFFF)  // PLP (max types): total length, then chunks up to a zero-length one
            {
                if (BitConverter.ToUInt64(B, P) == ulong.MaxValue) { P += 8; return null; }
                P += 8;
                var ms = new MemoryStream();
                for (int n; (n = BitConverter.ToInt32(B, P)) != 0; P += 4) ms.Write(Bytes(n + 4), 4, n);
                P += 4;
                b = ms.ToArray();
            }
            else { int n = U16(); if (n == 0xFFFF) return null; b = Bytes(n); }
            return Encoding.Unicode.GetString(b);
        }
        int len = t.Len < 0 ? -t.Len : U8();
        if (len == 0) return null;
        var v = Bytes(len);
        switch (t.T)
        {
            case 0x26: return len == 4 ? BitConverter.ToInt32(v) : BitConverter.ToInt64(v);
            case 0x68: return v[0] != 0;
            case 0x6F: return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(v, 4) / 0.3));
            default:  // decimal/numeric: sign, little-endian magnitude
                var m = new int[3];
                for (int i = 1; i < len && i <= 12; i++) m[(i - 1) / 4] |= v[i] << 8 * ((i - 1) % 4);
                return new decimal(m[0], m[1], m[2], v[0] == 0, t.S);
        }
    }
}

// Builds a server message: tokens and values.
class Wr : BinaryWriter
{
    public static readonly byte[] Coll = { 0x09, 0x04, 0xD0, 0x00, 0x34 };  // SQL_Latin1_General_CP1_CI_AS
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public Wr() : base(new MemoryStream()) { }
    public byte[] Bytes() { Flush(); return ((MemoryStream)BaseStream).ToArray(); }
    public void Str(string s) => Write(Encoding.Unicode.GetBytes(s));
    public void B(string s) { Write((byte)s.Length); Str(s); }

    // A token with a 2-byte length before its body.
    public void Tok(byte token, Action<Wr> body)
    {
        var t = new Wr();
        body(t);
        var b = t.Bytes();
        Write(token); Write((ushort)b.Length); Write(b);
    }

    public void Done(byte token, int status, ushort cmd, long count) { Write(token); Write((ushort)status); Write(cmd); Write(count); }

    public void Error(string msg)
    {
        if (Program.Verbose) Console.WriteLine("error: " + msg);
        Tok(0xAA, t => { t.Write(50000); t.Write((byte)1); t.Write((byte)16); t.Write((ushort)msg.Length); t.Str(msg); t.B("standin"); t.B(""); t.Write(1); });
    }

    // A statement's outcome: COLMETADATA + ROWs + DONE(count), or DONE with the DML row count (none under NOCOUNT).
    public void Result(Outcome o, byte done, bool nocount = false)
    {
        if (o.Cols == null) { if (o.Cmd != 0) Done(done, nocount ? 1 : 0x11, o.Cmd, o.Count); return; }
        Write((byte)0x81); Write((ushort)o.Cols.Length);
        foreach (var c in o.Cols) { Write(0); Write((ushort)((c.Null ? 1 : 0) | (c.Ident ? 0x10 : 0))); TypeInfo(c); B(c.Name); }
        foreach (var row in o.Rows)
        {
            Write((byte)0xD1);
            for (int i = 0; i < row.Length; i++) Value(o.Cols[i], row[i]);
        }
        Done(done, 0x11, 0xC1, o.Rows.Count);
    }

    public void ReturnValue(int ordinal, string name, Col c, object v)
    {
        Write((byte)0xAC); Write((ushort)ordinal); B(name); Write((byte)1); Write(0); Write((ushort)1);
        TypeInfo(c); Value(c, v);
    }

    public static Col ColOf((byte T, int Len, byte P, byte S) t) => t.T switch
    {
        0x26 => new Col { K = 'i', Len = Math.Abs(t.Len) },
        0x68 => new Col { K = 'b' },
        0x6A or 0x6C => new Col { K = 'd', P = t.P, S = t.S },
        0x6F => new Col { K = 't' },
        _ => new Col { Len = t.Len == 0xFFFF ? 4000 : t.Len / 2 }
    };

    void TypeInfo(Col c)
    {
        switch (c.K)
        {
            case 'i': Write((byte)0x26); Write((byte)c.Len); break;
            case 'b': Write((byte)0x68); Write((byte)1); break;
            case 't': Write((byte)0x6F); Write((byte)8); break;
            case 'd': Write((byte)0x6A); Write((byte)17); Write(c.P); Write(c.S); break;  // 17: SqlBulkCopy writes 16-byte magnitudes
            default: Write((byte)0xE7); Write((ushort)(c.Len * 2)); Write(Coll); break;
        }
    }

    void Value(Col c, object v)
    {
        if (v == null) { if (c.K == 's') Write((ushort)0xFFFF); else Write((byte)0); return; }
        switch (c.K)
        {
            case 'i': var l = Convert.ToInt64(v, Inv); if (c.Len == 8) { Write((byte)8); Write(l); } else { Write((byte)4); Write((int)l); } break;
            case 'b': Write((byte)1); Write((byte)(Convert.ToDecimal(v, Inv) != 0 ? 1 : 0)); break;
            case 't':
                var d = v is DateTime dt ? dt : DateTime.Parse((string)v, Inv);
                var ticks = (long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                Write((byte)8); Write((int)(d.Date - new DateTime(1900, 1, 1)).TotalDays + (int)(ticks / 25920000)); Write((uint)(ticks % 25920000));
                break;
            case 'd':
                var m = Math.Round(v switch { double f => (decimal)f, string s => decimal.Parse(s, NumberStyles.Float, Inv), _ => Convert.ToDecimal(v, Inv) }, c.S);
                var bits = decimal.GetBits(decimal.Truncate(Math.Abs(m) * (decimal)Math.Pow(10, c.S)));
                var mag = new byte[16];
                for (int i = 0; i < 12; i++) mag[i] = (byte)(bits[i / 4] >> 8 * (i % 4));
                Write((byte)17); Write((byte)(m < 0 ? 0 : 1)); Write(mag);
                break;
            default: var str = Convert.ToString(v, Inv); Write((ushort)(str.Length * 2)); Str(str); break;
        }
    }
}
