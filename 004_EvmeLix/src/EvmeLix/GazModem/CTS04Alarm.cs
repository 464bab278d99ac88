/*
 * Represents one alarm or event record from the modem: index, timestamp, code and a raw parameter.
 * It is filled either from a 32-byte binary record or through the constructor. ParameterStr turns
 * the parameter into text in a format chosen by Code, and Description looks Code up in a
 * dictionary that the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace EvmeLix.GazModem
{
    public class CTS04Alarm
    {
        /// <summary>
        /// Code-to-text table supplied by the caller; it stays null after the parameterless
        /// constructor, and Description then returns an empty string.
        /// </summary>
        private Dictionary<short, string> alarmsDescs;

        public string Type
        {
            get
            {
                if (!IsEvent)
                    return "Alarm";
                else
                    return "Zdarzenie";
                
            }
        }

        public bool IsEvent { get; set; }

        public CTS04Alarm()
        {
        }

        public CTS04Alarm(uint idx, DateTime time, short code, byte[] parameter, bool isEvent, Dictionary<short, string> alarmsDescriptions)
        {
            alarmsDescs = alarmsDescriptions;
            IsEvent = isEvent;
            Index = idx;
            TimeStamp = time;
            Code = code;
            Parameter = parameter;
        }

        /// <summary>
        /// Always consumes 0x20 (32) bytes from br, even though only 26 are parsed: seconds (4),
        /// parameter (16), code (2) and index (4). The remaining 6 bytes are skipped, so the next
        /// record starts aligned. If reading fails, the exception is caught and the fields read so
        /// far remain set.
        /// </summary>
        public void Init(BinaryReader br, bool isEvent, Dictionary<short, string> alarmsDescriptions)
        {
            alarmsDescs = alarmsDescriptions;
            IsEvent = isEvent;
            try
            {
                using (BinaryReader br1 = new BinaryReader(new MemoryStream(br.ReadBytes(0x20))))
                {
                    uint ticks = br1.ReadUInt32();
                    this.Parameter = br1.ReadBytes(0x10);
                    this.Code = br1.ReadInt16();
                    this.Index = br1.ReadUInt32();
                    // The timestamp counts seconds from 2000-01-01; a value of 86400 gives
                    // 2000-01-02 00:00:00.
                    this.TimeStamp = new DateTime(0x7d0, 1, 1);
                    this.TimeStamp = this.TimeStamp.Add(TimeSpan.FromSeconds(ticks));
                }
            }
            catch (System.Exception ) { }
        }

        public uint Index { get; set; }

        public DateTime TimeStamp { get; set; }

        public short Code { get; set; }

        public byte[] Parameter { get; set; }

        /// <summary>
        /// Formats Parameter according to Code and returns an empty string when Parameter is null
        /// or empty. Code 14 gives a signed 16-bit number, -44 an unsigned one, and 99 the first
        /// four bytes as dotted numbers. The IP codes give an address, 750 a date, and 127 a list
        /// of hex words. Any other code falls through to BinaryHelpers.GetString.
        /// </summary>
        public string ParameterStr
        {
            get
            {
                if ((this.Parameter != null) && (this.Parameter.Length > 0))
                {
                    if (this.Code == 14)
                    {
                        short num = BitConverter.ToInt16(this.Parameter, 0);
                        return num.ToString();
                    }
                    if (this.Code == -44)
                    {
                        ushort num2 = BitConverter.ToUInt16(this.Parameter, 0);
                        return num2.ToString();
                    }
                    if (this.Code == 99)
                    {
                        return string.Format("{0}.{1}.{2}.{3}", new object[] { this.Parameter[0], this.Parameter[1], this.Parameter[2], this.Parameter[3] });
                    }
                    // For these IP codes, a first 8 bytes of zero mean no address and give an
                    // empty string. Otherwise the first four bytes form an IPv4 address, so
                    // {192,168,0,1,0,...} gives 192.168.0.1. A parameter shorter than 8 bytes
                    // throws inside the try, and the getter ends with an empty string.
                    if (((this.Code == -72) || (this.Code == -73)) || (this.Code == -82))
                    {
                        try
                        {
                            if (BitConverter.ToUInt64(this.Parameter, 0) == 0)
                                return "";
                            IPAddress address = new IPAddress(new List<byte>(this.Parameter).GetRange(0, 4).ToArray());
                            return address.ToString();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (((this.Code == -83) || (this.Code == -92)) || (this.Code == -93))
                    {
                        try
                        {
                            if (BitConverter.ToUInt64(this.Parameter, 0) == 0)
                                return "";
                            IPAddress address2 = new IPAddress(new List<byte>(this.Parameter).GetRange(0, 4).ToArray());
                            return address2.ToString();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (this.Code == 750)
                    {
                        try
                        {
                            DateTime time = new DateTime(0x7d0, 1, 1);
                            ulong seconds = BitConverter.ToUInt64(this.Parameter, 0);
                            if (seconds == 0)
                                return "";
                            time = time.Add(TimeSpan.FromSeconds((double) seconds));
                            return time.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        catch (System.Exception ) { } 
                    }
                    else
                    {
                        if (this.Code == 127)
                        {
                            try
                            {
                                using (MemoryStream ms = new MemoryStream(this.Parameter))
                                using (BinaryReader br = new BinaryReader(ms))
                                {
                                    List<string> lstWSSID = new List<string>();
                                    // Reads 16-bit words until fewer than two bytes remain or a
                                    // zero word appears. Bytes {0x34,0x12,0,0} give "ON: 1234",
                                    // and a zero first word gives "OFF".
                                    while (br.BaseStream.Length - br.BaseStream.Position >= 2)
                                    {
                                        ushort wssid = br.ReadUInt16();

                                        if (wssid == 0)
                                            break;                                    
                                        lstWSSID.Add(wssid.ToString("X4"));
                                    }

                                    if (lstWSSID.Count > 0)
                                        return "ON: " + string.Join(", ", lstWSSID.ToArray());
                                    return "OFF";
                                }
                            }
                            catch (System.Exception ) { return ""; }
                        }
                        // This point is reached only for codes without a special case, because the
                        // code-127 branch always returns.
                        int num3;
                        return BinaryHelpers.GetString(this.Parameter, 0, out num3, (byte)0);
                    }
                }
                return "";
            }
        }

        public string Description
        {
            get
            {
                if ((this.alarmsDescs != null) && this.alarmsDescs.ContainsKey(this.Code))
                {
                    return this.alarmsDescs[this.Code];
                }
                return "";
            }
        }

        public override string ToString()
        {
            // Uses "brak" when ParameterStr is empty, and computes ParameterStr twice.
            return string.Format("{0}: {1} Kod:{2} Parametr: {3}", new object[] { this.Index, this.TimeStamp, this.Code, string.IsNullOrEmpty(this.ParameterStr) ? "brak" : this.ParameterStr });
        }
    }
}
