// Stand-in for the CMB-03 GSM/GPRS module (no device here): keeps every command's frame in memory,
// answers reads from that state, stores writes, checks users and passwords. It speaks the frame
// codec of PrineNex-03 (GalmeBex.CmbFrame).
using System;
using System.Collections.Generic;
using System.Text;
using GalmeBex;

namespace CmbEmulator
{
    /// <summary>Login state of one connection.</summary>
    public class Session
    {
        public int User = -1;
    }

    public class CmbDevice
    {
        public readonly Dictionary<string, byte[]> Frames = new Dictionary<string, byte[]>();
        /// <summary>Passwords of users 1..4; an empty one means the user does not exist.</summary>
        public readonly string[] Passwords = { "", "1234", "2222", "", "" };
        public string Version = "0.12.2";

        /// <summary>Event log, oldest first: 38-byte records as the device keeps them.</summary>
        public readonly List<byte[]> Log = new List<byte[]>();
        private uint logCounter;
        private bool atMode;
        /// <summary>Firmware half-pages (512 B) received by FWP, by number; applied at RST.</summary>
        private readonly Dictionary<int, byte[]> halfPages = new Dictionary<int, byte[]>();
        private int lastHalf = -1;
        public int Csq = 18;
        private TimeSpan clockOffset = TimeSpan.Zero;
        private byte clockMode = (byte)'1';

        public CmbDevice()
        {
            Frames["FVER"] = fver();
            Frames["GSM1"] = fields(121, 0, "1111", 5, "internet", 26, "gprs", 37, "gprs", 48, "4001", 54, "60",
                60, "+48600100201", 75, "+48600100202", 120, "1");
            Frames["GSM2"] = fields(99, 0, "+48600200301", 15, "+48600200302", 75, "+48600999000", 90, "10", 94, "600");
            Frames["RSG"] = fields(17, 0, "9600", 7, "8", 8, "1", 9, "0", 10, "1000", 16, "1");
            Frames["RTC"] = new byte[19];
            Frames["SLE"] = fields(9, 0, "100000010");
            string week = "";
            for (int d = 0; d < 7; d++)
                for (int h = 0; h < 24; h++) week += d < 5 && h >= 8 && h < 16 ? '1' : '0';
            Frames["WSL"] = fields(168, 0, week);
            Frames["YSL"] = fields(120, 0, new string('0', 120));
            Frames["FSL"] = fields(120, 0, "1" + new string('0', 119));
            Frames["SFD"] = fields(27, 0, "05", 3, new string('0', 24));
            Frames["SED"] = fields(36, 0, "24", 3, "01", 6, "15", 9, "07", 12, new string('0', 24));
            Frames["SMSC"] = fields(16, 0, "F810F8100000C010");
            string[] codes = { "L1", "H1", "L2", "H2", "LB", "CF" };
            for (int i = 0; i < 20; i++)
                AddEvent(codes[i % codes.Length], (i % 4 + 1).ToString(), "P" + i, new DateTime(2024, 5, 1, 8, 0, 0).AddHours(7 * i));
            Frames["DIAG"] = diag();
            string[] sms = { "IS1L", "IS2L", "IS3L", "IS4L", "IS1H", "IS2H", "IS3H", "IS4H", "SSMS", "MSMS" };
            for (int i = 0; i < sms.Length; i++)
                Frames[sms[i]] = fields(80, 0, sms[i] == "MSMS" ? "Reset" : "CMB-03 " + sms[i]);
        }

        /// <summary>Appends a record: counter (10 digits), date bytes, code, user, parameter.</summary>
        public void AddEvent(string code, string user, string param, DateTime time)
        {
            byte[] r = fields(38, 0, (++logCounter).ToString("D10"), 16, code, 18, user, 19, param);
            r[10] = (byte)(time.Year - 2000); r[11] = (byte)time.Month; r[12] = (byte)time.Day;
            r[13] = (byte)time.Hour; r[14] = (byte)time.Minute; r[15] = (byte)time.Second;
            Log.Add(r);
        }

        /// <summary>A page of 16 records, newest first, after the newest 'offset' pages; LOGEND ends the log.</summary>
        private byte[] logPage(byte[] request)
        {
            int page = int.Parse(text(request, 0, 4)), count = int.Parse(text(request, 5, 4));
            uint after = uint.Parse(text(request, 10, 9));
            byte[] reply = new byte[count * 38];
            for (int i = 0; i < count; i++)
            {
                int index = Log.Count - 1 - (page * count + i);
                bool end = index < 0 || uint.Parse(Encoding.ASCII.GetString(Log[index], 0, 10)) <= after;
                if (end) put(reply, i * 38, "LOGEND");
                else Array.Copy(Log[index], 0, reply, i * 38, 38);
                if (end) break;
            }
            return reply;
        }

        /// <summary>Two half-pages numbered n, n+1 (XOR 0xA1), each numbering above the last one.</summary>
        private byte[] firmwarePage(byte[] data)
        {
            if (data.Length != 1028) return null;
            byte[] p = new byte[data.Length];
            for (int i = 0; i < p.Length; i++) p[i] = (byte)(data[i] ^ 0xA1);
            int n1 = p[0] | p[1] << 8, n2 = p[514] | p[515] << 8;
            if (n1 % 2 != 0 || n2 != n1 + 1 || n1 <= lastHalf) return null;
            byte[] h1 = new byte[512], h2 = new byte[512];
            Array.Copy(p, 2, h1, 0, 512);
            Array.Copy(p, 516, h2, 0, 512);
            halfPages[n1] = h1;
            halfPages[n2] = h2;
            lastHalf = n2;
            return new byte[0];
        }

        /// <summary>At restart: the version is the first 3 bytes at 0x10000 (half-page 74).</summary>
        private void upgrade()
        {
            byte[] h;
            if (halfPages.TryGetValue(74, out h))
            {
                Version = h[0] + "." + h[1] + "." + h[2];
                Frames["FVER"] = fver();
                AddEvent("FW", "1", Version, DateTime.Now + clockOffset);
            }
            halfPages.Clear();
            lastHalf = -1;
        }

        /// <summary>
        /// A CMB firmware file (.fvc) for tests and runs: TI-TXT with the version at 0x10000,
        /// encoded by PrineNex-03's own codec (myLib.myDeCoder with myStrings.KeyCode) and its MD5.
        /// </summary>
        public static byte[] MakeFirmware(string version)
        {
            string[] v = version.Split('.');
            string txt = "@5C00\n31 40 00 24 B2 40 80 5A 20 01 3F 40 00 00 3F 90\n01 00 0C 20\n@10000\n"
                + int.Parse(v[0]).ToString("X2") + " " + int.Parse(v[1]).ToString("X2") + " " + int.Parse(v[2]).ToString("X2") + "\nq\n";
            byte[] plain = Encoding.UTF8.GetBytes(txt);
            byte[] coded = myLib.myDeCoder(plain, 0, plain.Length, myStrings.KeyCode);
            byte[] file = new byte[coded.Length + 16];
            coded.CopyTo(file, 0);
            myLib.getMD5(plain).CopyTo(file, coded.Length);
            return file;
        }

        /// <summary>DIAG frame of structure version 5: voltages, temperature, battery, IP, CSQ, inputs, counters.</summary>
        private byte[] diag()
        {
            byte[] d = new byte[186];
            int[] words = { 100, 1200, 104, 300, 108, 1100, 112, 2400, 114, 2300, 116, 2600, 118, 2500, 120, 2048, 122, 900, 124, 23, 126, 3, 128, 1 };
            for (int i = 0; i < words.Length; i += 2) { d[words[i]] = (byte)words[i + 1]; d[words[i] + 1] = (byte)(words[i + 1] >> 8); }
            BitConverter.GetBytes(3600u).CopyTo(d, 135);
            BitConverter.GetBytes(7u).CopyTo(d, 147);
            BitConverter.GetBytes(42u).CopyTo(d, 151);
            d[134] = 87;
            put(d, 155, "10.1.2.3");
            d[171] = (byte)Csq;
            d[172] = 0x12;
            BitConverter.GetBytes(123456u).CopyTo(d, 182);
            return d;
        }

        private string at(string command)
        {
            switch (command.Trim().ToUpper())
            {
                case "AT": return "OK";
                case "ATI": return "CMB-03 GSM module\r\nOK";
                case "AT+CSQ": return "+CSQ: " + Csq + ",0\r\nOK";
                default: return "ERROR";
            }
        }

        /// <summary>A frame of the given length with texts at their offsets.</summary>
        private static byte[] fields(int length, params object[] at)
        {
            byte[] f = new byte[length];
            for (int i = 0; i < at.Length; i += 2) put(f, (int)at[i], (string)at[i + 1]);
            return f;
        }

        private byte[] clock()
        {
            byte[] f = fields(19, 0, (DateTime.Now + clockOffset).ToString("yy-MM-dd HH:mm:ss "));
            f[18] = clockMode;
            return f;
        }

        private byte[] fver()
        {
            byte[] f = new byte[37];
            f[0] = 37;
            f[1] = 5;
            put(f, 2, Version);
            put(f, 14, "P");
            put(f, 21, "001234");
            put(f, 28, "2024");
            put(f, 33, "107");
            return f;
        }

        public static void put(byte[] f, int offset, string s)
        {
            Encoding.ASCII.GetBytes(s, 0, s.Length, f, offset);
        }

        private static string text(byte[] d, int offset, int length)
        {
            return Encoding.ASCII.GetString(d, offset, length).Split('\0')[0];
        }

        private byte[] users()
        {
            byte[] u = new byte[15];
            for (int i = 0; i < 3; i++) u[i] = (byte)(Passwords[i + 2] != "" ? 1 : 0);
            return u;
        }

        /// <summary>Answers one request frame; the reply is a whole encoded frame.</summary>
        public byte[] Handle(Session s, string cmd, byte[] data)
        {
            lock (this)
            {
                byte[] reply;
                try { reply = answer(s, cmd, data); }
                catch { reply = null; }
                if (reply == null) return CmbFrame.Encode(CmbFrame.Error, new byte[0]);
                return CmbFrame.Encode(cmd == "LGP" ? "LOG\0OL" : cmd, reply);
            }
        }

        private byte[] answer(Session s, string cmd, byte[] data)
        {
            if (cmd == "USER" && data.Length == 0 && s.User >= 0)
                return users();
            if (cmd == "USER" && data.Length >= 11)
            {
                int num = data[0] - '0';
                string pass = text(data, 1, 10);
                if (num == 0 && pass == "") s.User = 0;
                else if (num >= 1 && num <= 4 && Passwords[num] != "" && Passwords[num] == pass) s.User = num;
                else { s.User = -1; return null; }
                return users();
            }
            if (s.User < 0) return null;
            if (cmd == "END")
            {
                s.User = -1;
                return new byte[0];
            }
            if (cmd == "LGP") return logPage(data);
            if (cmd == "DGL") return new byte[] { 5, 23, 0, 87, 1, (byte)Csq, 0 };
            if (cmd == "AT") return atMode ? Encoding.ASCII.GetBytes(at(Encoding.ASCII.GetString(data))) : null;
            if (s.User == 0 && (data.Length > 0 || cmd == "RSTL" || cmd == "RST")) return null;
            switch (cmd)
            {
                case "ATM":
                    atMode = data.Length == 1 && data[0] == '1';
                    return new byte[0];
                case "RSTL":
                    Log.Clear();
                    return new byte[0];
                case "FWP":
                    return firmwarePage(data);
                case "RST":
                    s.User = -1;
                    upgrade();
                    AddEvent("RS", "1", "", DateTime.Now + clockOffset);
                    return new byte[0];
                case "NUSR":
                    if (s.User != 1 || data.Length != 58) return null;
                    for (int i = 0; i < 4; i++)
                        if (text(data, 11 * i, 10) != "") Passwords[i + 1] = text(data, 11 * i, 10);
                    AddEvent("PW", "1", "", DateTime.Now + clockOffset);
                    return new byte[0];
            }
            if (data.Length == 0)
            {
                byte[] f;
                if (cmd == "RTC") return clock();
                return Frames.TryGetValue(cmd, out f) ? f : null;
            }
            if (cmd == "FVER" || cmd == "DIAG" || !Frames.ContainsKey(cmd) || Frames[cmd].Length != data.Length) return null;
            if (cmd == "RTC")
            {
                Func<int, int> n = i => int.Parse(Encoding.ASCII.GetString(data, i, 2));
                DateTime t = new DateTime(2000 + n(0), n(3), n(6), n(9), n(12), n(15));
                clockOffset = t - DateTime.Now;
                clockMode = data[18];
                return new byte[0];
            }
            Frames[cmd] = data;
            AddEvent("CF", s.User.ToString(), cmd, DateTime.Now + clockOffset);
            return new byte[0];
        }
    }
}
