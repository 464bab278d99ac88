/*
 * Decodes a 22-byte magnetic sensor configuration. It holds three enum selectors stored as 16-bit
 * values, a min/max level pair, and lower and upper thresholds per axis. The byte constructor and
 * GetBinary handle the same 11 fields in the same order, so a decoded object re-encodes to its
 * first 22 bytes. ToString is the hex of that encoding.
 */
using NLog;
using SmartGas.Common;
using SmartGas.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SmartGas.Objects
{
    [Serializable]
    public class sMagneticSensor_Config : IRawBytes
    {
        public sMagneticSensor_Config()
        {
        }

        public sMagneticSensor_Config(byte[] data)
        {
            // 11 fields × 2 bytes = 22; extra bytes are ignored, and null or shorter input is
            // logged and then thrown.
            if (data != null && data.Length >= 22)
            {
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(data)))
                {
                    // Each enum is read as an Int16 and cast, so a value with no matching member
                    // is kept as its number rather than rejected.
                    ChannelLF = (eMagneticSensor_SelectionChannelLF)br.ReadInt16();
                    Axis = (eSelectionWorkAxis)br.ReadInt16();
                    AxisPolarization = (eMagneticSensor_AxisPolarization)br.ReadInt16();
                    MagneticSensorLevelLF_min = br.ReadInt16();
                    MagneticSensorLevelLF_max = br.ReadInt16();
                    // Thresholds arrive as Z, Y, X for the low set and then for the high set; the
                    // property declaration order below does not reflect the byte order.
                    LevelLFb_Z_lo = br.ReadInt16();
                    LevelLFb_Y_lo = br.ReadInt16();
                    LevelLFb_X_lo = br.ReadInt16();
                    LevelLFb_Z_hi = br.ReadInt16();
                    LevelLFb_Y_hi = br.ReadInt16();
                    LevelLFb_X_hi = br.ReadInt16();
                }
            }
            else
            {
                string message = $"Brak danych do zainicalizowania obiektu klasy {nameof(sMagneticSensor_Config)}";
                logger.Error(message);
                throw new Exception(message);
            }
        }

        public eMagneticSensor_SelectionChannelLF ChannelLF { get; set; }
        public eSelectionWorkAxis Axis { get; set; }
        public eMagneticSensor_AxisPolarization AxisPolarization { get; set; }
        public short MagneticSensorLevelLF_min { get; set; }
        public short MagneticSensorLevelLF_max { get; set; }
        public short LevelLFb_X_lo { get; set; }
        public short LevelLFb_Y_lo { get; set; }
        public short LevelLFb_Z_lo { get; set; }
        public short LevelLFb_X_hi { get; set; }
        public short LevelLFb_Y_hi { get; set; }
        public short LevelLFb_Z_hi { get; set; }

        public byte[] GetBinary()
        {
            List<byte> outByteList = new List<byte>();
            // Each enum is cast back to Int16, so it always takes 2 bytes no matter what its
            // declared underlying type is.
            outByteList.AddRange(BitConverter.GetBytes((Int16)ChannelLF));
            outByteList.AddRange(BitConverter.GetBytes((Int16)Axis));
            outByteList.AddRange(BitConverter.GetBytes((Int16)AxisPolarization));
            outByteList.AddRange(BitConverter.GetBytes(MagneticSensorLevelLF_min));
            outByteList.AddRange(BitConverter.GetBytes(MagneticSensorLevelLF_max));
            // Threshold order Z, Y, X, low then high, mirrors the constructor; changing either
            // side alone breaks the round trip.
            outByteList.AddRange(BitConverter.GetBytes(LevelLFb_Z_lo));
            outByteList.AddRange(BitConverter.GetBytes(LevelLFb_Y_lo));
            outByteList.AddRange(BitConverter.GetBytes(LevelLFb_X_lo));
            outByteList.AddRange(BitConverter.GetBytes(LevelLFb_Z_hi));
            outByteList.AddRange(BitConverter.GetBytes(LevelLFb_Y_hi));
            outByteList.AddRange(BitConverter.GetBytes(LevelLFb_X_hi));
            return outByteList.ToArray();
        }

        public override string ToString()
        {
            // Hex without dashes, 44 characters for the 22 bytes.
            return System.BitConverter.ToString(GetBinary()).Replace("-", "");
        }
        private static ILogger logger = LogManager.GetCurrentClassLogger();

    }
}
