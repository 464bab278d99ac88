/*
 * Holds a packet's encryption section: a 4-byte MAC and a 4-byte IV that go on the wire, plus a
 * private key that this class never serializes. The section is present only while the packet's ENC
 * control bit is set, and IsOn reads and writes that bit directly. EncodedData passes
 * EncryptedData to AesPacketEncryption, which XORs it with a key stream built from the key, the IV
 * and the packet header, so one call serves both to encode outgoing data and to decode received
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SmartGas.Common;
using System.IO;
using EvmeLix;

namespace SmartGas.PacketLayer
{
    [Serializable]
    public class AESEncryptionFunc : PacketFunction
    {
        /// <summary>
        /// Presizes MAC and IV to 4 bytes and the key to 16, so GetRaw yields 8 bytes even before
        /// Init runs or a caller assigns them.
        /// </summary>
        public AESEncryptionFunc(IPacketBase pack)
            : base(pack)
        {
            MAC = new byte[4];
            IV = new byte[4] ;
            PrivateKey = new byte[16];
        }

        /// <summary>
        /// Zakodowane dane w oparciu o szyfrowanie 
        /// </summary>
        public byte[] EncodedData
        {
            get
            {
                // With ENC off the payload passes through unchanged. With ENC on, each read builds
                // a new AesPacketEncryption and recomputes the XOR over the whole payload.
                if (packet.ControlByte.ENC)
                {
                    AesPacketEncryption crypto = new AesPacketEncryption(PrivateKey);
                    return crypto.EncryptDecrypt(packet, packet.EncryptedData);
                }
                else
                    return packet.EncryptedData;
            }
        }
        /// <summary>
        /// Prywatny klucz szyfrujący
        /// </summary>
        public byte[] PrivateKey
        {
            get;
            set;
        }
        /// <summary>
        /// Kod uwierzytelniający wiadomość (MAC)
        /// </summary>
        public byte[] MAC
        {
            get;
            set;
        }
        /// <summary>
        /// Wektor szyfrowania
        /// </summary>
        public byte[] IV
        {
            get;
            set;
        }
        public override bool IsOn
        {
            get
            {
                return packet.ControlByte.ENC;
            }
            set
            {
                packet.ControlByte.ENC = value;
            }
        }
        protected override byte[] GetRaw()
        {
            List<byte> buf = new List<byte>();

            buf.AddRange(MAC);
            buf.AddRange(IV);

            return buf.ToArray();
        }

        /// <summary>
        /// Reads fields in the same order GetRaw writes them. BinaryReader.ReadBytes returns fewer
        /// than 4 bytes if the stream ends early.
        /// </summary>
        protected override bool Init(Stream inData)
        {
            BinaryReader data = new BinaryReader(inData);

            MAC = data.ReadBytes(4);
            IV = data.ReadBytes(4);
            return true;
        }
        

    }
}
