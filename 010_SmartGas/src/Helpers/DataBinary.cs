/*
 * Converts values between raw byte payloads, text and typed form, each converter implementing
 * IDataBinary<T> with Decode/Encode for bytes and DecodeStr/EncodeStr for strings. The scaled
 * converters derive a decimal exponent from a unit setting, with Energy mode adding one. They
 * multiply raw integers by 10^exp on decode, divide on encode, and use the same exponent for a
 * fixed-point text format. The usage converters pack reading arrays either as 16-bit values or as
 * 12-bit pairs in three bytes. The object converters read a list of Obj definitions one after
 * another through a single MemoryStream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SmartGas.Objects;
using System.IO;
using EvmeLix;

namespace SmartGas.Helpers
{
    /// <summary>
    /// Reads and writes four bytes through BitConverter in host byte order; Decode starts at offset
    /// 0 and ignores any bytes past the fourth.
    /// </summary>
    [Serializable]
    public class Int32DataBinary:IDataBinary<Int32>
    {
        public Int32 Decode(byte[] data)
        {
            return BitConverter.ToInt32(data, 0);
        }
        public byte[] Encode(Int32 val)
        {
            return BitConverter.GetBytes(val);
        }
        public Int32 DecodeStr(string val)
        {
            // Int32.Parse uses the current culture and throws on null, empty or out-of-range text.
            return Int32.Parse(val);
        }
        public string EncodeStr(Int32 val)
        {
            return val.ToString();
        }

    }

    /// <summary>
    /// Holds a double as a scaled Int32, value = raw × 10^Exp, where Exp is either fixed by the
    /// first two constructors or derived from a unit setting by the third; with Exp -2 the raw
    /// integer 12345 stands for 123.45.
    /// </summary>
    [Serializable]
    public class DoubleInt32DataBinary: IDataBinary<Double>, IUnitable
    {
        Int32DataBinary baseConverter;
        /// <summary>
        /// Stays null for the fixed-exponent constructors, which is what lets GetExp pick the fixed
        /// exp.
        /// </summary>
        private ObjVal<SmartGasUnits> unitsCnv;
        public ObjVal<SmartGasUnits> Units { get 
        {return unitsCnv;} }
        public DoubleInt32DataBinary()
        {
            baseConverter = new Int32DataBinary();
            // The default exponent 0 makes values pass through unscaled.
            exp = 0;
        }
        public DoubleInt32DataBinary(SByte exp)
        {
            baseConverter = new Int32DataBinary();
            this.exp = exp;
        }
        /// <summary>
        /// Remains null when the units constructor is used, so only the unit path can supply the
        /// exponent then.
        /// </summary>
        SByte? exp;
         public SByte Exp 
        { 
            get {
                return GetExp();
            } 
        }
        public DoubleInt32DataBinary(ObjVal<SmartGasUnits> units, UnitsMode unitsM)
        {
            baseConverter = new Int32DataBinary();
            unitsMode = unitsM;
            unitsCnv = units;
        }         
        UnitsMode unitsMode;

        /// <summary>
        /// A fixed exponent is returned only when no units object exists and exp has a value.
        /// Otherwise the unit maps imp0_01m3 to -2, imp0_1m3 to -1, imp1m3 to 0 and imp10m3 to 1,
        /// and any other unit leaves 0. Energy mode then adds one, so imp0_01m3 in Energy mode
        /// gives -1. The unit is read on every call rather than cached.
        /// </summary>
        protected SByte GetExp()
        {
            SByte unitExp = 0;            
            if (unitsCnv == null && exp.HasValue)
            {
                return exp.Value;
            }

            if (unitsCnv.Value == SmartGasUnits.imp0_01m3)
            {
                unitExp = -2;
            }
            else if (unitsCnv.Value == SmartGasUnits.imp0_1m3)
            {
                unitExp = -1;
            }
            else if (unitsCnv.Value == SmartGasUnits.imp1m3)
            {
                unitExp = 0;
            }
            else if (unitsCnv.Value == SmartGasUnits.imp10m3)
            {
                unitExp = 1;
            }
            if (unitsMode == UnitsMode.Energy)
            {
                unitExp = (SByte)(unitExp + 1);
            }
            return unitExp;
        }
        public Double Decode(byte[] data)
        {
            // Example: raw 250 with Exp -1 decodes to 25.0.
            return baseConverter.Decode(data) * Math.Pow(10, Exp);
        }

        /// <summary>
        /// GetMax and GetMin run the Int32 limits through Decode, so the range follows the current
        /// scale: with Exp -2 the maximum is 21474836.47.
        /// </summary>
        public double GetMax()
        {
            byte[] data = BitConverter.GetBytes(Int32.MaxValue);
            return Decode(data);
        }
        public double GetMin()
        {
            byte[] data = BitConverter.GetBytes(Int32.MinValue);
            return Decode(data);
        }

        public byte[] Encode(Double val)
        {
            // Scales by 10^-Exp before Convert.ToInt32, which rounds to nearest (halves to even)
            // and throws OverflowException outside the Int32 range; 123.456 with Exp -2 becomes
            // 12345.6 and encodes as 12346.
            Double factor = Math.Pow(10, -1 * Exp);
            Int32 preEnc = Convert.ToInt32(val * factor);
            return baseConverter.Encode(preEnc);
        }
        public Double DecodeStr(string val)
        {
            Double outRet;
            // Polish formatting is tried first, so comma-decimal text such as "1,5" parses as 1.5;
            // anything that fails there goes to Double.Parse with the current culture, which
            // throws if it also fails.
            if (Double.TryParse(val, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("pl-PL"), out outRet))
            {
                return outRet;
            }
            else
            {
                return Double.Parse(val);
            }
        }
        public string EncodeStr(Double val)
        {
            return val.ToString(Format);
        }
        /// <summary>
        /// The sign is cut off a negative Exp to give the decimal count, so Exp -2 yields "F2" and
        /// any Exp of 0 or more yields "F0"; EncodeStr thus shows as many decimals as the scale
        /// resolves.
        /// </summary>
        public string Format 
        { 
            get 
            {
                String form = "F";
                if (Exp < 0)
                {
                    form += Exp.ToString().Substring(1);
                }
                else                
                {
                    form += "0";
                }               
                return form;
            }
        }
    }

    /// <summary>
    /// Two bytes in host byte order; Decode reads from offset 0.
    /// </summary>
    [Serializable]
    public class Int16DataBinary : IDataBinary<Int16>
    {
        public Int16 Decode(byte[] data)
        {
            return BitConverter.ToInt16(data, 0);
        }
        public byte[] Encode(Int16 val)
        {
            return BitConverter.GetBytes(val);
        }
        public Int16 DecodeStr(string val)
        {
            return Int16.Parse(val);
        }
        public string EncodeStr(Int16 val)
        {
            return val.ToString();
        }

    }

    /// <summary>
    /// A single byte reinterpreted as signed, so 0xFF decodes to -1 and -1 encodes back to 0xFF;
    /// Decode reads only data[0].
    /// </summary>
    [Serializable]
    public class SByteDataBinary : IDataBinary<SByte>
    {
        public SByte Decode(byte[] data)
        {
            return (SByte)data[0];
        }
        public byte[] Encode(SByte val)
        {
            byte [] ret = new byte[1];
            ret[0] = (byte)val;
            return ret;
        }
        public SByte DecodeStr(string val)
        {
            return SByte.Parse(val);
        }
        public string EncodeStr(SByte val)
        {
            return val.ToString();
        }
    }

    /// <summary>
    /// BitConverter already works in host order, so littleEndian true means no reordering and false
    /// means the bytes are reversed both ways.
    /// </summary>
    [Serializable]
    public class UInt16DataBinary : IDataBinary<UInt16>
    {
        bool isLittleEndian;
        public UInt16DataBinary(bool littleEndian = true)
        {
            isLittleEndian = littleEndian;
        }
        public UInt16 Decode(byte[] data)
        {
            if (!isLittleEndian)
            {
                // Array.Reverse works in place on the caller's array, which is left reversed after
                // Decode, and it reverses the whole array, so only a two-byte buffer lines up with
                // offset 0.
                Array.Reverse(data);
            }
            return BitConverter.ToUInt16(data, 0);
        }
        public byte[] Encode(UInt16 val)
        {
            byte[] data = BitConverter.GetBytes(val);
            if (!isLittleEndian)
            {
                Array.Reverse(data);
            }
            return data;
        }
        public UInt16 DecodeStr(string val)
        {
            return UInt16.Parse(val);
        }
        public string EncodeStr(UInt16 val)
        {
            return val.ToString();
        }

    }

    [Serializable]
    public class UInt32DataBinary : IDataBinary<UInt32>
    {
        public UInt32 Decode(byte[] data)
        {
            return BitConverter.ToUInt32(data, 0);
        }
        public byte[] Encode(UInt32 val)
        {
            return BitConverter.GetBytes(val);
        }
        public UInt32 DecodeStr(string val)
        {
            // Null or empty text decodes to 0 rather than throwing; other text goes through
            // UInt32.Parse.
            if (String.IsNullOrEmpty(val))
            {
                return 0;
            }
            return UInt32.Parse(val);
        }
        public string EncodeStr(UInt32 val)
        {
            return val.ToString();
        }
    }

    [Serializable]
    public class IPDataBinary : IDataBinary<System.Net.IPAddress>
    {
        public System.Net.IPAddress Decode(byte[] data)
        {
            // The IPAddress byte constructor takes 4 bytes for IPv4 or 16 for IPv6 and throws for
            // other lengths.
            System.Net.IPAddress ip = new System.Net.IPAddress(data);

            return ip;
        }
        public byte[] Encode(System.Net.IPAddress val)
        {
            byte[] bArray;
            // GetAddressBytes returns the address in network byte order, the same layout Decode
            // accepts.
            bArray = val.GetAddressBytes();
            return bArray;
        }
        public System.Net.IPAddress DecodeStr(string val)
        {
            return System.Net.IPAddress.Parse(val);
        }
        public String EncodeStr(System.Net.IPAddress val)
        {
            return val.ToString();
        }

    }

    /// <summary>
    /// Base for arrays of readings that share one unit-derived exponent and a space-separated text
    /// form; subclasses decide only the byte layout.
    /// </summary>
    [Serializable]
    public abstract class Usage: IDataBinary<Single[]>, IUnitable 
    {
        private ObjVal<SmartGasUnits> unitsCnv;
        private UnitsMode unitsMode;
        protected Usage(ObjVal<SmartGasUnits> units, UnitsMode unitsM)
        {
            unitsMode = unitsM;
            unitsCnv = units;
        }
        public abstract Single[] Decode(byte[] data);
        public abstract byte[] Encode(Single[] val);
        public virtual String Format { 
            get 
            {
                String form = "F";
                if (Exp < 0)
                {
                    form += Exp.ToString().Substring(1);
                }
                else
                {
                    form += "0";
                }
                return form;
            } 
        }
        public SByte Exp
        {
            get
            {
                return GetExp();
            }
        }
        /// <summary>
        /// Same unit-to-exponent mapping and Energy adjustment as DoubleInt32DataBinary.GetExp, but
        /// with no fixed-exponent path, so a units object is required.
        /// </summary>
        protected SByte GetExp()
        {
            SByte exp = 0;

            if (unitsCnv.Value == SmartGasUnits.imp0_01m3)
            {
                exp = -2;
            }
            else if (unitsCnv.Value == SmartGasUnits.imp0_1m3)
            {
                exp = -1;
            }
            else if (unitsCnv.Value == SmartGasUnits.imp1m3)
            {
                exp = 0;
            }
            else if (unitsCnv.Value == SmartGasUnits.imp10m3)
            {
                exp = 1;
            }
            if (unitsMode == UnitsMode.Energy)
            {
                exp = (SByte)(exp + 1);
            }
            return exp;
        }
        /// <summary>
        /// Splits on single spaces and skips tokens that do not parse in the current culture,
        /// including empty ones from doubled or trailing spaces, so "1.5  2 " gives [1.5, 2].
        /// </summary>
        public Single[] DecodeStr(string val)
        {
            List<Single> vals = new List<Single>();
            string[] strVals = val.Split(' ');

            foreach (string s in strVals)
            {
                Single single;
                if ((Single.TryParse(s, out single)))
                {
                    vals.Add(single);
                }
            }
            if (vals.Count <= 0)
            {
                return new Single[0];
            }
            return vals.ToArray();
        }        
        /// <summary>
        /// Every value is followed by a space, so the text ends with a trailing space, which
        /// DecodeStr skips; with Exp -1 the values [1.5, 2] become "1.5 2.0 " (current culture).
        /// </summary>
        public String EncodeStr(Single[] val)
        {
            StringBuilder strRes = new StringBuilder();
            foreach (Single single in val)
            {
                strRes.Append(single.ToString(Format) + " ");
            }
            return strRes.ToString();
        }

        public ObjVal<SmartGasUnits> Units
        {
            get { return unitsCnv; }
        }
    }

    /// <summary>
    /// Each reading occupies two bytes as an unsigned 16-bit raw count scaled by 10^Exp.
    /// </summary>
    [Serializable]
    public class MonthUsage : Usage
    {
        public MonthUsage(ObjVal<SmartGasUnits> units, UnitsMode mode)
            : base(units, mode)
        {
        }
        public override Single[] Decode(byte[] data)
        {
            List<Single> vals = new List<Single>();
            // The data length must be even; with an odd length the last ToUInt16 lacks a second
            // byte and throws.
            for (int i = 0; i < data.Length; i += 2)
            {
                UInt16 val = BitConverter.ToUInt16(data, i);
                // Example: bytes E8 03 give 1000, which with Exp -2 decodes to 10.
                vals.Add(val * (Single)Math.Pow(10, Exp));
            }
            if (vals.Count <= 0)
            {
                return new Single[0];
            }
            return vals.ToArray();
        }
        public override byte[] Encode(Single[] val)
        {
            List<Byte> enc = new List<byte>();
            foreach (var v in val)
            {
                // The value is scaled by 10^-Exp and rounded into a UInt32 (negative values
                // throw). Only the first two bytes are kept, which on a little-endian host are the
                // low half. A raw count of 70000 therefore wraps to 4464.
                byte [] encInt32 = BitConverter.GetBytes(Convert.ToUInt32(v * Math.Pow(10, -1 * Exp)));
                byte [] encInt16 = new byte[2];
                Array.Copy(encInt32, encInt16, 2);
                enc.AddRange(encInt16);
            }
            return enc.ToArray();
        }
    }

    /// <summary>
    /// Packs readings as 12-bit values, two per three bytes in big-endian order: the first fills
    /// the top 12 bits of bytes 0–1 and the second the low 12 bits of bytes 1–2.
    /// </summary>
    [Serializable]
    public class PeriodUsage : Usage
    {
        public PeriodUsage(ObjVal<SmartGasUnits> units, UnitsMode mode)
            : base(units, mode)
        {
        }
        public override Single[] Decode(byte[] data)
        {
            List<Single> vals = new List<Single>();
            byte[] buff = new byte[2];// it's better to be 16 bit unit with normalized size
            // The length must be a multiple of three or end with two spare bytes; a single
            // leftover byte makes the two-byte copy throw.
            for (int i = 0; i < data.Length; i += 3)
            {
                Array.Copy(data, i, buff, 0, 2);
                Array.Reverse(buff);
                // Example: bytes 12 34 56 are read as 0x1234, and shifting right by 4 gives the
                // first value 0x123; the reverse turns the big-endian pair into host order on a
                // little-endian machine.
                UInt16 period = (UInt16) (BitConverter.ToUInt16(buff, 0) >> 4);
                vals.Add(period * (Single)Math.Pow(10, Exp));

                // A trailing pair of bytes carries only the first value, which is how an odd count
                // encoded below comes back.
                if (i + 2 < data.Length)
                {
                    Array.Copy(data, i + 1, buff, 0, 2);
                    Array.Reverse(buff);
                    UInt16 current = (UInt16) (BitConverter.ToUInt16(buff, 0) & 4095); // & 0xfff
                    vals.Add(current * (Single)Math.Pow(10, Exp));
                }
            }
            if (vals.Count <= 0)
            {
                return new Single[0];
            }
            return vals.ToArray();
        }

        /// <summary>
        /// Encodes one value into two bytes with the 12-bit raw count in the top bits. Raw 0x123
        /// shifts to 0x1230, is reversed to 12 30, and after the nibble fill below becomes 12 3F.
        /// Raw counts above 0xFFF lose their top bits in the 16-bit shift.
        /// </summary>
        byte[] Encode(Single val)
        {
            byte[] encInt32 = BitConverter.GetBytes(Convert.ToUInt32(val * Math.Pow(10, -1 * Exp)));
            byte[] encInt16 = new byte[2];
            Array.Copy(encInt32, encInt16, 2);
            byte[] shift4 = BitConverter.GetBytes((UInt16)(BitConverter.ToUInt16(encInt16, 0) << 4));
            Array.Reverse(shift4);
            byte val2 = shift4[1];
            byte val2Low = (byte) (val2 & (byte)(0xf)); //0xf                                                             
            byte val2Hi = (byte) ((val2 & (byte)(0xf0)) >> 4);//f0
            
            // The trailing nibble is filled with 0xF, which the right shift in Decode discards.
            val2Low = 0xf;
            byte val2Low_Hi =(byte) (((val2Hi << 4)) | val2Low);

            shift4[1] = val2Low_Hi;
            return shift4;
        }
        /// <summary>
        /// Merges two single encodings into three bytes. For 0x123 and 0x456 the inputs are 12 3F
        /// and 45 6F. Byte 1 takes the 3 from the first and the 4 from the second, giving 34. The
        /// third byte comes from shifting 0x456F left by 4 and keeping its high byte, 56. The
        /// result is 12 34 56, which Decode reads back as 0x123 and 0x456.
        /// </summary>
        byte[] Encode(Single val1, Single val2)
        {
            List<Byte> enc = new List<byte>();
            byte[] first = Encode(val1);
            byte[] second = Encode(val2);

            byte firstHi_shift = (byte) ( (first[1] & (byte)(0xf0)) >> 4);

            byte secondLow_shift = (byte) ( (second[0] & (byte)(0xf0)) >> 4 );                
            byte secondLow = (byte) (firstHi_shift << 4 | secondLow_shift);
            first[1] = secondLow;

           
            byte[] third = BitConverter.GetBytes((UInt16)(BitConverter.ToUInt16(new byte[2]{second[1], second[0]}, 0) << 4));
            enc.AddRange(first);
            enc.Add(third[1]);
            return enc.ToArray(); 
        }

        /// <summary>
        /// Consecutive values are paired into three bytes each, and an odd last value uses the
        /// two-byte form, so five values take 3 + 3 + 2 = 8 bytes.
        /// </summary>
        public override byte[] Encode(Single[] val)
        {
            List<Byte> enc = new List<byte>();
            for (int i = 0; i < val.Length; i++)
            {
                if (i + 1 < val.Length)
                {
                    enc.AddRange(Encode(val[i], val[i + 1]));
                    // Skips the partner already consumed by the pair encoding.
                    i++;
                }
                else
                {
                    enc.AddRange(Encode(val[i]));
                }
            }
            return enc.ToArray();
        }
    }

    /// <summary>
    /// Decode feeds the one stream to each definition in Objs order, so that order must follow the
    /// byte layout. ExecuteResponse writes the decoded data into the definition object, and a
    /// DeepClone of it is what gets returned.
    /// </summary>
    [Serializable]
    public class ObjDataBinary : IDataBinary<Obj[]>
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private ObjectLayer objL;
        public Obj[] Objs { get; set; }
        public ObjDataBinary(Obj[] objDef)
        {
            Objs = objDef;
            objL = new ObjectLayer(true);
        }
        public Obj[] Decode(byte[] data)
        {
            List<Obj> ret = new List<Obj>();
            using (MemoryStream stream = new MemoryStream(data))
            {
                foreach (Obj d in Objs)
                {
                    IObjBase o = objL.Init(new ObjHeader(true, d.Id), stream);
                    d.ExecuteResponse(o, true);
                    Obj c = d.DeepClone<Obj>();
                    ret.Add(c);
                }
            }
            if (ret.Count <= 0)
            {
                // With an empty definition list the definition array itself is returned.
                return Objs;
            }
            return ret.ToArray();
        }
        /// <summary>
        /// Concatenates the ExtraData of each object's put request in array order; an empty input
        /// gives an empty array.
        /// </summary>
        public byte[] Encode(Obj[] val)
        {
            List<Byte> encArr = new List<byte>();
            foreach (Obj obj in val)
            {
                encArr.AddRange(obj.PreaparePutRequest().ExtraData);
            }
            if (encArr.Count <= 0)
            {
                return new Byte[0];
            }
            return encArr.ToArray();
        }
        /// <summary>
        /// The string is treated as hex; only RemotingException is caught, logged and turned into
        /// null, so other exceptions reach the caller.
        /// </summary>
        public Obj[] DecodeStr(string val)
        {
            try
            {
                return Decode(HexHelpers.GetStringToBytes(val));
            }
            catch (System.Runtime.Remoting.RemotingException re)
            {
                logger.Error(re.Message + "\nStack Trace: " + re.StackTrace);
                return null;
            }
        }
        /// <summary>
        /// Writes one line per object's ToString; if any of them throws, the warning is logged and
        /// the hex form of Encode is returned instead.
        /// </summary>
        public string EncodeStr(Obj[] val)
        {
            StringBuilder res = new StringBuilder();
            try
            {
                foreach (var o in val)
                {
                    res.AppendLine(o.ToString());
                }
            }
            catch (Exception e)
            {
                logger.Warn(e.Message);
                return HexHelpers.GetBytesToString(Encode(val));
            }
            return res.ToString();
        }
    }

    /// <summary>
    /// The list of objects to decode depends on the value in the first object. The constructor
    /// takes a provisional list for NotPrepared, and Decode reads Objs[0] to choose the real list
    /// before decoding it.
    /// </summary>
    [Serializable]
    public class ObjDataBinaryDynamic : IDataBinary<Obj[]>
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private ObjectLayer objL;
        private Func<DeviceFeaturesReadoutOptions, Obj[]> valsGet;
        public Obj[] Objs { get; set; }
        public ObjDataBinaryDynamic(Func<DeviceFeaturesReadoutOptions, Obj[]> getVals)
        {
            valsGet = getVals;
            Objs = valsGet(DeviceFeaturesReadoutOptions.NotPrepared);
            objL = new ObjectLayer(true);
        }
        public Obj[] Decode(byte[] data)
        {
            List<Obj> ret = new List<Obj>();
            using (MemoryStream stream = new MemoryStream(data))
            {
                // Objs must be non-empty; the position is saved so the stream can be rewound after
                // this probe read.
                var oldPos = stream.Position;
                var x = objL.Init(new ObjHeader(true, Objs[0].Id), stream);
                Objs[0].ExecuteResponse(x, true);
                stream.Position = oldPos;
                // Objs[0] must be an ObjVal<DeviceFeaturesReadoutOptions>. Its value selects the
                // new list, which replaces Objs, so the next Decode probes with the first object
                // of this list. Because of the rewind the new list is decoded from the start of
                // the data.
                Objs = valsGet(((Objs[0] as ObjVal<DeviceFeaturesReadoutOptions>).Value));

                foreach (Obj d in Objs)
                {
                    IObjBase o = objL.Init(new ObjHeader(true, d.Id), stream);
                    d.ExecuteResponse(o, true);
                    Obj c = d.DeepClone<Obj>();
                    ret.Add(c);
                }
            }
            if (ret.Count <= 0)
            {
                return Objs;
            }
            return ret.ToArray();
        }
        public byte[] Encode(Obj[] val)
        {
            List<Byte> encArr = new List<byte>();
            foreach (Obj obj in val)
            {
                encArr.AddRange(obj.PreaparePutRequest().ExtraData);
            }
            if (encArr.Count <= 0)
            {
                return new Byte[0];
            }
            return encArr.ToArray();
        }
        public Obj[] DecodeStr(string val)
        {
            try
            {
                return Decode(HexHelpers.GetStringToBytes(val));
            }
            catch (System.Runtime.Remoting.RemotingException re)
            {
                logger.Error(re.Message + "\nStack Trace: " + re.StackTrace);
                return null;
            }
        }
        public string EncodeStr(Obj[] val)
        {
            StringBuilder res = new StringBuilder();
            try
            {
                foreach (var o in val)
                {
                    res.AppendLine(o.ToString());
                }
            }
            catch (Exception e)
            {
                logger.Warn(e.Message);
                return HexHelpers.GetBytesToString(Encode(val));
            }
            return res.ToString();
        }
    }

    /// <summary>
    /// Decodes a table row by row, object by object, through one stream, updating the definition
    /// objects in place. Unlike ObjDataBinary it returns the Objs array itself with no clones, so
    /// results share objects with the definition.
    /// </summary>
    [Serializable]
    public class ObjTabDataBinary : IDataBinary<Obj[][]>
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private ObjectLayer objL;
        public Obj[][] Objs { get; set; }
        public ObjTabDataBinary(Obj[][] objDef)
        {
            Objs = objDef;
            objL = new ObjectLayer(true);
        }
        public Obj[][] Decode(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                foreach (Obj[] ds in Objs)
                {
                    foreach (Obj d in ds)
                    {
                        IObjBase o = objL.Init(new ObjHeader(true, d.Id), stream);
                        d.ExecuteResponse(o, true);
                    }
                }
            }
            return Objs;
        }
        public byte[] Encode(Obj[][] val)
        {
            List<Byte> encArr = new List<byte>();
            foreach (Obj[] os in val)
            {
                foreach (Obj obj in os)
                {
                    encArr.AddRange(obj.PreaparePutRequest().ExtraData);
                }
            }
            if (encArr.Count <= 0)
            {
                return new Byte[0];
            }
            return encArr.ToArray();
        }
        public Obj[][] DecodeStr(string val)
        {
            try
            {
                return Decode(HexHelpers.GetStringToBytes(val));
            }
            catch (System.Runtime.Remoting.RemotingException re)
            {
                logger.Error(re.Message + "\nStack Trace: " + re.StackTrace);
                return null;
            }
        }
        public string EncodeStr(Obj[][] val)
        {
            StringBuilder res = new StringBuilder();
            try
            {
                foreach (var ds in val)
                {
                    // A dashed line starts each row so the row boundaries stay visible in the
                    // text.
                    res.AppendLine("---------");
                    foreach (var o in ds)
                    {
                        res.AppendLine(o.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                logger.Warn(e.Message);
                return HexHelpers.GetBytesToString(Encode(val));
            }
            return res.ToString();
        }
    }

    /// <summary>
    /// The byte width follows the enum's underlying type: 1, 2, 4 or 8 bytes, in host order for the
    /// wider ones; signed and unsigned types of the same width share one branch.
    /// </summary>
    [Serializable]
    public class EnumDataBinary<TEnum> : IDataBinary<TEnum>
        where TEnum : struct, IConvertible, IComparable, IFormattable
    {
        public TEnum Decode(byte[] data)
        {
            Type underlying = Enum.GetUnderlyingType(typeof(TEnum));

            if (underlying == typeof(byte) || underlying == typeof(sbyte))
            {
                return (TEnum)Enum.ToObject(typeof(TEnum), data[0]);
            }
            if (underlying == typeof(ushort) || underlying == typeof(short))
            {
                return (TEnum)Enum.ToObject(typeof(TEnum), BitConverter.ToUInt16(data, 0));
            }
            if (underlying == typeof(int) || underlying == typeof(uint))
            {
                return (TEnum)Enum.ToObject(typeof(TEnum), BitConverter.ToUInt32(data, 0));
            }
            if (underlying == typeof(ulong) || underlying == typeof(long))
            {
                return (TEnum)Enum.ToObject(typeof(TEnum), BitConverter.ToUInt64(data, 0));
            }
            return default(TEnum);
        }
        public byte[] Encode(TEnum val)
        {
            Type underlying = Enum.GetUnderlyingType(typeof(TEnum));
            object objEnum = Enum.ToObject(typeof(TEnum), val);

            if (underlying == typeof(byte) || underlying == typeof(sbyte))
            {
                return new byte[1] { Convert.ToByte(objEnum) };
            }
            if (underlying == typeof(ushort) || underlying == typeof(short))
            {
                return BitConverter.GetBytes(Convert.ToUInt16(objEnum));
            }
            if (underlying == typeof(int) || underlying == typeof(uint))
            {
                return BitConverter.GetBytes(Convert.ToUInt32(objEnum));
            }
            if (underlying == typeof(ulong) || underlying == typeof(long))
            {
                return BitConverter.GetBytes(Convert.ToUInt64(objEnum));
            }
            return null;
        }
        public TEnum DecodeStr(string val)
        {
            // The parse ignores case and accepts either a member name or a numeric string; an
            // unknown name throws ArgumentException.
            return (TEnum)Enum.Parse(typeof(TEnum), val, true);
        }
        public string EncodeStr(TEnum val)
        {
            // ToString gives the member name, or the number when no member matches, and either
            // form parses back through DecodeStr.
            return val.ToString();
        }
    }
}
