using System;
using System.Globalization;
using System.Numerics;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace EvmeLix
{
    public static class HexHelpers
    {
        public static byte[] GetStringToBytes(this string value)
        {
            // Strict parse: throws on an odd length or on non-hex characters. White space between
            // the digits is dropped first, as .NET's parser does and Mono's does not.
            var soap = SoapHexBinary.Parse(string.Concat(value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)));
            return soap.Value;
        }

        public static byte[] GetStringToBytesWOChecking(string value)
        {
            // The result is little-endian and the length varies: "0102" gives {0x02, 0x01}, and
            // "FF" gives {0xFF}, which is read as a negative number.
            return BigInteger.Parse(value, NumberStyles.HexNumber).ToByteArray();
        }

        public static string GetBytesToString(this byte[] value)
        {
            var soap = new SoapHexBinary(value);
            return soap.ToString();
        }

        public static string HexToString(byte[] value)
        {
            // Produces space-separated pairs, e.g. {0x0A, 0xFF} becomes "0A FF".
            return BitConverter.ToString(value).Replace(@"-", @" ");
        }
    }
}
