using System;
using System.Linq;
using System.Text;

namespace GsmLink
{
    /// <summary>
    /// A short message in PDU form: read from a modem's PDU (SMS-DELIVER or SMS-SUBMIT), or made
    /// from a number and binary data as an SMS-SUBMIT with 8-bit data for AT+CMGS.
    /// </summary>
    public class SmsMessage
    {
        string pdu;

        /// <summary>
        /// Decodes a PDU in hex, with the service centre address in front.
        /// </summary>
        public SmsMessage(string pdu)
        {
            var sms = new SMSPDULib.SMS();
            SMSPDULib.SMS.Fetch(sms, ref pdu);
            this.pdu = pdu;
            if (sms.Direction == SMSPDULib.SMS.Directions.FromServiceCenter)
            {
                Sender = sms.PhoneNumber;
                TimeStamp = sms.ServiceCenterTimeStamp;
            }
            else
                Destination = sms.PhoneNumber;
            if ((sms.DataCodingScheme & 0x0C) == 0x04)
            {
                var ud = Enumerable.Range(0, sms.UserData.Length / 2)
                    .Select(i => Convert.ToByte(sms.UserData.Substring(i * 2, 2), 16));
                UserDataWithoutHdr = ud.Skip(sms.UserDataStartsWithHeader ? sms.UserDataHeader.Length + 1 : 0).ToArray();
            }
            else
                UserDataWithoutHdr = Encoding.UTF8.GetBytes(sms.UserData);
        }

        /// <summary>
        /// An SMS-SUBMIT with 8-bit data; a number starting with "+" is international.
        /// </summary>
        public SmsMessage(string number, byte[] data)
        {
            Destination = number;
            UserDataWithoutHdr = data;
            TimeStamp = DateTime.Now;
        }

        public string Sender { get; private set; }
        public string Destination { get; private set; }
        public DateTime TimeStamp { get; private set; }
        public byte[] UserDataWithoutHdr { get; private set; }
        /// <summary>Asks the network for a status report (submitted messages)</summary>
        public bool StatusReport { get; set; }

        public string PDUStr
        {
            get { return GetPduString(); }
        }

        /// <summary>
        /// The PDU in hex; a submitted message starts with "00" (the modem's default service centre).
        /// </summary>
        public string GetPduString()
        {
            if (pdu != null)
                return pdu;
            string digits = new string(Destination.Where(char.IsDigit).ToArray());
            var sb = new StringBuilder("00");
            // SMS-SUBMIT, no validity period, status report request when asked
            sb.Append((0x01 | (int)SMSPDULib.ValidityPeriodFormat.FieldNotPresent | (StatusReport ? 0x20 : 0)).ToString("X2"));
            sb.Append("00"); // message reference set by the modem
            sb.Append(digits.Length.ToString("X2"));
            sb.Append(Destination.StartsWith("+") ? "91" : "81");
            string padded = digits.Length % 2 == 1 ? digits + "F" : digits;
            for (int i = 0; i < padded.Length; i += 2)
                sb.Append(padded[i + 1]).Append(padded[i]);
            sb.Append("00"); // protocol identifier
            sb.Append("04"); // 8-bit data
            sb.Append(UserDataWithoutHdr.Length.ToString("X2"));
            sb.Append(BitConverter.ToString(UserDataWithoutHdr).Replace("-", ""));
            return sb.ToString();
        }
    }
}
