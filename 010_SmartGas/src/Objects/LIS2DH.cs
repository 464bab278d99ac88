/*
 * Holds three signed 16-bit axis values. The byte constructor reads them in X, Y, Z order from at
 * least 6 bytes, and GetBinary writes them back in that same order, so the two round-trip.
 * ToString prints the values as "X=.. Y=.. Z=..".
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
    public class LIS2DH : IRawBytes
    {
        public LIS2DH()
        {
        }

        public LIS2DH(byte[] data)
        {
            // Needs 3 × 2 bytes; bytes beyond the sixth are ignored, and null or shorter input is
            // logged and then thrown.
            if (data != null && data.Length >= 6)
            {
                using (BinaryReader br = new BinaryReader(new MemoryStream(data)))
                {
                    // Unlike the magnetic readout and offset types, the axes here are in X, Y, Z
                    // order.
                    X = br.ReadInt16();
                    Y = br.ReadInt16();
                    Z = br.ReadInt16();
                }
            }
            else
            {
                string message = $"Brak danych do zainicalizowania obiektu klasy {GetType().Name}";
                logger.Error(message);
                throw new Exception(message);
            }
        }

        public short X { get; set; }
        public short Y { get; set; }
        public short Z { get; set; }

        public byte[] GetBinary()
        {
            List<byte> outByteList = new List<byte>() ;
            outByteList.AddRange(BitConverter.GetBytes(X));
            outByteList.AddRange(BitConverter.GetBytes(Y));
            outByteList.AddRange(BitConverter.GetBytes(Z));
            return outByteList.ToArray();
        }

        public override string ToString()
        {
            return String.Format("X={0} Y={1} Z={2}", X, Y, Z);
        }
        private static ILogger logger = LogManager.GetCurrentClassLogger();
    }
}
