/*
 * Builds the AES key-stream blocks used to encrypt and decrypt packet payloads. Each block carries
 * the packet's control byte, length, serial number and IV plus a block counter, so consecutive
 * blocks differ only in BLOCK_NR. PreapareAESPacketBlocks creates one block for each started
 * blockSize chunk of payload. PreapareCryptedBytes runs each block through
 * CryptoAES.EncryptToBytes with the key and concatenates the results, and AesPacketEncryption XORs
 * that output against the data.
 */
using EvmeLix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SmartGas.PacketLayer
{
    /// <summary>
    /// Blok danych wykorzystywany do szyfrowania i deszyfrowania danych
    /// </summary>
    public class AESPacketBlock
    {
        public AESPacketBlock(ushort blockNr, byte ctrl, ushort len, uint sn, byte[] iv)
        {
            this.WP_CTRL = ctrl;
            this.WP_LEN = len;
            this.WP_SN = sn;
            this.WP_IV = iv;
            this.BLOCK_NR = blockNr;
        }

        /// <summary>
        /// Pakietu kontrolnego
        /// </summary>
        public byte WP_CTRL
        {
            get;
            private set;
        }
        /// <summary>
        /// Długość pakietu
        /// </summary>
        public ushort WP_LEN
        {
            get;
            private set;
        }
        public uint WP_SN
        {
            get;
            private set;
        }
        public byte[] WP_IV
        {
            get;
            private set;
        }
        public byte[] WP_UNUSED
        {
            get { return new byte[3]; }
        }
        public ushort BLOCK_NR
        {
            get;
            private set;
        }

        /// <summary>
        /// Layout is 1 control byte, 2 length bytes, 4 serial bytes, the IV, 3 padding bytes and 2
        /// counter bytes. With a 4-byte IV that totals 16 bytes, one AES block. Multi-byte fields
        /// come from BitConverter, so their byte order follows the machine's.
        /// </summary>
        public byte[] GetRawBlock()
        {
            List<byte> tmp = new List<byte>();
            tmp.Add(WP_CTRL);
            tmp.AddRange(BitConverter.GetBytes(WP_LEN));
            tmp.AddRange(BitConverter.GetBytes(WP_SN));
            tmp.AddRange(WP_IV);
            tmp.AddRange(WP_UNUSED);
            tmp.AddRange(BitConverter.GetBytes(BLOCK_NR));

            return tmp.ToArray();
        }

        public byte[] EncryptAES(byte[] privateKEY)
        {
            return CryptoAES.EncryptToBytes(GetRawBlock(), privateKEY);
        }

        /// <summary>
        /// Rounds up. For encDataLen 20 and blockSize 16, 20/16 is 1 and the remainder 4 raises it
        /// to 2 blocks, numbered 0 and 1. An encDataLen of 0 yields no blocks. Every block uses
        /// packLen, the whole packet length, not encDataLen.
        /// </summary>
        public static AESPacketBlock[] PreapareAESPacketBlocks(byte ctrlByte, ushort packLen, ushort encDataLen, uint serial, byte[] iv, byte blockSize = 16)
        {
            ushort numberOfEcnypts = (ushort)((encDataLen) / blockSize);

            if (encDataLen % blockSize != 0)
                numberOfEcnypts++;
            List<AESPacketBlock> AESPackets = new List<AESPacketBlock>();
                for (int i = 0; i < numberOfEcnypts; i++)
                    AESPackets.Add(new AESPacketBlock((ushort)i, ctrlByte, packLen, serial, iv));
            
            return AESPackets.ToArray();
        }

        /// <summary>
        /// Blocks are concatenated in counter order, so key-stream byte i lines up with payload
        /// byte i when EncryptDecrypt XORs them.
        /// </summary>
        public static byte[] PreapareCryptedBytes(byte[] cryptoKey, byte ctrlByte, ushort packLen, ushort encDataLen, uint serial, byte[] iv, byte blockSize = 16)
        {
            AESPacketBlock[] aesPackets = PreapareAESPacketBlocks(ctrlByte, packLen, encDataLen, serial, iv, blockSize);
            List<byte> finalKey = new List<byte>();
            foreach (AESPacketBlock aesPacket in aesPackets)
            {
                byte[] key = aesPacket.EncryptAES(cryptoKey);
                finalKey.AddRange(key);
            }

            return finalKey.ToArray();
        }

    }
}
