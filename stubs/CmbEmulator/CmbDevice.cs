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

        public CmbDevice()
        {
            Frames["FVER"] = fver();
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

        /// <summary>Answers one request frame; the reply is a whole encoded frame.</summary>
        public byte[] Handle(Session s, string cmd, byte[] data)
        {
            lock (this)
            {
                byte[] reply = answer(s, cmd, data);
                return reply == null ? CmbFrame.Encode(CmbFrame.Error, new byte[0]) : CmbFrame.Encode(cmd, reply);
            }
        }

        private byte[] answer(Session s, string cmd, byte[] data)
        {
            if (cmd == "USER" && data.Length >= 11)
            {
                int num = data[0] - '0';
                string pass = text(data, 1, 10);
                if (num == 0 && pass == "") s.User = 0;
                else if (num >= 1 && num <= 4 && Passwords[num] != "" && Passwords[num] == pass) s.User = num;
                else { s.User = -1; return null; }
                byte[] users = new byte[15];
                for (int i = 0; i < 3; i++) users[i] = (byte)(Passwords[i + 2] != "" ? 1 : 0);
                return users;
            }
            if (s.User < 0) return null;
            if (cmd == "END")
            {
                s.User = -1;
                return new byte[0];
            }
            if (data.Length == 0)
            {
                byte[] f;
                return Frames.TryGetValue(cmd, out f) ? f : null;
            }
            if (s.User == 0 || !Frames.ContainsKey(cmd)) return null;
            Frames[cmd] = data;
            return new byte[0];
        }
    }
}
