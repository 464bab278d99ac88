using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvmeLix;

namespace SmartGas.PacketLayer
{
    /// <summary>
    /// Counter-style encryption: header blocks that differ only by block number are AES-encrypted
    /// and XORed with the data, so applying it twice restores the input.
    /// </summary>
    public class AesPacketEncryption : ICryptography
    {
        /// <summary>
        /// Kluczy będący kluczem szyfrującym. Prywatnym klientem. Musi mieć długość 16 Bytes
        /// </summary>
        private byte[] cryptoKey;
      
        public AesPacketEncryption(byte[] privateKEY)
        {
            cryptoKey = privateKEY;
        }
        public byte[] EncryptDecrypt(IPacketBase packet, byte[] data)
        {
            // The keystream length follows packet.EncryptedData, not the data argument, so the two
            // are expected to be the same length.
            return EncryptDecrypt(packet.ControlByte.ControlByte, packet.Length, (ushort)packet.EncryptedData.Length, packet.SerialNumber.SerialNumber, packet.Encryption.IV, data);
        }
        /// <summary>
        /// Szyfruje wiadomość na podstawie podanych danych
        /// </summary>
        public byte[] EncryptDecrypt(byte ctrlByte, ushort len, ushort encLen, uint serial, byte[] iv, byte[] data)
        {
          
            byte[] toEnc = AESPacketBlock.PreapareCryptedBytes(cryptoKey, ctrlByte, len, encLen, serial, iv, 0x10);//16 Bytes
            List<byte> final = new List<byte>();
            for (int i = 0; i < data.Length; i++)
            {
                // toEnc must be at least as long as data.
                final.Add((byte)((int)data[i] ^ toEnc[i]));
            }
            return final.ToArray();
        }

        #region ICryptography Members
        /// <summary>
        /// Liczy MAC pakietu. Na czas obliczeń nadpisuje wartość MAC w pakiecie, po obliczeniu przywraca poprzednią.
        /// </summary>
        public byte[] CalculateMAC(IPacketBase packet)
        {
            //Wektor przechowujący MAC tymczasowo
            byte[] tmpMAC = packet.Encryption.MAC;
            //Ustawianie na sztywno 4 Bytów w tablicy: wartość seriala
            packet.Encryption.MAC = BitConverter.GetBytes(packet.SerialNumber.SerialNumber);

     
            //Zastosowanie mety WP_CTRL-WP_LEN-WP_SN-MAF,FA,WEF,DATA w celu obliczenia MAC
            List<byte> MAC = new List<byte>();
            // Header order is ctrl, length, serial section, MAC/IV section, encoded data. The MAC
            // slot here carries the serial, not the previous MAC, so the result does not depend on
            // itself.
            MAC.Add(packet.ControlByte.ControlByte);
            MAC.AddRange(BitConverter.GetBytes(packet.Length));
            MAC.AddRange(packet.SerialNumber.GetBinary());
            MAC.AddRange(packet.Encryption.GetBinary());
            MAC.AddRange(packet.Encryption.EncodedData);

            //Podzielenie danych na bloki szesnastobajtowe
            byte[][] dataToBeCalced = ContainerHelpers.SplitAndFill(MAC.ToArray(), 16);

            //Szyfrowanie AES 
            byte[] ecnKey = CryptoAES.EncryptToBytes(new byte[16] , packet.Encryption.PrivateKey);


            // CBC-style chaining: the first block is encrypted, and each later one is XORed with
            // the previous result before encryption. The working key is the private key's
            // encryption of a fresh 16-byte block.
            byte[] lastEnc = CryptoAES.EncryptToBytes(dataToBeCalced[0] , ecnKey);
            for (int i = 1; i < dataToBeCalced.Length; i++)
            {
                List<byte> biteWiseOpperation = new List<byte>();
                for (int j = 0; j < 16; j++)
                {
                    biteWiseOpperation.Add((byte)((int)dataToBeCalced[i][j] ^ lastEnc[j]));
                }

                lastEnc = CryptoAES.EncryptToBytes(biteWiseOpperation.ToArray(),ecnKey);
            }

            // Restores the MAC so the packet is left as it was given.
            packet.Encryption.MAC = tmpMAC;

            // Only the first 4 bytes of the last block form the MAC.
            return new List<byte>(lastEnc).GetRange(0, 4).ToArray();
        }

        #endregion
    }
}
