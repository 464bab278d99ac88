using System;
using GsmLink;
using Xunit;

namespace Embedded.Tests.SmartGasSmsTests
{
    public class PduCodecTests
    {
        // SMS-DELIVER from +48500000002 (service centre +48500000000), 2026-12-14 00:43:52, with a
        // concatenation header (00 03 2A 02 01): 7-bit text, then the same header with 8-bit data.
        const string Text7BitWithHeader = "07918405000000F0440B918405000000F2000062214100342500180500032A0201A6F4B01BC44E8FF5EEF43A0C8AC966";
        const string Binary8BitWithHeader = "07918405000000F0440B918405000000F20004622141003425000A0500032A02010102ABCD";

        [Fact]
        public void Submit_EncodesBinaryAndDecodesBack()
        {
            var data = new byte[] { 0x00, 0x01, 0x7F, 0x80, 0xFF };
            var sms = new SmsMessage("+48500000001", data) { StatusReport = true };
            string pdu = sms.GetPduString();
            Assert.Equal("0021000B918405000000F100040500017F80FF", pdu);

            var parsed = new SMSPDULib.SMS();
            SMSPDULib.SMS.Fetch(parsed, ref pdu);
            Assert.Equal(SMSPDULib.SMS.Directions.ToServiceCenter, parsed.Direction);
            Assert.Equal("+48500000001", parsed.PhoneNumber);
            Assert.Equal("00017F80FF", parsed.UserData);
            Assert.False(parsed.UserDataStartsWithHeader);

            var back = new SmsMessage(pdu);
            Assert.Equal("+48500000001", back.Destination);
            Assert.Null(back.Sender);
            Assert.Equal(data, back.UserDataWithoutHdr);

            // A national number (odd digit count, F filler) without status report
            Assert.Equal("000100098121436587F90004020102", new SmsMessage("123456789", new byte[] { 1, 2 }).GetPduString());
        }

        [Fact]
        public void Deliver_DecodesTextAndBinaryWithHeader()
        {
            string pdu = Text7BitWithHeader;
            var text = new SMSPDULib.SMS();
            SMSPDULib.SMS.Fetch(text, ref pdu);
            Assert.Equal(SMSPDULib.SMS.Directions.FromServiceCenter, text.Direction);
            Assert.Equal("+48500000002", text.PhoneNumber);
            Assert.Equal(new DateTime(2026, 12, 14, 0, 43, 52), text.ServiceCenterTimeStamp);
            Assert.True(text.UserDataStartsWithHeader);
            Assert.Equal(new byte[] { 0, 3, 0x2A, 2, 1 }, text.UserDataHeader);
            Assert.Equal("Stan licznika 123", text.UserData);

            pdu = Binary8BitWithHeader;
            var bin = new SMSPDULib.SMS();
            SMSPDULib.SMS.Fetch(bin, ref pdu);
            Assert.Equal("0500032A02010102ABCD", bin.UserData);
            Assert.Equal(5, bin.UserDataHeader.Length);

            var msg = new SmsMessage(" " + Binary8BitWithHeader + "\r\n");
            Assert.Equal("+48500000002", msg.Sender);
            Assert.Equal(new DateTime(2026, 12, 14, 0, 43, 52), msg.TimeStamp);
            Assert.Equal(new byte[] { 0x01, 0x02, 0xAB, 0xCD }, msg.UserDataWithoutHdr);
            Assert.Equal(Binary8BitWithHeader, msg.GetPduString());
        }

        [Fact]
        public void Fetch_RejectsReservedMessageType()
        {
            string pdu = "0003000B918405000000F100040100";
            Assert.ThrowsAny<Exception>(() => SMSPDULib.SMS.Fetch(new SMSPDULib.SMS(), ref pdu));
        }
    }
}
