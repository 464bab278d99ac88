using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using EvmeLix.Factories;

namespace EvmeLix
{
    /// <summary>
    /// Odczyt pól danych protokołu GazModem (liczby little-endian, napisy zakończone zerem w cp1250)
    /// </summary>
    public interface IGazModemReader : IDisposable
    {
        Stream BaseStream { get; }
        byte GetByte();
        byte[] GetBytes(int count);
        UInt16 GetWordValue();
        UInt32 GetDWordValue();
        sbyte GetShortInt();
        bool GetBoolean();
        string GetASCIIZValue();
        string[] GetASCIIZValues();
        DateTime? GetDateTime(GMDateTime timeType);
        object GetValue(GMDataType type);
    }

    /// <summary>
    /// Zapis pól danych protokołu GazModem
    /// </summary>
    public interface IGazModemWriter : IDisposable
    {
        byte[] RawData { get; }
        void WriteByte(byte value);
        void WriteBytes(byte[] value);
        void WriteWordValue(UInt16 value);
        void WriteDWordValue(UInt32 value);
        void WriteUInt64Value(UInt64 value);
        void WriteShortInt(sbyte value);
        void WriteShortReal(float value);
        void WriteBoolean(bool value);
        void WriteZTStringValue(string value);
        void WriteZTStrings(params string[] values);
        void WriteDateTime(GMDateTime timeType, DateTime value);
        void WriteValue(GMDataType type, object value, IFormatProvider provider = null);
    }

    class GazModemReader : IGazModemReader
    {
        internal static readonly Encoding TextEncoding = Encoding.GetEncoding(1250);
        BinaryReader rd;

        public GazModemReader(byte[] data, int offset)
        {
            BaseStream = new MemoryStream(data, offset, data.Length - offset, false);
            rd = new BinaryReader(BaseStream);
        }

        public Stream BaseStream { get; private set; }

        public void Dispose()
        {
            rd.Dispose();
        }

        public byte GetByte() { return rd.ReadByte(); }

        public byte[] GetBytes(int count)
        {
            var ret = rd.ReadBytes(count);
            if (ret.Length < count) throw new EndOfStreamException();
            return ret;
        }

        public UInt16 GetWordValue() { return rd.ReadUInt16(); }
        public UInt32 GetDWordValue() { return rd.ReadUInt32(); }
        public sbyte GetShortInt() { return rd.ReadSByte(); }
        public bool GetBoolean() { return rd.ReadByte() != 0; }

        public string GetASCIIZValue()
        {
            var bytes = new List<byte>();
            byte b;
            while ((b = rd.ReadByte()) != 0) bytes.Add(b);
            return TextEncoding.GetString(bytes.ToArray());
        }

        /// <summary>
        /// Wszystkie napisy do końca danych
        /// </summary>
        public string[] GetASCIIZValues()
        {
            var ret = new List<string>();
            while (BaseStream.Position < BaseStream.Length) ret.Add(GetASCIIZValue());
            return ret.ToArray();
        }

        public DateTime? GetDateTime(GMDateTime timeType)
        {
            var raw = GetBytes(GazModemReaderWriterFactory.DateTimeLength(timeType));
            return GazModemDeviceTime.ConvertFromRawGMDateTime(raw, timeType);
        }

        public object GetValue(GMDataType type)
        {
            switch (type)
            {
                case GMDataType.CHAR: return rd.ReadSByte();
                case GMDataType.SHORT: return rd.ReadInt16();
                case GMDataType.INT: return rd.ReadInt32();
                case GMDataType.UCHAR: return rd.ReadByte();
                case GMDataType.USHORT: return rd.ReadUInt16();
                case GMDataType.ULONG: return rd.ReadUInt32();
                case GMDataType.FLOAT: return rd.ReadSingle();
                case GMDataType.DOUBLE: return rd.ReadDouble();
                case GMDataType.BOOL: return GetBoolean();
                case GMDataType.MEAS_STATUS: return rd.ReadByte();
                case GMDataType.STRING:
                case GMDataType.BLOCKSTRING:
                case GMDataType.TEXT: return GetASCIIZValue();
                case GMDataType.LONG: return rd.ReadInt64();
                case GMDataType.ULONGLONG: return rd.ReadUInt64();
                case GMDataType.VECTOR_FLOAT:
                    {
                        var ret = new float[rd.ReadByte()];
                        for (int i = 0; i < ret.Length; i++) ret[i] = rd.ReadSingle();
                        return ret;
                    }
                case GMDataType.VECTOR_STRING:
                    {
                        var ret = new string[rd.ReadByte()];
                        for (int i = 0; i < ret.Length; i++) ret[i] = GetASCIIZValue();
                        return ret;
                    }
                default: return null;
            }
        }
    }

    class GazModemWriter : IGazModemWriter
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter wr;

        public GazModemWriter()
        {
            wr = new BinaryWriter(ms);
        }

        public byte[] RawData { get { wr.Flush(); return ms.ToArray(); } }
        public void WriteByte(byte value) { wr.Write(value); }
        public void WriteBytes(byte[] value) { if (value != null) wr.Write(value); }
        public void WriteWordValue(UInt16 value) { wr.Write(value); }
        public void WriteDWordValue(UInt32 value) { wr.Write(value); }
        public void WriteUInt64Value(UInt64 value) { wr.Write(value); }
        public void WriteShortInt(sbyte value) { wr.Write(value); }
        public void WriteShortReal(float value) { wr.Write(value); }
        public void WriteBoolean(bool value) { wr.Write((byte)(value ? 1 : 0)); }

        public void WriteZTStringValue(string value)
        {
            wr.Write(GazModemReader.TextEncoding.GetBytes(value ?? ""));
            wr.Write((byte)0);
        }

        public void WriteZTStrings(params string[] values)
        {
            foreach (var s in values) WriteZTStringValue(s);
        }

        public void WriteDateTime(GMDateTime timeType, DateTime value)
        {
            wr.Write(RawDataFactory.GetData(value, timeType));
        }

        /// <summary>
        /// Text values are read in the given culture (e.g. "1,5" in pl-PL); null means the current one.
        /// </summary>
        public void WriteValue(GMDataType type, object value, IFormatProvider provider = null)
        {
            switch (type)
            {
                case GMDataType.CHAR: wr.Write(Convert.ToSByte(value, provider)); break;
                case GMDataType.SHORT: wr.Write(Convert.ToInt16(value, provider)); break;
                case GMDataType.INT: wr.Write(Convert.ToInt32(value, provider)); break;
                case GMDataType.UCHAR:
                case GMDataType.MEAS_STATUS: wr.Write(Convert.ToByte(value, provider)); break;
                case GMDataType.USHORT: wr.Write(Convert.ToUInt16(value, provider)); break;
                case GMDataType.ULONG: wr.Write(Convert.ToUInt32(value, provider)); break;
                case GMDataType.FLOAT: wr.Write(Convert.ToSingle(value, provider)); break;
                case GMDataType.DOUBLE: wr.Write(Convert.ToDouble(value, provider)); break;
                case GMDataType.BOOL: WriteBoolean(Convert.ToBoolean(value, provider)); break;
                case GMDataType.STRING:
                case GMDataType.BLOCKSTRING:
                case GMDataType.TEXT: WriteZTStringValue(Convert.ToString(value, provider)); break;
                case GMDataType.LONG: wr.Write(Convert.ToInt64(value, provider)); break;
                case GMDataType.ULONGLONG: wr.Write(Convert.ToUInt64(value, provider)); break;
                case GMDataType.VECTOR_FLOAT:
                    {
                        var v = (float[])value;
                        wr.Write((byte)v.Length);
                        foreach (var f in v) wr.Write(f);
                    }
                    break;
                case GMDataType.VECTOR_STRING:
                    {
                        var v = (string[])value;
                        wr.Write((byte)v.Length);
                        WriteZTStrings(v);
                    }
                    break;
            }
        }

        public void Dispose()
        {
            wr.Dispose();
        }
    }
}

namespace EvmeLix.Factories
{
    /// <summary>
    /// Typy wartości GazModem. Kody 0..15 są kodem formatu parametru tablicy DP (DPTable_ParamExtra);
    /// GMTypeNN to nazwy tych samych typów w ramkach GazService.
    /// </summary>
    public enum GMDataType : byte
    {
        NO_VALUE = 0,
        CHAR = 1,
        SHORT = 2,
        INT = 3,
        UCHAR = 4,
        USHORT = 5,
        ULONG = 6,
        FLOAT = 7,
        DOUBLE = 9,
        BOOL = 10,
        MEAS_STATUS = 11,
        STRING = 12,
        LONG = 13,
        ULONGLONG = 14,
        BLOCKSTRING = 16,
        TEXT = 17,
        VECTOR_FLOAT = 18,
        VECTOR_STRING = 19,

        GMType04 = UCHAR,
        GMType09w = USHORT,
        GMType12 = STRING,
        GMType13 = ULONG,
        GMType18 = INT,
        GMType19 = FLOAT,
        GMType22 = BOOL
    }

    public static class GazModemReaderWriterFactory
    {
        public static IGazModemReader CreateGazModemReader(byte[] data, int offset = 0)
        {
            return new GazModemReader(data, offset);
        }

        public static IGazModemWriter CreateGazModemWriter()
        {
            return new GazModemWriter();
        }

        internal static int DateTimeLength(GMDateTime timeType)
        {
            switch (timeType)
            {
                case GMDateTime.FullDateTime: return 6;
                case GMDateTime.RecordedDateTime: return 5;
                default: return 4;
            }
        }
    }

    /// <summary>
    /// Dane zapytań: zakres tablicy (N, I) i daty w formatach GazModem
    /// </summary>
    public static class RawDataFactory
    {
        public static byte[] GetData(byte N, UInt16 I)
        {
            return new byte[] { N, (byte)I, (byte)(I >> 8) };
        }

        /// <summary>
        /// Układ bajtów jak w GazModemDeviceTime: pełna data s,m,h,d,M,r; rejestrowana m,h,d,M,r;
        /// dobowa h,d,M,r; TimeAndDate h,d,M,r
        /// </summary>
        public static byte[] GetData(DateTime time, GMDateTime timeType)
        {
            byte y = (byte)(time.Year % 100);
            switch (timeType)
            {
                case GMDateTime.FullDateTime:
                    return new byte[] { (byte)time.Second, (byte)time.Minute, (byte)time.Hour, (byte)time.Day, (byte)time.Month, y };
                case GMDateTime.RecordedDateTime:
                    return new byte[] { (byte)time.Minute, (byte)time.Hour, (byte)time.Day, (byte)time.Month, y };
                default:
                    return new byte[] { (byte)time.Hour, (byte)time.Day, (byte)time.Month, y };
            }
        }
    }
}
