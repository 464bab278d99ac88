/*
 * Models a framed packet: control byte, 2-byte length, optional serial-number and encryption
 * sections, payload, then CRC16. The sections keep a reference back to this packet and take their
 * on/off state from its control byte, so ControlByte must be correct before they are serialized or
 * parsed. GetBinary first refreshes the MAC when encryption is on, then writes header, sections,
 * encoded payload and CRC. InitBinary checks the version bit and the CRC before filling the
 * sections and keeps the remaining body bytes as EncryptedData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SmartGas.Common;
using System.IO;
using EvmeLix;

namespace SmartGas.PacketLayer
{
	[Serializable] public class PacketBase : IPacketBase, IBinary
    {
 
        public PacketBase()
            : base()
        {
            ControlByte = new PacketControlByte();
            SerialNumber = new SNFunc(this);
            Encryption = new AESEncryptionFunc(this);
        }
        /// <summary>
        /// Ustawia kierunek pakietu i dane do zaszyfrowania
        /// </summary>
        public PacketBase(PacketDir dir, byte[] encryptedData)
            : this()
        {
            ControlByte.DIR = dir;
            
            EncryptedData = encryptedData;
        }
      
        /// <summary>
        /// Niesie informacje o członach pakietu
        /// </summary>
        public PacketControlByte ControlByte
        {
            get;
            private set;
        }
        /// <summary>
        /// Długikość pakietu
        /// </summary>
        public ushort Length
        {
            get
            {
                // Counts only the body. With serial on (4 bytes), encryption on (8 bytes) and a
                // 10-byte payload the length is 22; the control byte, the length field and the CRC
                // are excluded. EncryptedData must be non-null when this is read.
                return (ushort)(SerialNumber.GetBinary().Length + Encryption.GetBinary().Length + EncryptedData.Length );
            }
        }
        /// <summary>
        /// Numer seryjny
        /// </summary>
        public SNFunc SerialNumber
        {
            get;
            private set;
        }
        /// <summary>
        /// Szyfrowanie
        /// </summary>
        public AESEncryptionFunc Encryption
        {
            get;
            private set;
        }
        /// <summary>
        /// Dane zaszyfrowane są za pośrednictwem opcji encryption
        /// </summary>
        public byte[] EncryptedData
        {
            get;
            private set;
        }
        /// <summary>
        /// Suma kontrolna CRC16 pakietu
        /// </summary>
        public ushort CRC16
        {
            get
            {
                // Covers the same bytes GetBinary writes ahead of the CRC, including the encoded
                // payload, so the checksum matches the serialized packet.
                List<byte> bytesForCRCCalc = new List<byte>();
                bytesForCRCCalc.Add(ControlByte.ControlByte);
                bytesForCRCCalc.AddRange(BitConverter.GetBytes(Length));
                bytesForCRCCalc.AddRange(SerialNumber.GetBinary());
                bytesForCRCCalc.AddRange(Encryption.GetBinary());

                bytesForCRCCalc.AddRange(Encryption.EncodedData);

                return Helpers.SmartGasHelpers.CalculateCRC16(bytesForCRCCalc.ToArray());
            }
        }
        /// <summary>
        /// Init binary data in packet
        /// </summary>
        public bool InitBinary(Stream inData)
        {
            BinaryReader data = new BinaryReader(inData);
            PacketControlByte cb = new PacketControlByte(data.ReadByte());
            
            // A packet without the VER bit is rejected before anything else is read.
            if (cb.VER)
            {
                // The parsed control byte is installed first so that SerialNumber and Encryption
                // see the received flags when their InitBinary runs.
                ControlByte = cb;
                ushort lenthOfData = data.ReadUInt16();
                byte[] body = data.ReadBytes(lenthOfData);
                ushort crc16 = data.ReadUInt16();

                // Seeks back over the control byte, the 2 length bytes, the body and the 2 CRC
                // bytes, rereads the first 3 + length bytes that the CRC covers, then skips the
                // CRC again. For a 22-byte body that is 27 bytes back and 25 reread. The stream
                // must be seekable.
                data.BaseStream.Position -= 3 + lenthOfData + 2;
                byte[] cboctets = data.ReadBytes(3 + lenthOfData);
                data.BaseStream.Position += 2;

                if (Helpers.SmartGasHelpers.CalculateCRC16(cboctets) == crc16)
                {
                    using (MemoryStream stream = new MemoryStream(body))
                    {
                        // Sections are read in the order GetBinary writes them, and each consumes
                        // bytes only if its flag is set.
                        SerialNumber.InitBinary(stream);
                        Encryption.InitBinary(stream);

                        // Whatever remains of the body after the sections becomes the payload.
                        EncryptedData = StreamHelpers.ReadFully(stream);
                        return true;
                    }
                }
                else
                    return false;

            }
            else
                return false;
        }
        /// <summary>
        /// Gets binary form of packet
        /// </summary>
        public byte[] GetBinary()
        {
            List<byte> buf = new List<byte>();

            buf.Add(ControlByte.ControlByte);
            buf.AddRange(BitConverter.GetBytes(Length));
            buf.AddRange(SerialNumber.GetBinary());
            // The MAC is computed before Encryption.GetBinary runs so that the fresh value is the
            // one written. CalculateMAC reads this packet's fields and swaps the MAC out
            // temporarily while it works.
            if (Encryption.IsOn) //Tylko gdy szyfrowanie jest włączone, obliczymy MAC z pakietu.
            {
                AesPacketEncryption MAC = new AesPacketEncryption(Encryption.PrivateKey);
                Encryption.MAC = MAC.CalculateMAC(this);
            }
            buf.AddRange(Encryption.GetBinary());
            buf.AddRange(Encryption.EncodedData);
            // CRC16 recomputes over the header and body, now including the new MAC.
            buf.AddRange(BitConverter.GetBytes(CRC16));
            return buf.ToArray();
        }
    }
}
