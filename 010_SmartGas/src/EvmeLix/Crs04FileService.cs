/*
 * Reads and writes the CRS04 install container. The container holds the 13 ASCII characters
 * "CRS04_INSTALL", a header-length byte, a 16-bit data length, a 32-bit CRC32 of the data, any
 * further header bytes, and then a zip archive as the data. Write zips the given files in memory
 * and puts this header in front. Read parses it, keeps header bytes past the fixed fields as
 * Extra, and returns the file only when both the name and the CRC of the data match; otherwise it
 * returns null. Every Read overload ends in the Stream one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq.Expressions;
using ICSharpCode.SharpZipLib.Checksum;
using SmartGas;
using SmartGas.Helpers;
using SmartGasSender;

namespace EvmeLix
{
    public class Crs04FileService
    {
        public CRS04ConfigFile Read(string path)
        {
            using (var file = File.OpenRead(path))
            {
                return Read(file);
            }
        }

        /// <summary>
        /// The BinaryReader disposes ms when it is done, so the caller's stream cannot be used
        /// after this call.
        /// </summary>
        public CRS04ConfigFile Read(Stream ms)
        {
            CRS04ConfigFile file = new CRS04ConfigFile();
            using (var binReader = new BinaryReader(ms))
            {
                file.Name = new string(binReader.ReadChars(13));

                if (file.Name == "CRS04_INSTALL")
                {
                    file.HeaderLength = binReader.ReadByte();
                    file.DataLength = binReader.ReadUInt16();
                    file.CRC = binReader.ReadUInt32();
                    // Extra holds the header bytes left after the 20 fixed bytes, counted from the
                    // stream's current position. A HeaderLength of 20 gives none, 24 gives 4, and
                    // anything below 20 gives none. Position is absolute, so the stream must start
                    // at the file's first byte.
                    byte[] extra = binReader.ReadBytes((int)Math.Max(0L, (long)file.HeaderLength - binReader.BaseStream.Position));
                    byte[] data = binReader.ReadBytes((int)file.DataLength);

                    file.Extra = extra;
                    file.Data = data;


                    Crc32 c = new Crc32();
                    c.Update(data);
                    long u = c.Value;
                    // A CRC mismatch falls through to null, just as a wrong name does.
                    if ((long)file.CRC == (long)u)
                    {
                        return file;
                    }
                }
            }
            return null;
        }

        public CRS04ConfigFile Read(byte[] file)
        {
            using (MemoryStream ms = new MemoryStream(file))
            {
                return Read(ms);
            }
        }

        /// <summary>
        /// Each open stream is added as a zip entry named by its file name without the directory.
        /// IsStreamOwner false keeps the target stream open after the ZipFile is disposed, so Write
        /// can still read its length and bytes.
        /// </summary>
        private void Generate(FileStream[] toSave, Stream stream)
        {
            using (var fs = ZipFile.Create(stream))
            {
                fs.IsStreamOwner = false;
                fs.BeginUpdate();
                for (int i = 0; i < toSave.Length; i++)
                {
                    var tempVal = new CustomStaticDataSource();
                    FileStream fileToSave = toSave[i];
                    tempVal.SetStream(fileToSave);
                    fs.Add(tempVal, Path.GetFileName(fileToSave.Name));
                }
                fs.CommitUpdate();
            }
        }

        /// <summary>
        /// The whole container is built in memory and written in one call at the end. The input
        /// files stay open until then.
        /// </summary>
        public void Write(String[] fileNamesToLoad, String fileNameToSave)
        {
            using (MemoryStream file = new MemoryStream())
            {
                List<FileStream> filesOpened = new List<FileStream>();
                foreach(var s in fileNamesToLoad)
                {
                    filesOpened.Add(File.OpenRead(s));
                }

                byte[] nameArr = new byte[13];
                nameArr = System.Text.Encoding.ASCII.GetBytes("CRS04_INSTALL");
                file.Write(nameArr, 0, 13);

                // 20 is the size of the fixed header (13 + 1 + 2 + 4), so Read finds no Extra
                // bytes.
                byte headerLength = 20;
                file.WriteByte(headerLength);


                byte[] dataLength = new byte[2];
                using (MemoryStream ms = new MemoryStream())
                {
                    Generate(filesOpened.ToArray(), ms);
                    // The length field has 16 bits: a zip over 65535 bytes throws OverflowException
                    // instead of writing a file that does not read back.
                    dataLength = BitConverter.GetBytes(checked((UInt16)ms.Length));
                    file.Write(dataLength, 0, 2);
                    byte[] crc = new byte[4];
                    Crc32 checksum = new Crc32();
                    checksum.Update(ms.ToArray());
                    // Crc32.Value is a long, so GetBytes gives 8 bytes and only the first 4 are
                    // written. On a little-endian machine those are the CRC's low 32 bits, which
                    // is what Read's ReadUInt32 gets back.
                    crc = BitConverter.GetBytes(checksum.Value);
                    file.Write(crc, 0, 4);
                    // The data follows the header directly, so Read's offset of 20 lands on the
                    // zip's first byte.
                    ms.WriteTo(file);
                }


                File.WriteAllBytes(fileNameToSave, file.ToArray());

                foreach(var s in filesOpened)
                {
                    s.Close();
                }
            }
        }
    }
}
