using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SMSPDULib
{
    /// <summary>
    /// SMS decoded from a GSM 03.40 PDU (SMS-DELIVER or SMS-SUBMIT, with the service centre
    /// address in front). 8-bit user data is kept as a hex string (with its header), 7-bit and
    /// UCS2 user data as text.
    /// </summary>
    public class SMS
    {
        public enum Directions
        {
            /// <summary>SMS-DELIVER: a message received from the service centre</summary>
            FromServiceCenter,
            /// <summary>SMS-SUBMIT: a message handed to the service centre</summary>
            ToServiceCenter
        }

        /// <summary>GSM 03.38 default alphabet; 0x1B is the escape to the extension table</summary>
        internal const string GsmAlphabet = "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001bÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?" +
            "¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";
        const string GsmExtCodes = "\n\u0014\u0028\u0029\u002f\u003c\u003d\u003e\u0040\u0065";
        const string GsmExtChars = "\f^{}\\[~]|€";

        public Directions Direction { get; set; }
        /// <summary>Sender of a received message, receiver of a submitted one</summary>
        public string PhoneNumber { get; set; }
        public DateTime ServiceCenterTimeStamp { get; set; }
        internal byte DataCodingScheme { get; set; }
        public bool UserDataStartsWithHeader { get; set; }
        /// <summary>Information elements of the user data header, without its length octet</summary>
        public byte[] UserDataHeader { get; set; }
        public string UserData { get; set; }

        /// <summary>
        /// Decodes a PDU written in hex into sms; source is left as the PDU without white space.
        /// </summary>
        public static void Fetch(SMS sms, ref string source)
        {
            source = new string(source.Where(c => !char.IsWhiteSpace(c)).ToArray());
            string hex = source;
            byte[] pdu = Enumerable.Range(0, hex.Length / 2)
                .Select(i => byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber)).ToArray();
            int p = 0;
            p += 1 + pdu[p]; // service centre address
            byte first = pdu[p++];
            int mti = first & 3;
            if (mti > 1)
                throw new UnknownSMSTypeException(first);
            sms.Direction = mti == 0 ? Directions.FromServiceCenter : Directions.ToServiceCenter;
            if (mti == 1)
                p++; // message reference
            int digits = pdu[p++];
            sms.PhoneNumber = DecodeNumber(pdu, p, digits);
            p += 1 + (digits + 1) / 2;
            p++; // protocol identifier
            sms.DataCodingScheme = pdu[p++];
            if (mti == 0)
            {
                sms.ServiceCenterTimeStamp = DecodeTime(pdu, p);
                p += 7;
            }
            else
            {
                var vpf = (ValidityPeriodFormat)(first & 0x18);
                p += vpf == ValidityPeriodFormat.Relative ? 1 : vpf == ValidityPeriodFormat.FieldNotPresent ? 0 : 7;
            }
            int udl = pdu[p++];
            var ud = pdu.Skip(p).ToArray();
            sms.UserDataStartsWithHeader = (first & 0x40) != 0;
            int hdrLen = sms.UserDataStartsWithHeader ? ud[0] + 1 : 0;
            sms.UserDataHeader = sms.UserDataStartsWithHeader ? ud.Skip(1).Take(ud[0]).ToArray() : new byte[0];
            switch (sms.DataCodingScheme & 0x0C)
            {
                case 0x04:
                    sms.UserData = BitConverter.ToString(ud, 0, Math.Min(udl, ud.Length)).Replace("-", "");
                    break;
                case 0x08:
                    sms.UserData = Encoding.BigEndianUnicode.GetString(ud, hdrLen, Math.Min(udl, ud.Length) - hdrLen);
                    break;
                default:
                    // The header takes whole septets: the text starts at the first septet boundary after it.
                    int skip = (hdrLen * 8 + 6) / 7;
                    sms.UserData = Decode7Bit(ud, udl).Substring(Math.Min(skip, udl));
                    break;
            }
        }

        /// <summary>Unpacks count septets and maps them through the default alphabet</summary>
        internal static string Decode7Bit(byte[] data, int count)
        {
            var sb = new StringBuilder();
            bool esc = false;
            for (int i = 0; i < count; i++)
            {
                int bit = i * 7, idx = bit / 8, sh = bit % 8;
                int v = data[idx] >> sh;
                if (sh > 1 && idx + 1 < data.Length)
                    v |= data[idx + 1] << (8 - sh);
                v &= 0x7F;
                if (esc)
                {
                    int e = GsmExtCodes.IndexOf((char)v);
                    sb.Append(e >= 0 ? GsmExtChars[e] : ' ');
                    esc = false;
                }
                else if (v == 0x1B)
                    esc = true;
                else
                    sb.Append(GsmAlphabet[v]);
            }
            return sb.ToString();
        }

        /// <summary>Address field: type octet at p, then the semi-octets of digits (7-bit text when alphanumeric)</summary>
        static string DecodeNumber(byte[] pdu, int p, int digits)
        {
            byte type = pdu[p];
            var body = pdu.Skip(p + 1).Take((digits + 1) / 2).ToArray();
            if ((type & 0x70) == 0x50)
                return Decode7Bit(body, digits * 4 / 7);
            var sb = new StringBuilder((type & 0x70) == 0x10 ? "+" : "");
            for (int i = 0; i < digits; i++)
                sb.Append("0123456789*#abc"[Math.Min((body[i / 2] >> (i % 2 * 4)) & 0x0F, 14)]);
            return sb.ToString();
        }

        static int Swapped(byte b)
        {
            return (b & 0x0F) * 10 + (b >> 4);
        }

        /// <summary>Service centre time stamp: year, month, day, hour, minute, second in swapped BCD, then the zone</summary>
        static DateTime DecodeTime(byte[] pdu, int p)
        {
            return new DateTime(2000 + Swapped(pdu[p]), Swapped(pdu[p + 1]), Swapped(pdu[p + 2]),
                Swapped(pdu[p + 3]), Swapped(pdu[p + 4]), Swapped(pdu[p + 5]));
        }
    }
}
