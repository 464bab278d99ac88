using System;
using System.IO;

namespace SmartGas
{
    /// <summary>
    /// Object header: one 16-bit little-endian word. Bits 0-10 hold the id (0x000-0x7FF), bit 14
    /// marks an error response and bit 15 a get.
    /// </summary>
    [Serializable]
    public class ObjHeader : IObjHdr
    {
        const ushort IdMask = 0x07FF;
        const ushort ErrorBit = 0x4000;
        const ushort GetBit = 0x8000;

        public ObjHeader()
        {
        }

        public ObjHeader(bool isGet, ushort id, bool isError = false)
        {
            IsGet = isGet;
            Id = id;
            IsError = isError;
        }

        public bool IsError { get; private set; }
        public bool IsGet { get; private set; }
        public ushort Id { get; private set; }

        public bool InitBinary(Stream inData)
        {
            byte[] raw = new byte[2];
            if (inData.Read(raw, 0, 2) != 2)
                throw new EndOfStreamException();
            ushort word = BitConverter.ToUInt16(raw, 0);
            Id = (ushort)(word & IdMask);
            IsError = (word & ErrorBit) != 0;
            IsGet = (word & GetBit) != 0;
            return true;
        }

        public byte[] GetBinary()
        {
            ushort word = (ushort)((Id & IdMask) | (IsError ? ErrorBit : 0) | (IsGet ? GetBit : 0));
            return BitConverter.GetBytes(word);
        }

        public override string ToString()
        {
            return string.Format("Id: 0x{0:x3} {1}{2}", Id, IsGet ? "GET" : "PUT", IsError ? " ERROR" : "");
        }
    }
}
