/*
 * Holds magnetic sensor offsets per axis as signed 16-bit values. The byte constructor needs at
 * least 6 bytes and reads Z, then Y, then X. GetBinary writes the same order, so a decoded object
 * re-encodes to its first 6 bytes. ToString is the hex of that encoding.
 */
using NLog;
using SmartGas.Common;
using SmartGas.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SmartGas.Objects
{
    [Serializable]
    public class MagneticSensorOffset : IRawBytes
    {
        public MagneticSensorOffset()
        {
        }

        public MagneticSensorOffset(byte[] data)
        {
            // Bytes beyond the sixth are ignored; null or shorter input is logged and then thrown.
            if (data != null && data.Length >= 6)
            {
                using (BinaryReader br = new BinaryReader(new MemoryStream(data)))
                {
                    // Same Z, Y, X order as GetBinary; changing one without the other breaks the
                    // round trip.
                    MagneticSensorOffset_Z = br.ReadInt16();
                    MagneticSensorOffset_Y = br.ReadInt16();
                    MagneticSensorOffset_X = br.ReadInt16();
                }
            }
            else
            {
                string message = $"Brak danych do zainicalizowania obiektu klasy {nameof(MagneticSensorOffset)}";
                logger.Error(message);
                throw new Exception(message);
            }
        }

        public Int16 MagneticSensorOffset_X { get; set; }
        public Int16 MagneticSensorOffset_Y { get; set; }
        public Int16 MagneticSensorOffset_Z { get; set; }


        public byte[] GetBinary()
        {
            List<byte> outByteList = new List<byte>();

            outByteList.AddRange(BitConverter.GetBytes(MagneticSensorOffset_Z));
            outByteList.AddRange(BitConverter.GetBytes(MagneticSensorOffset_Y));
            outByteList.AddRange(BitConverter.GetBytes(MagneticSensorOffset_X));
            return outByteList.ToArray();
        }

        public override string ToString()
        {
            // For example, Z = 1, Y = 0 and X = -1 give "01000000FFFF" on a little-endian host.
            return BitConverter.ToString(GetBinary()).Replace("-", "");
        }
        private static ILogger logger = LogManager.GetCurrentClassLogger();
    }
}
