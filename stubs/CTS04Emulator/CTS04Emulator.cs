// Stand-in for the CTS04 telemetry modem (no device exists here). It listens on TCP 127.0.0.1
// (a pty can be bridged to it with socat, see the README) and answers what CTS04Config sends:
// the text commands CTS04_CONFIG / RESET / PROGRAM_STOP and GazModem frames of function 108
// (reply 236 = 108|0x80, first data byte the sub-code; a refusal is function 127). Its state is
// kept in memory: access level and passwords, clock, the four configuration areas (RAM and flash),
// unsent RS-GAZ2 data per profile (its paired meter's answers), alarms and events. After the RS-GAZ transparent mode is opened
// every other byte goes to a gas-meter emulator (option --meter), until PROGRAM_STOP. In the
// OPTO-GSM mode it answers as the GSM modem (AT commands: PIN, registration, cell scan and lock),
// and in debug mode and after RESET (the bootloader) it prints key=value lines. Firmware pages are taken into a new image that
// becomes the firmware (its version at 0x8000) when the upgrade command carries its CRC.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EvmeLix.Factories;

namespace CTS04Emulator
{
    public class CTS04Emulator
    {
        public const int AreaSize = 1000;
        readonly TcpListener listener;
        readonly object sync = new object();
        volatile bool running;

        // --- device state ---
        public string[] Plate = { "COMMON S.A.", "CTS-04", "12345678", "1.16.0", "16" };
        public bool Gprs;                                  // answers ACKGPRS! instead of ACKOPTO!
        public byte Auth;                                  // 0 guest .. 3 producer
        public readonly string[] Passwords = { "", "1111", "2222", "3333" };
        public TimeSpan ClockOffset = TimeSpan.Zero;
        public readonly byte[][] Ram = new byte[4][], Flash = new byte[4][];
        public readonly List<byte>[] Unsent = new List<byte>[4];
        public readonly List<byte[]> Alarms = new List<byte[]>(), Events = new List<byte[]>();
        public readonly HashSet<byte> Refused = new HashSet<byte>();   // sub-codes answered 127
        public readonly HashSet<byte> Silent = new HashSet<byte>();    // sub-codes never answered
        public ushort ActivePrograms;
        public string MeterEndpoint;
        // firmware upgrade: pages for [0x8000, 0x26E00), bytes XOR-ed with 0xA1
        public const int FirmwareStart = 0x8000, FirmwareEnd = 0x26E00;
        const byte FirmwareXor = 0xA1;
        byte[] newFirmware;
        int newFirmwareTop;                       // host:port of the gas meter behind
        public readonly List<byte> Commands = new List<byte>();       // sub-codes received

        public CTS04Emulator(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            for (int i = 0; i < 4; i++)
            {
                Flash[i] = new byte[AreaSize];                  // a valid configuration: zeroed (schedules off, texts empty)
                Ram[i] = (byte[])Flash[i].Clone();
                Unsent[i] = new List<byte>();
            }
            // Each profile keeps the answers of its paired meter (the GazModem emulator) to what the
            // profile reads: plate, KWDB, DP and ZD tables, momentary indexes, current data, time.
            var meter = new GazModemEmulator.Emulator();
            bool authorized = false;
            Func<byte, int, byte[]> answer = (code, n) => meter.GazModem(FrameFactory.CreateFrame(meter.Address, code, n < 0 ? null : RawDataFactory.GetData((byte)n, 0)), ref authorized);
            for (byte p = 1; p <= 3; p++)
                foreach (var a in new[] { answer(0x09, -1), answer(0x05, meter.KWDB.Count), answer(0x01, meter.DP.Count), answer(0x03, meter.ZD.Count),
                    answer(0x25, meter.Momentary.Count), answer(0x0D, meter.KWDB.Count), answer(0x48, -1) })
                    Unsent[p].AddRange(a);
            for (uint i = 0; i < 5; i++)
            {
                Alarms.Add(Record(i, (short)(100 + i)));
                Events.Add(Record(i, (short)(200 + i)));
            }
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public void Start()
        {
            listener.Start();
            running = true;
            new Thread(() =>
            {
                while (running)
                {
                    try
                    {
                        var c = listener.AcceptTcpClient();
                        new Thread(() => Serve(c)) { IsBackground = true }.Start();
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            running = false;
            listener.Stop();
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                var s = client.GetStream();
                var buf = new List<byte>();
                var rd = new byte[4096];
                TcpClient meter = null;
                bool gsm = false;
                try
                {
                    while (running)
                    {
                        int n = s.Read(rd, 0, rd.Length);
                        if (n <= 0) break;
                        buf.AddRange(rd.Take(n));
                        if (meter != null)
                        {
                            var txt = Encoding.ASCII.GetString(buf.ToArray());
                            if (txt.Contains("PROGRAM_STOP\r\n"))
                            {
                                meter.Close(); meter = null; buf.Clear();
                                Write(s, Encoding.ASCII.GetBytes("ACK!\r\n"));
                            }
                            else
                            {
                                meter.GetStream().Write(buf.ToArray(), 0, buf.Count);
                                buf.Clear();
                            }
                            continue;
                        }
                        if (gsm)
                        {
                            int end;
                            while ((end = IndexOfCrLf(buf)) >= 0)
                            {
                                var line = Encoding.ASCII.GetString(buf.GetRange(0, end).ToArray()).Trim();
                                buf.RemoveRange(0, end + 2);
                                if (line == "PROGRAM_STOP") { gsm = false; Write(s, Encoding.ASCII.GetBytes("ACK!\r\n")); break; }
                                Write(s, Encoding.ASCII.GetBytes(Modem(line)));
                            }
                            if (gsm) continue;
                        }
                        byte[] answer;
                        bool openMeter;
                        while (!gsm && TakeRequest(buf, out answer, out openMeter))
                        {
                            if (answer != null) Write(s, answer);
                            if (answer != null && answer.Length > 8 && answer[7] == 236 && answer[8] == 0x8C) gsm = true;
                            if (answer != null && answer.Length > 8 && answer[7] == 236 && answer[8] == 0x34)
                                Write(s, Encoding.ASCII.GetBytes("DEBUG: ON\r\nVER=" + Plate[3] + "\r\nGSM=READY\r\n"));
                            if (openMeter && MeterEndpoint != null)
                            {
                                var ep = MeterEndpoint.Split(':');
                                meter = new TcpClient(ep[0], int.Parse(ep[1]));
                                var m = meter;
                                new Thread(() => Pump(m, s)) { IsBackground = true }.Start();
                            }
                        }
                    }
                }
                catch (Exception) { }
                if (meter != null) meter.Close();
            }
        }

        static void Pump(TcpClient meter, NetworkStream back)
        {
            var rd = new byte[4096];
            try
            {
                int n;
                while ((n = meter.GetStream().Read(rd, 0, rd.Length)) > 0)
                    back.Write(rd, 0, n);
            }
            catch (Exception) { }
        }

        void Write(Stream s, byte[] data)
        {
            lock (s) s.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Takes one complete request (text line or frame) off the buffer and computes its answer.
        /// </summary>
        bool TakeRequest(List<byte> buf, out byte[] answer, out bool openMeter)
        {
            answer = null; openMeter = false;
            while (buf.Count > 0 && buf[0] != 0x68 && !(buf[0] >= 'A' && buf[0] <= 'Z'))
                buf.RemoveAt(0);
            if (buf.Count == 0) return false;
            if (buf[0] != 0x68)
            {
                int end = IndexOfCrLf(buf);
                if (end < 0) return false;
                var cmd = Encoding.ASCII.GetString(buf.GetRange(0, end).ToArray());
                buf.RemoveRange(0, end + 2);
                answer = Text(cmd);
                return true;
            }
            if (buf.Count < 3) return false;
            int len = BitConverter.ToUInt16(buf.ToArray(), 1) + 6;
            if (buf.Count < len) return false;
            var frame = buf.GetRange(0, len).ToArray();
            buf.RemoveRange(0, len);
            var crc = Crc(frame, 1, len - 4);
            if (frame[len - 1] != 0x16 || frame[len - 3] != (crc >> 8) || frame[len - 2] != (crc & 0xFF))
                return true;                                                // damaged: no answer
            ushort sender = BitConverter.ToUInt16(frame, 5), receiver = BitConverter.ToUInt16(frame, 3);
            byte code = frame[7];
            var data = frame.Skip(8).Take(len - 11).ToArray();
            if (code != 108 || data.Length == 0) return true;
            byte sub = data[0];
            lock (sync)
            {
                Commands.Add(sub);
                if (Silent.Contains(sub)) return true;
                byte[] reply = Refused.Contains(sub) ? null : Command(sub, data.Skip(1).ToArray());
                if (reply == null)
                    answer = Frame(sender, receiver, 127, new[] { sub });
                else
                {
                    answer = Frame(sender, receiver, 236, new[] { sub }.Concat(reply).ToArray());
                    openMeter = sub == 0x2E || sub == 0x33;
                }
            }
            return true;
        }

        // --- the GSM modem behind the CTS04 in OPTO-GSM mode ---
        public string Pin = "1234";
        bool pinLocked = true;
        public readonly List<string> CellLock = new List<string>();
        public readonly string[] Cells = { "Operator:\"Orange PL\",MCC:260,MNC:03,Rxlev:41,Arfcn:81,Cellid:1234", "Operator:\"Plus\",MCC:260,MNC:01,Rxlev:35,Arfcn:62,Cellid:5678" };

        /// <summary>
        /// The answer of the modem to one AT command line.
        /// </summary>
        string Modem(string line)
        {
            var cmd = line.ToUpperInvariant();
            string body = null;
            lock (sync)
            {
                if (cmd == "AT" || cmd == "AT+CREG=2" || cmd == "AT+CENG=1,1") body = "";
                else if (cmd == "AT+CPIN?") body = pinLocked ? "+CPIN: SIM PIN" : "+CPIN: READY";
                else if (cmd.StartsWith("AT+CPIN=")) { if (cmd.Substring(8) != Pin) return "\r\nERROR\r\n"; pinLocked = false; body = ""; }
                else if (cmd == "AT+CREG?") body = "+CREG: 2,1,\"0F2A\",\"" + Cells[0].Substring(Cells[0].Length - 4) + "\"";
                else if (cmd == "AT+CNETSCAN=1") body = string.Join("\r\n", Cells);
                else if (cmd == "AT*CELLLOCK?") body = "*CELLLOCK: " + (CellLock.Count == 0 ? "0" : "1," + CellLock.Count + "," + string.Join(",", CellLock));
                else if (cmd == "AT*CELLLOCK=0") { CellLock.Clear(); body = ""; }
                else if (cmd.StartsWith("AT*CELLLOCK=1,"))
                {
                    var f = cmd.Substring(14).Split(',');
                    if (f.Length < 2 || int.Parse(f[0]) != f.Length - 1) return "\r\nERROR\r\n";
                    CellLock.Clear(); CellLock.AddRange(f.Skip(1));
                    body = "";
                }
                else if (cmd == "AT+CGMR") body = "Revision:1137B10SIM900M64_ST";
            }
            if (body == null) return "\r\nERROR\r\n";
            return (body.Length > 0 ? "\r\n" + body + "\r\n" : "") + "\r\nOK\r\n";
        }

        static int IndexOfCrLf(List<byte> b)
        {
            for (int i = 0; i + 1 < b.Count; i++)
                if (b[i] == '\r' && b[i + 1] == '\n') return i;
            return -1;
        }

        byte[] Text(string cmd)
        {
            string ans;
            lock (sync)
            {
                if (cmd == "CTS04_CONFIG") ans = Gprs ? "ACKGPRS!" : "ACKOPTO!";
                else if (cmd == "RESET") { Auth = 0; ans = "ACK!\r\nBOOT=1.02\r\nFW=" + Plate[3] + "\r\nCRC=OK"; }
                else if (cmd == "PROGRAM_STOP") ans = ActivePrograms != 0 ? "DEVICE_BUSY" : "ACK!";
                else ans = "ERROR";
            }
            return Encoding.ASCII.GetBytes(ans + "\r\n");
        }

        /// <summary>
        /// The payload after the echoed sub-code, or null to refuse the command.
        /// </summary>
        byte[] Command(byte sub, byte[] d)
        {
            var empty = new byte[0];
            switch (sub)
            {
                case 0x00: // login
                    {
                        int mode = d[0];
                        var pass = Encoding.Default.GetString(d, 1, 16).TrimEnd('\0');
                        if (mode > 3 || (mode > 0 && pass != Passwords[mode])) return null;
                        Auth = (byte)mode;
                        return empty;
                    }
                case 0x01: Auth = 0; return empty;
                case 0x07: return Encoding.ASCII.GetBytes(string.Join("\0", Plate) + "\0");
                case 0x0F: return new[] { Auth };
                case 0x09: return Time(DateTime.Now + ClockOffset);
            }
            if (Auth == 0 && sub != 0x10) return null;                         // guest: no more but the unsent data (CTS04Config checks them at any level, before its login after RESET too)
            switch (sub)
            {
                case 0x02: return BitConverter.GetBytes(ActivePrograms);
                case 0x04: for (int i = 0; i < 4; i++) { Flash[i] = new byte[AreaSize]; Ram[i] = new byte[AreaSize]; } return empty;
                case 0x08:
                    {
                        var w = new BinaryWriter(new MemoryStream());
                        w.Write(3600u); w.Write(7200u); w.Write(86400u); w.Write((short)2150);
                        w.Write((ushort)0); w.Write((ushort)0x28);
                        return ((MemoryStream)w.BaseStream).ToArray();
                    }
                case 0x0A:
                    {
                        var t = ParseTime(d);
                        if (t == null) return null;
                        ClockOffset = t.Value - DateTime.Now;
                        return empty;
                    }
                case 0x0B: return AlarmsEvents(sub, Events, d);
                case 0x0C: return AlarmsEvents(sub, Alarms, d);
                case 0x10:
                    {
                        ushort prof = BitConverter.ToUInt16(d, 0);
                        uint start = BitConverter.ToUInt32(d, 2);
                        ushort len = BitConverter.ToUInt16(d, 6);
                        if (prof < 1 || prof > 3) return null;
                        var src = Unsent[prof];
                        int n = start >= src.Count ? 0 : Math.Min(len, src.Count - (int)start);
                        return BitConverter.GetBytes(prof).Concat(BitConverter.GetBytes(start)).Concat(BitConverter.GetBytes((ushort)n))
                            .Concat(src.Skip((int)start).Take(n)).ToArray();
                    }
                case 0x11: for (int i = 0; i < 4; i++) Flash[i] = (byte[])Ram[i].Clone(); return empty;
                case 0x12: return new byte[28];
                case 0x13:
                    {
                        int mode = d[0];
                        if (mode < 1 || mode > 3 || mode > Auth) return null;
                        Passwords[mode] = Encoding.Default.GetString(d, 1, 16).TrimEnd('\0');
                        return empty;
                    }
                case 0x14: case 0x15: case 0x16: case 0x17:
                    {
                        var area = Ram[sub - 0x14];
                        uint start = BitConverter.ToUInt32(d, 0);
                        ushort len = BitConverter.ToUInt16(d, 4);
                        if (start + len > AreaSize) return null;
                        return d.Take(6).Concat(area.Skip((int)start).Take(len)).ToArray();
                    }
                case 0x1E: case 0x1F: case 0x20: case 0x21:
                    {
                        var area = Ram[sub - 0x1E];
                        uint start = BitConverter.ToUInt32(d, 0);
                        ushort len = BitConverter.ToUInt16(d, 4);
                        if (start + len > AreaSize || d.Length < 6 + len) return null;
                        Array.Copy(d, 6, area, start, len);
                        return empty;
                    }
                case 0x29:
                    {
                        ushort prof = BitConverter.ToUInt16(d, 0);
                        if (prof < 1 || prof > 3) return null;
                        Unsent[prof].Clear();
                        return BitConverter.GetBytes(prof);
                    }
                case 0x37: for (int i = 0; i < 4; i++) Ram[i] = (byte[])Flash[i].Clone(); return empty;
                case 0x05: newFirmware = new byte[FirmwareEnd]; newFirmwareTop = 0; return empty;
                case 0x0D:
                    {
                        uint addr = BitConverter.ToUInt32(d, 0);
                        ushort len = BitConverter.ToUInt16(d, 4);
                        if (newFirmware == null || addr + len > FirmwareEnd || d.Length < 6 + len) return null;
                        for (int i = 0; i < len; i++) newFirmware[addr + i] = (byte)(d[6 + i] ^ FirmwareXor);
                        newFirmwareTop = Math.Max(newFirmwareTop, (int)(addr + len));
                        return empty;
                    }
                case 0x06:
                    {
                        // The new firmware runs only when the CRC of the pages received matches;
                        // the device then restarts with the version found at 0x8000.
                        if (newFirmware == null || newFirmwareTop <= FirmwareStart) return null;
                        if (Crc(newFirmware, FirmwareStart, newFirmwareTop - FirmwareStart) != BitConverter.ToUInt16(d, 0)) return null;
                        Plate[3] = Encoding.ASCII.GetString(newFirmware, FirmwareStart, 16).TrimEnd('\0');
                        newFirmware = null;
                        Auth = 0;
                        return empty;
                    }
                case 0x3A: return BitConverter.GetBytes((ushort)4321);
                case 0x3C: return Encoding.ASCII.GetBytes("1137B10SIM900M64_ST");
                case 0x8F: Alarms.Clear(); return empty;
                case 0x90: Events.Clear(); return empty;
                case 0x36:
                    {
                        ushort prof = BitConverter.ToUInt16(d, 0);
                        if (prof < 1 || prof > 3) return null;
                        return Frame(1, (ushort)(prof * 10), 137, Encoding.ASCII.GetBytes("PLUM\0RS-GAZ2 " + prof + "\0" + (1000 + prof) + "\01\01\0"));
                    }
                default: return empty;                                        // other commands: OK
            }
        }

        static byte[] AlarmsEvents(byte sub, List<byte[]> src, byte[] d)
        {
            uint start = BitConverter.ToUInt32(d, 0);
            ushort count = BitConverter.ToUInt16(d, 4);
            var recs = src.Where(r => BitConverter.ToUInt32(r, 22) >= start).Take(count).ToList();
            return BitConverter.GetBytes(start).Concat(BitConverter.GetBytes((ushort)recs.Count)).Concat(recs.SelectMany(r => r)).ToArray();
        }

        static byte[] Record(uint index, short code)
        {
            var r = new byte[0x20];
            BitConverter.GetBytes((uint)(DateTime.Now - new DateTime(2000, 1, 1)).TotalSeconds - index * 60).CopyTo(r, 0);
            BitConverter.GetBytes(code).CopyTo(r, 20);
            BitConverter.GetBytes(index).CopyTo(r, 22);
            return r;
        }

        /// <summary>
        /// The clock answer: time as minute, hour, day, month, year-2000 (the GazModem recorded
        /// date-time), the summer/winter decrement byte and the RTC correction word.
        /// </summary>
        public static byte[] Time(DateTime t)
        {
            return new byte[] { (byte)t.Minute, (byte)t.Hour, (byte)t.Day, (byte)t.Month, (byte)(t.Year - 2000), 0 }
                .Concat(BitConverter.GetBytes((short)0)).ToArray();
        }

        static DateTime? ParseTime(byte[] d)
        {
            try { return new DateTime(2000 + d[4], d[3], d[2], d[1], d[0], 0); }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// A GazModem frame: 0x68, length, receiver, sender, code, data, CRC (high byte first), 0x16.
        /// </summary>
        public static byte[] Frame(ushort receiver, ushort sender, byte code, byte[] data)
        {
            var f = new List<byte> { 0x68 };
            f.AddRange(BitConverter.GetBytes((ushort)(5 + data.Length)));
            f.AddRange(BitConverter.GetBytes(receiver));
            f.AddRange(BitConverter.GetBytes(sender));
            f.Add(code);
            f.AddRange(data);
            var crc = Crc(f.ToArray(), 1, f.Count - 1);
            f.Add((byte)(crc >> 8)); f.Add((byte)crc); f.Add(0x16);
            return f.ToArray();
        }

        /// <summary>
        /// CRC-16 CCITT: polynomial 0x1021, start 0xFFFF, not reflected.
        /// </summary>
        static ushort Crc(byte[] b, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= (ushort)(b[i] << 8);
                for (int j = 0; j < 8; j++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }
}
