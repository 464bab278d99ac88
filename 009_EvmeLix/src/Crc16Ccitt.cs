using System;

namespace EvmeLix
{
    /// <summary>
    /// CRC-16 CCITT (wielomian 0x1021, wartość początkowa 0xFFFF, bez odbicia), używane w ramkach GazModem
    /// </summary>
    public static class Crc16Ccitt
    {
        const ushort poly = 0x1021;
        static readonly ushort[] table = new ushort[256];

        static Crc16Ccitt()
        {
            for (int i = 0; i < 256; i++)
            {
                ushort crc = (ushort)(i << 8);
                for (int j = 0; j < 8; j++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ poly) : (ushort)(crc << 1);
                table[i] = crc;
            }
        }

        public static UInt16 ComputeChecksum(byte[] bytes, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
                crc = (ushort)((crc << 8) ^ table[(crc >> 8) ^ bytes[i]]);
            return crc;
        }
    }
}
