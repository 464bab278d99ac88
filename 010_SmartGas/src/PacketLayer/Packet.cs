/*
 * Builds and parses packet-layer frames made of a control byte, a 16-bit length, a body and a
 * CRC16 over everything before it; the body holds the serial number, the encryption header and the
 * payload. The payload, EncryptedData, packs routing bytes, one byte joining SESO and SESID,
 * access-level bytes and Data, and InitEncryptedData reads that layout back in the same order. On
 * input, InitBinary checks the protocol version bit and the CRC. For encrypted frames it then
 * recomputes a 4-byte chained AES MAC before decrypting with AesPacketEncryption. On output,
 * GetBinary fills Encryption.MAC before writing the encryption header, and FakeMAC or FakeCRC16
 * replace the computed values when set.
 */
using System;
using System.Linq;

using System.IO;
using EvmeLix;
using System.Collections.Generic;
using NLog;
using SmartGas.Helpers;


namespace SmartGas.PacketLayer
{
    [Serializable]
    public class Packet : IPacket
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The helper objects receive this packet, so they exist before any field is set; the
        /// four-argument constructor relies on this through :this().
        /// </summary>
        public Packet()
        {
            ControlByte = new PacketControlByte();
            SerialNumber = new SNFunc(this);
            Encryption = new AESEncryptionFunc(this);
            
            Routing = new RoutingFunc(this);

            AccessLevel = new AccessLevelFunc(this);

        }

        public Packet(PacketDir dir, SESO seso, byte sesid, byte[] data):this()
        {
            ControlByte.DIR = dir;
            Data = data;
            SESID = sesid;
            SESO = seso;
        }


        public PacketControlByte ControlByte
        {
            get;
            private set;
        }

        public ushort Length
        {
            // Counts the serial number, encryption header and EncryptedData bytes; the control
            // byte, the length field and the CRC are not included.
            get { return (ushort)(this.SerialNumber.GetBinary().Length + this.Encryption.GetBinary().Length + this.EncryptedData.Length); }
        }

        public SNFunc SerialNumber { get; private set; }

        public AESEncryptionFunc Encryption { get; private set; }

        public RoutingFunc Routing { get; private set; }

        public SESO SESO { get; private set; }

        public byte SESID { get; private set; }

        public AccessLevelFunc AccessLevel { get; private set; }

        public byte[] Data { get; private set; }

        /// <summary>
        /// Rebuilt on every read from the current fields, so changes to Routing, SESID, SESO,
        /// AccessLevel or Data show up at once.
        /// </summary>
        public byte[] EncryptedData
        {
            get
            {
                List<byte> rez = new List<byte>();
                rez.AddRange(Routing.GetBinary());

                byte tmp = (byte)(SESID & 0x7F);//dzieki temu nie nadpiszemy bitow SESO
                // Bit 7 is set only for SESO.SC; for example, SESID 0x05 with SC gives 0x85, and
                // with DeviceOrEvent it stays 0x05.
                tmp = tmp.SetBit(7, SESO == SESO.SC);
                rez.Add(tmp);

                rez.AddRange(AccessLevel.GetBinary());
                rez.AddRange(Data);

                return rez.ToArray();
            }
        }

        private bool InitEncryptedData(Stream ms)
        {
            // The read order must mirror EncryptedData: routing, then the SES byte, then the
            // access level, then the rest as Data.
            Routing.InitBinary(ms);

            byte sesTmp = new BinaryReader(ms).ReadByte();

            SESO = sesTmp.GetBit(7) ? SESO.SC : SESO.DeviceOrEvent;
            SESID = (byte)(sesTmp & 0x7F);//zerujemy pole SESO w SESID

            AccessLevel.InitBinary(ms);

            // Everything left in the stream becomes Data, so this must be the last field read.
            Data = StreamHelpers.ReadFully(ms);

            return true;
        }

        public uint? FakeMAC { get; set; }
        public ushort? FakeCRC16 { get; set; }

        /// <summary>
        /// The CRC input repeats GetBinary's layout without the CRC itself; a set FakeCRC16 is
        /// returned instead.
        /// </summary>
        public ushort CRC16
        {
            get
            {
                if (FakeCRC16.HasValue == false)
                {

                    List<byte> tmp = new List<byte>() { ControlByte.ControlByte };
                    tmp.AddRange(BitConverter.GetBytes(Length));

                    tmp.AddRange(this.SerialNumber.GetBinary());
                    tmp.AddRange(this.Encryption.GetBinary());
                    tmp.AddRange(this.Encryption.EncodedData);

                    return SmartGasHelpers.CalculateCRC16(tmp.ToArray());
                }
                else
                {
                    return FakeCRC16.Value;
                }
            }
        }


        public bool InitBinary(Stream inData)
        {
            BinaryReader tmp = new BinaryReader(inData);
            byte tmpohb = tmp.ReadByte();

            PacketControlByte pctb = new PacketControlByte(tmpohb);

            if (pctb.VER == true)
            {
                ControlByte = pctb;

                UInt16 length = tmp.ReadUInt16();

                byte[] encodedData = tmp.ReadBytes(length);

                //CRC
                ushort givven = tmp.ReadUInt16();

                //bez crc
                tmp.BaseStream.Position = tmp.BaseStream.Position - 2 - length - 3;
                // After the CRC is read, the stream sits 3 + length + 2 bytes past the frame
                // start, so the rewind above lands on the control byte. For length 10 it steps
                // back 15, this read takes 13, and the skip below returns to just after the CRC.
                byte[] crcData = tmp.ReadBytes(3 + length);

                tmp.BaseStream.Position += 2;

                if (SmartGasHelpers.CalculateCRC16(crcData) == givven)
                {
                    using (MemoryStream ms = new MemoryStream(encodedData))
                    {
                        SerialNumber.InitBinary(ms);
                        Encryption.InitBinary(ms);
                        // Without encryption, the bytes after the headers are parsed directly.
                        if (Encryption.IsOn)
                        {
                            byte[] encryptedDataTMP = StreamHelpers.ReadFully(ms);

                            byte[] mac = Encryption.MAC;

                            // While the MAC input is built, Encryption.MAC holds the serial-number
                            // bytes instead of the received value, which is kept in mac and put
                            // back once the check passes.
                            Encryption.MAC = BitConverter.GetBytes(SerialNumber.SerialNumber);

                            List<byte> toCrypto = new List<byte>() { tmpohb };
                            toCrypto.AddRange(BitConverter.GetBytes(length));


                            toCrypto.AddRange(SerialNumber.GetBinary());
                            toCrypto.AddRange(Encryption.GetBinary());
                            toCrypto.AddRange(encryptedDataTMP);


                            // The input is cut into blocks of 16 and the first block is encrypted.
                            // Each later block is XORed byte by byte with the previous result and
                            // encrypted again, and the first 4 bytes of the last result are
                            // compared with the received MAC.
                            byte[][] blokiDladszyfrowania = toCrypto.ToArray().SplitAndFill(16);
                            // The value named iv is the encryption of 16 zero bytes under the
                            // private key, and it is passed as the second argument of every block
                            // encryption below.
                            byte[] iv = CryptoAES.EncryptToBytes(new byte[16], this.Encryption.PrivateKey);
                            byte[] yy = CryptoAES.EncryptToBytes(blokiDladszyfrowania[0], iv);


                            for (int i = 1; i < blokiDladszyfrowania.Length; i++)
                            {
                                List<byte> xor0 = new List<byte>();

                                for (int j = 0; j < 16; j++)
                                {
                                    xor0.Add((byte)(blokiDladszyfrowania[i][j] ^ yy[j]));
                                }
                                yy = CryptoAES.EncryptToBytes(xor0.ToArray(), iv);
                            }


                            byte[] obliczoneMac = new List<byte>(yy).GetRange(0, 4).ToArray();

                            // A mismatch is logged and thrown before any decryption, so nothing
                            // from the frame is parsed.
                            if (!mac.AreTheSame(obliczoneMac))
                            {
                                string error =
                                    "Błędny MAC!!!" +
                                    @"
Obliczona wartość to: " + BitConverter.ToString(obliczoneMac).Replace("-", " ") +
 @"
Przesłana wartość to: " + BitConverter.ToString(mac).Replace("-", " ") +
 @"
Wyliczono dla nr fabryczny: " + SerialNumber.SerialNumber
                                    ;

                                logger.Error(error);
                                throw new Exception(error);
                            }

                            Encryption.MAC = mac;// aby odzyskac mac spowrotem

                            AesPacketEncryption aespe = new AesPacketEncryption(Encryption.PrivateKey);

                            // Only after the MAC matches is the payload decrypted, using the
                            // control byte, length, payload size, serial number and Encryption.IV.
                            byte[] initBytes = aespe.EncryptDecrypt(tmpohb, length, (ushort)encryptedDataTMP.Length, SerialNumber.SerialNumber, Encryption.IV, encryptedDataTMP);

                            using (MemoryStream publicMS = new MemoryStream(initBytes))
                            {
                                return InitEncryptedData(publicMS);
                            }
                        }
                        else
                        {
                            return InitEncryptedData(ms);
                        }
                    }
                }
                else
                {
                    // A CRC failure is logged and thrown; the expected value in the message comes
                    // from the CRC16 property over this packet's current fields.
                    string error = "Błędne CRC!\nPowinno być: " + this.CRC16.ToString() + "\nJest: " + givven.ToString();

                    logger.Error(error);
                    throw new Exception(error);               
                }
            }
            else
            {
                // Frames without the VER bit are rejected after reading only the control byte.
                string error = "Zła wersja protokołu bit kontrolny warstwy pakietowej";
                logger.Error(error);
                throw new Exception(error);
            }
        }

        public byte[] GetBinary()
        {
            List<byte> tmp = new List<byte>() { ControlByte.ControlByte };
            tmp.AddRange(BitConverter.GetBytes(Length));

            tmp.AddRange(this.SerialNumber.GetBinary());


            // The MAC is assigned before the encryption header is appended below, so that header
            // is produced with the new MAC in place.
            if (this.Encryption.IsOn)
            {
                if (FakeMAC.HasValue)
                {
                    this.Encryption.MAC = BitConverter.GetBytes(FakeMAC.Value);
                }
                else
                {
                    AesPacketEncryption aespe = new AesPacketEncryption(Encryption.PrivateKey);
                    this.Encryption.MAC = aespe.CalculateMAC(this);
                }
            }


            tmp.AddRange(this.Encryption.GetBinary());
            tmp.AddRange(this.Encryption.EncodedData);

            // Reading CRC16 here recomputes it from the same fields written above, or yields
            // FakeCRC16 when that is set.
            tmp.AddRange(BitConverter.GetBytes(this.CRC16));

            return tmp.ToArray();
        }

        public override string ToString()
        {
            return string.Format("{0} {1} CRC16: {2} Packet: {3} Encrypted Data: {4} FakeCRC {5} FakeMac {6} Length {7} Routing {8} SN: {9} SESID: {10} SESO: {11} ", AccessLevel.ToString(), ControlByte.ToString(), CRC16.ToString(), Data.GetBytesToString(), EncryptedData.GetBytesToString(), FakeCRC16.ToString(), FakeMAC.ToString(), Length.ToString(), Routing.ToString(), SerialNumber.ToString(), SESID.ToString(), SESO.ToString()) ;
        }

    }
}
