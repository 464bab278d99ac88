using System.Collections.Generic;
using EvmeLix.Factories;

namespace EvmeLix.GazModem
{
    /// <summary>
    /// CTS04 command frames: the sub-code is the first data byte, the command data follows.
    /// </summary>
    public static class CTS04FrameFactory
    {
        public static IFrame CreateFrame(ushort address, byte funcCode, byte subCode, byte[] data)
        {
            var list = new List<byte> { subCode };
            if (data != null)
                list.AddRange(data);
            return FrameFactory.CreateFrame(address, funcCode, list.ToArray(), 0);
        }
    }
}
