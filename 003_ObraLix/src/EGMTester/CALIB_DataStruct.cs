/*
 * Wraps a calibration structure T in a versioned frame. GetRawData writes the newest version byte,
 * a 16-bit little-endian payload length and T's own bytes, so a 10-byte payload becomes 13 bytes.
 * Init reads the version byte and skips the length. It then creates a fresh T and lets it read
 * itself, throwing first if T's Version list lacks the version the device sent.
 */
using System;
using System.Linq;
using System.IO;

namespace EGMTester
{
    public class CALIB_DataStruct<T> : IRawDataStruct where T : IStructBase, new()
    {
        public CALIB_DataStruct()
            : base()
        { }

        public CALIB_DataStruct(T calibData)
        {
            this.CalibData = calibData;
        }

        public T CalibData { get; private set; }

        public byte[] GetRawData()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    // One version byte, the newest the struct supports, as Init reads back one byte.
                    bw.Write(CalibData.Version.Last());
                    var tt = CalibData.GetRawData();
                    bw.Write((UInt16)tt.Length);
                    bw.Write(tt);
                    return ms.ToArray();
                }
            }
        }

        public void Init(BinaryReader br)
        {
            byte ver = br.ReadByte();
            br.ReadUInt16();//to już chyba nie używane
            CalibData = new T();
            if (!CalibData.Version.Contains(ver))
                throw new Exception("Brak obsługi struktury: " + CalibData.GetType().Name + ". Obsługa wersji: " + CalibData.Version.ToString() + ", a w urządzeniu: " + ver);
            CalibData.Init(br);
        }
    }
}
