/*
 * Packs a serial number, a last IV and a key into one block and protects it with AES key wrap with
 * padding under a key-encryption key. UnwrapKey reverses the layout that WrapKey produces.
 */
using System;
using System.Collections.Generic;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace SmartGas.Helpers
{
  /// <summary>
  /// +---+---+---+---+---+---+---+---+
  /// | A<1> | A<2> |IV|serialnbr|lastIV| 
  /// +---+---+---+---+---+---+---+---+ 
  /// |    A<3> = unwrapped Key     ...
  /// +---+---+---+---+---+---+---+---+ 
  ///  ... R[i] = unwrapq Privkey  
  /// +---+---+---+---+---+---+---+---+ 
  /// </summary>
  public static class KeyWrapPaddingRFC5649
  {
    public static byte[] WrapKey(byte[] kek, byte[] keyToWrap, uint serialNbr, uint lastIV)
    {
      var kekToWrap = new List<byte>();

      // BitConverter writes both uints in machine byte order, so unwrapping must run on a machine
      // with the same byte order.
      kekToWrap.AddRange(BitConverter.GetBytes(serialNbr));
      kekToWrap.AddRange(BitConverter.GetBytes(lastIV));

      var buf = new byte[16];

      // The key is zero-padded to 16 bytes, so the plaintext is always 24 bytes. A key longer than
      // 16 bytes makes Array.Copy throw.
      Array.Copy(keyToWrap, buf, keyToWrap.Length);
      kekToWrap.AddRange(buf);
      var engine = new AesWrapPadEngine();
      engine.Init(true, new Org.BouncyCastle.Crypto.Parameters.KeyParameter(kek));
      return engine.Wrap(kekToWrap.ToArray(), 0, kekToWrap.Count);
    }

    public static byte[] UnwrapKey(byte[] kek, byte[] keyToUnwrap, out byte[] privKey, out uint serialNbr, out uint lastIV)
    {
      var engine = new AesWrapPadEngine();
      engine.Init(false, new Org.BouncyCastle.Crypto.Parameters.KeyParameter(kek));
      // BouncyCastle throws InvalidCipherTextException here if the integrity check fails, for
      // example when the key-encryption key is wrong.
      byte[] kData = engine.Unwrap(keyToUnwrap, 0, keyToUnwrap.Length);
      serialNbr = BitConverter.ToUInt32(kData, 0);
      lastIV = BitConverter.ToUInt32(kData, 4);
      var tmp = new List<byte>(kData);
      tmp.RemoveRange(0, 8);
      // privKey still carries the zero padding added by WrapKey, so a shorter key comes back as 16
      // bytes.
      privKey = tmp.ToArray();
      // The returned array is the full unwrapped block, including the 8 header bytes.
      return kData;
    }
  }
}
