/*
 * Wraps a key of up to 16 bytes with AES under KEK, and unwraps it again. EncryptMessage has
 * PrepareBlock build a 32-byte plaintext: a 16-byte header holding Serial, KEK_IV and zeros, then
 * the message zero-filled to 16 bytes. That plaintext is encrypted in ECB mode with no padding.
 * DecryptMessag reverses the cipher and keeps only the second half. KEK must be set before either
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace SmartGas.WinForms.MainModules.SmartGasHelpers
{
    public class KeyWrapPadding
    {
        public UInt32 KEK_IV { get; set; }
        public Byte[] KEK { get; set; }
        public UInt32 Serial { get; set; }


        /// <summary>
        /// BitConverter follows the machine's byte order, so on a little-endian host Serial 1 gives
        /// 01 00 00 00.
        /// </summary>
        private byte[] SerialBytes { get { return BitConverter.GetBytes(Serial); } }
        private byte[] KEK_IVBytes { get { return BitConverter.GetBytes(KEK_IV); } }

       

        private byte[] PrepareBlock(byte[] msg)
        {
            List<byte> concatList = new List<byte>();
            concatList.AddRange(SerialBytes);
            concatList.AddRange(KEK_IVBytes);
            // Two 4-byte fields leave 8 zero bytes to fill the 16-byte header.
            concatList.AddRange(new byte[16 - concatList.Count]);

            byte[] block = new byte[16];
            if(msg.Length > 16)
                throw new Exception("Długość klucza to 16 bajtów!");
            // A shorter message is zero-filled, so a 10-byte key ends with 6 zeros.
            Array.Copy(msg, block, msg.Length);

            concatList.AddRange(block);

            return concatList.ToArray();
        }

        public byte[] EncryptMessage(byte[] msg)
        {
            var toEncrypt = PrepareBlock(msg);
            using (var cryptoProvider = new AesCryptoServiceProvider())
            {
                cryptoProvider.Key = KEK;
                cryptoProvider.Mode = CipherMode.ECB;
                // Padding is not needed because the prepared block is always exactly two AES
                // blocks.
                cryptoProvider.Padding = PaddingMode.None;


                using (var encryptor = cryptoProvider.CreateEncryptor())
                {
                    return encryptor.TransformFinalBlock(toEncrypt, 0, toEncrypt.Length);
                }
            }
        }

        public byte[] DecryptMessag(byte[] msg)
        {
            
            using (var cryptoProvider = new AesCryptoServiceProvider())
            {
                cryptoProvider.Key = KEK;
                cryptoProvider.Mode = CipherMode.ECB;
                cryptoProvider.Padding = PaddingMode.None;


                using (var encryptor = cryptoProvider.CreateDecryptor())
                {
                    var decryption = encryptor.TransformFinalBlock(msg, 0, msg.Length);
                    // Only a 32-byte result yields data; the header half is dropped without being
                    // checked against Serial or KEK_IV.
                    if(decryption.Length==32)
                        return decryption.ToList().GetRange(16, 16).ToArray();
                    else
                        return new byte[0];
                }
            }
        }
    }
}
