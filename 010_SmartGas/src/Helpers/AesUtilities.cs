/*
 * Creates a new BouncyCastle AES block cipher on every call, which the caller must initialise with
 * its own key.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using NLog;

namespace SmartGas.Helpers
{
  public static class AesUtilities
  {
    public static Org.BouncyCastle.Crypto.IBlockCipher CreateEngine()
    {
      return new AesEngine();
    }
  }
}
