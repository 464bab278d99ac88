using System;

namespace EvmeLix
{
    /// <summary>
    /// Operacje na pojedynczych bitach (bit 0 = najmłodszy)
    /// </summary>
    public static class BitHelpers
    {
        public static bool GetBit(this byte value, int bit)
        {
            return ((value >> bit) & 1) == 1;
        }

        public static bool GetBit(this ushort value, int bit)
        {
            return ((value >> bit) & 1) == 1;
        }

        public static byte SetBit(this byte value, int bit, bool state)
        {
            return state ? (byte)(value | (1 << bit)) : (byte)(value & ~(1 << bit));
        }

        /// <summary>
        /// Zapis binarny bajtu od bitu 7 do 0, np. 0x57 daje "01010111"
        /// </summary>
        public static string GetBits(byte value)
        {
            return Convert.ToString(value, 2).PadLeft(8, '0');
        }
    }
}
