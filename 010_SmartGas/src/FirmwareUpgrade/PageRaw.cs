/*
 * Holds one block of firmware bytes and the flash address where it starts; both are set once at
 * construction.
 */
using System;

namespace SmartGas.FirmwareUpgrade
{
    public class PageRaw
    {
        public PageRaw(UInt32 address, Byte[] data)
        {
            StartAddress = address;
            Data = data;
        }

        public UInt32 StartAddress { get; private set; }
        public Byte[] Data { get; private set; }
    }
}
