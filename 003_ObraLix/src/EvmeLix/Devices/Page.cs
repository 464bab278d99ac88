/*
 * Holds a 32-bit address together with its data bytes; both are fixed at construction.
 */
using System;

namespace EvmeLix.Devices
{
    public class Page
    {
        public Page(UInt32 address, byte[] data)
        {
            Address = address;
            Data = data;
        }

        public UInt32 Address { get; private set; }
        public byte[] Data { get; private set; }
    }
}
