using System.Security.Cryptography;

namespace EvmeLix
{
    /// <summary>
    /// AES in ECB mode without padding: one 16-byte block encrypted with the given key.
    /// </summary>
    public static class CryptoAES
    {
        public static byte[] EncryptToBytes(byte[] data, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                aes.Key = key;
                using (ICryptoTransform enc = aes.CreateEncryptor())
                    return enc.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }
}
