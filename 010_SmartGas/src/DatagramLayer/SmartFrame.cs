using EvmeLix;
using EvmeLix.GazModem;
using SmartGas.DatagramLayer.Datagrams;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Frame layout: 0x9E start byte, 2-byte payload length, payload, 2-byte CRC16 over everything
    /// before it. The multi-byte fields use BitConverter byte order, so both ends must use the same
    /// endianness.
    /// </summary>
    public class SmartFrame : ISmartFrame
    {

        public byte[] PreapareSmartFrame(IDatagram datagram)
        {
            List<byte> retVal = new List<byte>() {0x9E};
            // The cast to ushort truncates payloads over 65535 bytes, so the length field would
            // not match the data.
            retVal.AddRange(BitConverter.GetBytes((ushort)datagram.GetBinary().Length));
            retVal.AddRange(datagram.GetBinary());
            // The CRC covers the start byte, the length and the payload.
            retVal.AddRange(BitConverter.GetBytes(GazModemHelpers.CalculateCRC16(retVal.ToArray())));
            return retVal.ToArray();
        }

        public IDatagram[] Find(byte[] buffer,out int idx)
        {
            int lastIdx = 0;
            List<IDatagram> datagrams = new List<IDatagram>();
            for(int i = 0;i < buffer.Length;i++)
            {
                // At least start, length and one further byte must be present before the length is
                // read, so ToUInt16 never reads past the end.
                if (buffer[i] == 0x9E && i + 2 + 2 <= buffer.Length)
                {
                    UInt16 len = BitConverter.ToUInt16(buffer, i + 1);
                    // Whether a frame is complete is judged by its length field alone. The CRC is
                    // not checked here, but idx moves past it.
                    if (buffer.Length >= i + 1 + 2 + len + 2)
                    {
                        Datagram dtg = new Datagram();
                        dtg.InitBinary(new MemoryStream(new List<byte>(buffer).GetRange(i + 1 + 2, len).ToArray()));
                        // lastIdx points just past the CRC. The loop's i++ then resumes the
                        // scan at lastIdx.
                        lastIdx = (i + 1 + 2 + len + 2);
                        i = lastIdx - 1; 
                        datagrams.Add(dtg);
                    }
                }
            }
            idx = lastIdx;
            // Returns null, not an empty array, when no frame is complete; callers must check for
            // null.
            return datagrams.Count > 0 ? datagrams.ToArray() : null;
        }
    }
}
