/*
 * Parses an upgrade package that holds a bootloader image and a firmware image. Init checks a text
 * identifier and a format byte, then reads each image's version, size and CRC-16 from the header.
 * It then reads both images in order from the gzip stream that fills the rest of the data and
 * checks each against its CRC, throwing on any mismatch. After Init succeeds, the version and
 * image properties hold the parsed values.
 */
using System;
using System.IO;
using System.IO.Compression;
using EvmeLix.GazModem;

namespace EGMTester.UI
{
    public class CPT04EFirmwareFile
    {
        public Version BLVer { get; private set; }
        public Version FWVer { get; private set; }

        public byte[] Bootloader { get; private set; }
        public byte[] Firmware { get; private set; }

        public void Init(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            {
                using (BinaryReader bf = new BinaryReader(ms))
                {
                    string idString = "CPT04Firmware";

                    // ReadChars uses BinaryReader's default UTF-8 decoding, so the ASCII
                    // identifier occupies its 13 bytes at the start of the file.
                    if (new string(bf.ReadChars(idString.Length)) != idString)
                    {
                        throw new Exception("Niezgodny identyfikator pliku!");
                    }

                    // Only format value 0 is accepted; any other value aborts with an exception
                    // that includes the value.
                    byte compressionAlgorithm = bf.ReadByte();
                    if (compressionAlgorithm != 0)
                    {
                        throw new Exception("Brak obsługi wersji pliku:" + compressionAlgorithm);
                    }

                    // Version strings are length-prefixed as BinaryReader.ReadString expects, and
                    // Version.Parse throws on a malformed string.
                    this.BLVer = Version.Parse(bf.ReadString());
                    int blSize = bf.ReadInt32();
                    ushort blCrc16 = (ushort)bf.ReadUInt16();
                    this.FWVer = Version.Parse(bf.ReadString());
                    int fwSize = bf.ReadInt32();
                    ushort fwCrc16 = (ushort)bf.ReadUInt16();

                    using (MemoryStream msDecompress = new MemoryStream(bf.ReadBytes((int)(bf.BaseStream.Length - bf.BaseStream.Position))))
                    {
                        using (GZipStream gzo = new GZipStream(msDecompress, CompressionMode.Decompress))
                        {
                            using (BinaryReader gzr = new BinaryReader(gzo))
                            {
                                // The bootloader must be read before the firmware, because both
                                // come from one gzip stream in that order.
                                Bootloader = gzr.ReadBytes(blSize);
                                ushort crcRet = GazModemHelpers.CalculateCRC16(Bootloader, 0, blSize);
                                if (blCrc16 != crcRet)
                                {
                                    throw new Exception("Błąd pliku bootloader!");
                                }

                                Firmware = gzr.ReadBytes(fwSize);
                                ushort crcRet2 = GazModemHelpers.CalculateCRC16(Firmware, 0, fwSize);
                                if (fwCrc16 != crcRet2)
                                {
                                    throw new Exception("Błąd pliku firmware!");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Init does not set this; CPT04eFirmwareDetector fills it from a separately downloaded
        /// change log.
        /// </summary>
        public string Desc { get; set; }
    }
}
