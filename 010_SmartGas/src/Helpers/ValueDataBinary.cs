using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using EvmeLix;
using SmartGas.Objects;

namespace SmartGas.Helpers
{
    [Serializable]
    public class ByteDataBinary : IDataBinary<Byte>
    {
        public Byte Decode(byte[] data) { return data[0]; }
        public byte[] Encode(Byte val) { return new byte[] { val }; }
        public Byte DecodeStr(string val) { return Byte.Parse(val); }
        public string EncodeStr(Byte val) { return val.ToString(); }
    }

    [Serializable]
    public class BoolDataBinary : IDataBinary<bool>
    {
        /// <summary>
        /// Any non-zero first byte reads as true.
        /// </summary>
        public bool Decode(byte[] data) { return data[0] != 0; }
        public byte[] Encode(bool val) { return new byte[] { (byte)(val ? 1 : 0) }; }
        public bool DecodeStr(string val) { return val.Trim() == "1" || (val.Trim() != "0" && bool.Parse(val)); }
        public string EncodeStr(bool val) { return val.ToString(); }
    }

    /// <summary>
    /// A time as 32-bit seconds since 1970-01-01.
    /// </summary>
    [Serializable]
    public class DateTimeDataBinary : IDataBinary<DateTime>
    {
        const string format = "yyyy-MM-dd HH:mm:ss";
        public DateTime Decode(byte[] data) { return data.GetTimeFromRawSeconds(); }
        public byte[] Encode(DateTime val) { return SmartGasTimeHelpers.GetRawSecondsFrom1970(val); }
        public DateTime DecodeStr(string val) { return DateTime.Parse(val, CultureInfo.InvariantCulture); }
        public string EncodeStr(DateTime val) { return val.ToString(format, CultureInfo.InvariantCulture); }
    }

    /// <summary>
    /// An unsigned 32-bit counter scaled by the power of ten that the units object gives.
    /// </summary>
    [Serializable]
    public class DoubleUInt32DataBinary : IDataBinary<Double>, IUnitable
    {
        readonly DoubleInt32DataBinary scale;

        public DoubleUInt32DataBinary(ObjVal<SmartGasUnits> units, UnitsMode unitsM)
        {
            scale = new DoubleInt32DataBinary(units, unitsM);
        }

        public ObjVal<SmartGasUnits> Units { get { return scale.Units; } }
        public string Format { get { return scale.Format; } }
        public Double Decode(byte[] data) { return BitConverter.ToUInt32(data, 0) * Math.Pow(10, scale.Exp); }
        public byte[] Encode(Double val) { return BitConverter.GetBytes(Convert.ToUInt32(val * Math.Pow(10, -1 * scale.Exp))); }
        public Double DecodeStr(string val) { return scale.DecodeStr(val); }
        public string EncodeStr(Double val) { return scale.EncodeStr(val); }
        public double GetMax() { return Decode(BitConverter.GetBytes(UInt32.MaxValue)); }
    }

    /// <summary>
    /// An unsigned 16-bit value scaled by the power of ten that the units object gives.
    /// </summary>
    [Serializable]
    public class FloatUInt16DataBinary : IDataBinary<float>, IUnitable
    {
        readonly DoubleInt32DataBinary scale;

        public FloatUInt16DataBinary(ObjVal<SmartGasUnits> units, UnitsMode unitsM)
        {
            scale = new DoubleInt32DataBinary(units, unitsM);
        }

        public ObjVal<SmartGasUnits> Units { get { return scale.Units; } }
        public string Format { get { return scale.Format; } }
        public float Decode(byte[] data) { return (float)(BitConverter.ToUInt16(data, 0) * Math.Pow(10, scale.Exp)); }
        public byte[] Encode(float val) { return BitConverter.GetBytes(Convert.ToUInt16(val * Math.Pow(10, -1 * scale.Exp))); }
        public float DecodeStr(string val) { return (float)scale.DecodeStr(val); }
        public string EncodeStr(float val) { return scale.EncodeStr(val); }
        public double GetMax() { return Decode(BitConverter.GetBytes(UInt16.MaxValue)); }
    }

    /// <summary>
    /// The energy counter: a plain unsigned 32-bit number.
    /// </summary>
    [Serializable]
    public class UInt32EnergyDataBinary : UInt32DataBinary
    {
    }

    /// <summary>
    /// Bytes shown as hex text; a text of fewer than minLen or more than maxLen bytes is refused.
    /// </summary>
    [Serializable]
    public class HexDataBinary : IDataBinary<string>
    {
        readonly int minLen;
        readonly int maxLen;

        public HexDataBinary(int minLen = 0, int maxLen = int.MaxValue)
        {
            this.minLen = minLen;
            this.maxLen = maxLen;
        }

        public string Decode(byte[] data) { return data.GetBytesToString(); }

        public byte[] Encode(string val)
        {
            byte[] data = (val ?? "").Replace(" ", "").GetStringToBytes();
            if (data.Length < minLen || data.Length > maxLen)
                throw new ArgumentOutOfRangeException("val", string.Format("Oczekiwano od {0} do {1} bajtów", minLen, maxLen));
            return data;
        }

        public string DecodeStr(string val) { return Decode(Encode(val)); }
        public string EncodeStr(string val) { return val; }
    }

    /// <summary>
    /// Text in the given encoding (ASCII by default); trailing zero bytes are dropped.
    /// </summary>
    [Serializable]
    public class AsciiDataBinary : IDataBinary<string>
    {
        readonly int codePage;

        public AsciiDataBinary()
            : this(Encoding.ASCII)
        {
        }

        public AsciiDataBinary(Encoding encoding)
        {
            codePage = encoding.CodePage;
        }

        public string Decode(byte[] data) { return Encoding.GetEncoding(codePage).GetString(data).TrimEnd('\0'); }
        public byte[] Encode(string val) { return Encoding.GetEncoding(codePage).GetBytes(val ?? ""); }
        public string DecodeStr(string val) { return val; }
        public string EncodeStr(string val) { return val; }
    }

    /// <summary>
    /// Digits packed two to a byte, first digit in the high nibble, filled up to the fixed length
    /// with 0xF nibbles.
    /// </summary>
    [Serializable]
    public class BCDDataBinary : IDataBinary<string>
    {
        readonly int length;

        public BCDDataBinary(int length)
        {
            this.length = length;
        }

        public virtual string Decode(byte[] data)
        {
            var sb = new StringBuilder();
            foreach (byte b in data)
            {
                foreach (int nibble in new[] { b >> 4, b & 0x0F })
                {
                    if (nibble > 9)
                        return sb.ToString();
                    sb.Append((char)('0' + nibble));
                }
            }
            return sb.ToString();
        }

        public virtual byte[] Encode(string val)
        {
            val = val ?? "";
            if (val.Length > length * 2 || val.Any(c => c < '0' || c > '9'))
                throw new FormatException("Oczekiwano najwyżej " + length * 2 + " cyfr: " + val);
            byte[] result = Enumerable.Repeat((byte)0xFF, length).ToArray();
            for (int i = 0; i < val.Length; i++)
            {
                int digit = val[i] - '0';
                result[i / 2] = i % 2 == 0 ? (byte)((digit << 4) | 0x0F) : (byte)((result[i / 2] & 0xF0) | digit);
            }
            return result;
        }

        public string DecodeStr(string val) { return val; }
        public string EncodeStr(string val) { return val; }
    }

    /// <summary>
    /// A list of object ids, 16-bit little-endian each; as text, hex ids separated by spaces.
    /// </summary>
    [Serializable]
    public class ObjDefinitionsBinary : IDataBinary<ushort[]>
    {
        public ushort[] Decode(byte[] data)
        {
            var result = new ushort[data.Length / 2];
            for (int i = 0; i < result.Length; i++)
                result[i] = BitConverter.ToUInt16(data, i * 2);
            return result;
        }

        public byte[] Encode(ushort[] val)
        {
            return (val ?? new ushort[0]).SelectMany(BitConverter.GetBytes).ToArray();
        }

        public ushort[] DecodeStr(string val)
        {
            return val.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => ushort.Parse(s.Replace("0x", ""), NumberStyles.HexNumber)).ToArray();
        }

        public string EncodeStr(ushort[] val)
        {
            return string.Join(" ", (val ?? new ushort[0]).Select(v => "0x" + v.ToString("x3")));
        }
    }
}
