/*
 * Decodes an 8-byte magnetic sensor readout into a status word and three signed 16-bit axis
 * counts, and encodes it back into the same layout. The byte constructor reads fields in the order
 * status, Z, Y, X, and GetBinary writes them in that same order, so a decoded object re-encodes to
 * its first 8 input bytes. The mT properties scale each raw count by one fixed factor. ToString
 * joins a hex dump of the re-encoded bytes with the status and each axis in raw and mT form.
 */
using NLog;
using SmartGas.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SmartGas.Objects
{
    /// <summary>
    /// Wynik odczytu czujnika pola magnetycznego AK09970N
    /// </summary>
    ///  1 Status
    ///  2 Z Data
    ///  3 Y Data
    ///  4 X Data
    [Serializable]
    public class AK09970N_HandleStructOutput : IRawBytes
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Factor from raw count to millitesla, used by XmT, YmT and ZmT; for example a raw X of
        /// 1000 gives 1.1 mT.
        /// </summary>
        double multiplayer = 0.0011;
        /// <summary>
        /// Domyślny format wyświetlania w property ToString()
        /// </summary>
        string format = "F4";

        public AK09970N_StatusRegTypeDef Status { get; private set; }
        public Int16 X { get; private set; }
        public Int16 Y { get; private set; }
        public Int16 Z { get; private set; }

        public double XmT => X * multiplayer;
        public double YmT => Y * multiplayer;
        public double ZmT => Z * multiplayer;

        public AK09970N_HandleStructOutput()
        {
        }

        public AK09970N_HandleStructOutput(byte[] data)
        {
            // Needs at least 2 status bytes plus 3 × 2 axis bytes; extra bytes are ignored, and
            // null or shorter input is logged and then thrown.
            if (data != null && data.Length >= 8)
            {
                using (BinaryReader br = new BinaryReader(new MemoryStream(data)))
                {
                    Status = (AK09970N_StatusRegTypeDef)br.ReadUInt16();
                    // Axes arrive as Z, then Y, then X; GetBinary repeats this order, so the two
                    // must change together.
                    Z = br.ReadInt16();
                    Y = br.ReadInt16();
                    X = br.ReadInt16();
                }
            }
            else
            {
                string message = $"Brak danych do zainicalizowania obiektu klasy {nameof(AK09970N_HandleStructOutput)}";
                logger.Error(message);
                throw new Exception(message);
            }
        }

        public byte[] GetBinary()
        {
            List<byte> outByteList = new List<byte>();

            outByteList.AddRange(BitConverter.GetBytes((ushort)Status));
            outByteList.AddRange(BitConverter.GetBytes(Z));
            outByteList.AddRange(BitConverter.GetBytes(Y));
            outByteList.AddRange(BitConverter.GetBytes(X));
            return outByteList.ToArray();
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            // The first line is the hex of GetBinary without dashes, so it shows the re-encoded
            // bytes rather than the original input.
            result.AppendLine(BitConverter.ToString(GetBinary()).Replace("-", ""));
            result.AppendLine();
            result.AppendLine($"{Status.ToString()}");
            result.AppendLine($"X: {X}\t\t{XmT.ToString(format)} mT");
            result.AppendLine($"Y: {Y}\t\t{YmT.ToString(format)} mT");
            result.AppendLine($"Z: {Z}\t\t{ZmT.ToString(format)} mT");

            return result.ToString();
        }
    }
}
