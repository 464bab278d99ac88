using EvmeLix;
using SmartGas.Helpers;
using Xunit;

namespace Embedded.Tests.SmartGasTests
{
    public class KeyWrapTests
    {
        [Fact]
        public void KeyWrap_RfcVectorAndKeyRoundTrip()
        {
            // RFC 5649, section 6: a 20-octet key wrapped with a 192-bit KEK.
            var rfc = new AesWrapPadEngine();
            rfc.Init(true, new Org.BouncyCastle.Crypto.Parameters.KeyParameter(HexHelpers.GetStringToBytes("5840DF6E29B02AF1AB493B705BF16EA1AE8338F4DCC176A8")));
            byte[] key = HexHelpers.GetStringToBytes("C37B7E6492584340BED12207808941155068F738");
            Assert.Equal("138BDEAA9B8FA7FC61F97742E72248EE5AE6AE5360D1AE6A5F54F373FA543B6A", HexHelpers.GetBytesToString(rfc.Wrap(key, 0, key.Length)).Replace(" ", "").ToUpper());

            // The meter's key, wrapped with its serial number and last KEK IV.
            byte[] kek = HexHelpers.GetStringToBytes("000102030405060708090A0B0C0D0E0F");
            byte[] wrapped = KeyWrapPaddingRFC5649.WrapKey(kek, HexHelpers.GetStringToBytes("A0A1A2A3A4A5A6A7A8A9AAABACADAEAF"), 4321, 17);
            Assert.Equal(32, wrapped.Length);
            KeyWrapPaddingRFC5649.UnwrapKey(kek, wrapped, out byte[] priv, out uint serial, out uint lastIV);
            Assert.Equal("A0A1A2A3A4A5A6A7A8A9AAABACADAEAF", HexHelpers.GetBytesToString(priv).Replace(" ", "").ToUpper());
            Assert.Equal(4321u, serial);
            Assert.Equal(17u, lastIV);
            wrapped[5] ^= 1;
            Assert.ThrowsAny<System.Exception>(() => KeyWrapPaddingRFC5649.UnwrapKey(kek, wrapped, out priv, out serial, out lastIV));
        }
    }
}
