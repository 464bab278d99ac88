// Part of the GSM modem stand-in: the SMS network between the stand-ins of one process. Each
// modem (or the MultiInfo gateway stand-in) joins it under its number; an SMS-SUBMIT PDU given to
// Submit is read here (its own small GSM 03.40 reader) and handed to the addressee, which gets it
// as an SMS-DELIVER PDU from DeliverPdu.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ModemStandIn
{
    public class Sms
    {
        public string From, To;
        public byte Dcs;
        /// <summary>The user data starts with a header</summary>
        public bool Udhi;
        /// <summary>User data length: septets for 7-bit data, else octets</summary>
        public int Udl;
        public byte[] Ud;
    }

    public static class Network
    {
        static readonly Dictionary<string, Action<Sms>> members = new Dictionary<string, Action<Sms>>();

        static string Key(string number)
        {
            return number.TrimStart('+');
        }

        public static void Join(string number, Action<Sms> deliver)
        {
            lock (members)
                members[Key(number)] = deliver;
        }

        public static void Leave(string number)
        {
            lock (members)
                members.Remove(Key(number));
        }

        /// <summary>Hands sms to its addressee; false when no one has that number</summary>
        public static bool Send(Sms sms)
        {
            Action<Sms> deliver;
            lock (members)
                members.TryGetValue(Key(sms.To), out deliver);
            deliver?.Invoke(sms);
            return deliver != null;
        }

        static byte[] Bytes(string hex)
        {
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        /// <summary>Reads an SMS-SUBMIT PDU (service centre address first) sent by from</summary>
        public static Sms ReadSubmit(string from, string pdu)
        {
            var b = Bytes(pdu.Trim());
            int p = 1 + b[0];
            byte first = b[p];
            p += 2; // first octet, message reference
            int digits = b[p];
            var sb = new StringBuilder(b[p + 1] == 0x91 ? "+" : "");
            for (int i = 0; i < digits; i++)
                sb.Append((b[p + 2 + i / 2] >> (i % 2 * 4)) & 0x0F);
            p += 2 + (digits + 1) / 2 + 1; // address, protocol identifier
            var sms = new Sms { From = from, To = sb.ToString(), Dcs = b[p++], Udhi = (first & 0x40) != 0 };
            int vpf = first & 0x18;
            p += vpf == 0x10 ? 1 : vpf == 0 ? 0 : 7;
            sms.Udl = b[p++];
            sms.Ud = b.Skip(p).ToArray();
            return sms;
        }

        /// <summary>The SMS-DELIVER PDU of sms as a modem gives it, stamped with the time now</summary>
        public static string DeliverPdu(Sms sms)
        {
            string digits = sms.From.TrimStart('+');
            string padded = digits.Length % 2 == 1 ? digits + "F" : digits;
            var sb = new StringBuilder("07918405000000F0"); // the stand-in's service centre, +48500000000
            sb.Append((0x04 | (sms.Udhi ? 0x40 : 0)).ToString("X2"));
            sb.Append(digits.Length.ToString("X2")).Append(sms.From.StartsWith("+") ? "91" : "81");
            for (int i = 0; i < padded.Length; i += 2)
                sb.Append(padded[i + 1]).Append(padded[i]);
            sb.Append("00").Append(sms.Dcs.ToString("X2"));
            var now = DateTime.Now;
            foreach (int v in new[] { now.Year % 100, now.Month, now.Day, now.Hour, now.Minute, now.Second, 0 })
                sb.Append(v % 10).Append(v / 10);
            sb.Append(sms.Udl.ToString("X2")).Append(BitConverter.ToString(sms.Ud).Replace("-", ""));
            return sb.ToString();
        }
    }
}
