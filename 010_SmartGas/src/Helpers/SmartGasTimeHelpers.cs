using System;

namespace SmartGas.Helpers
{
    /// <summary>
    /// Device time: seconds since 1970-01-01 as a 32-bit little-endian number.
    /// </summary>
    public static class SmartGasTimeHelpers
    {
        static readonly DateTime Epoch = new DateTime(1970, 1, 1);

        public static uint GetSecondsFrom1970(DateTime time)
        {
            return (uint)(time - Epoch).TotalSeconds;
        }

        public static byte[] GetRawSecondsFrom1970(DateTime time)
        {
            return BitConverter.GetBytes(GetSecondsFrom1970(time));
        }

        public static DateTime GetTimeFromSeconds(uint seconds)
        {
            return Epoch.AddSeconds(seconds);
        }

        public static DateTime GetTimeFromRawSeconds(this byte[] raw)
        {
            return GetTimeFromSeconds(BitConverter.ToUInt32(raw, 0));
        }
    }
}
