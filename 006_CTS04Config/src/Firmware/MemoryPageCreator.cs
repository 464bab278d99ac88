using System;
using System.Collections.Generic;

namespace CTS04Config.Firmware
{
    /// <summary>
    /// Cuts the flash region [start, end) of a firmware image into pages for the device: each page
    /// is its address (4 bytes), its length (2 bytes) and its bytes XOR-ed with the key.
    /// </summary>
    public class MemoryPageCreator
    {
        public List<byte[]> CreatePages(byte[] image, uint start, uint end, int pageSize, byte xorKey)
        {
            var pages = new List<byte[]>();
            for (uint addr = start; addr < end && addr < image.Length; addr += (uint)pageSize)
            {
                int len = (int)Math.Min(pageSize, Math.Min(end, (uint)image.Length) - addr);
                var page = new List<byte>(BitConverter.GetBytes(addr));
                page.AddRange(BitConverter.GetBytes((ushort)len));
                for (int i = 0; i < len; i++)
                    page.Add((byte)(image[addr + i] ^ xorKey));
                pages.Add(page.ToArray());
            }
            return pages;
        }
    }
}
