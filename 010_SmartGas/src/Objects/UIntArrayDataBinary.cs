/*
 * Converts a uint array to concatenated 4-byte values and back, with hex-string wrappers around
 * both directions. Encode writes the items in array order with no count or separator.
 */
using EvmeLix;
using SmartGas.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SmartGas.Objects
{
    [Serializable]
    public class UIntArrayDataBinary : IDataBinary<uint[]>
    {
        public uint[] Decode(byte[] data)
        {
            List<uint> valueList = new List<uint>();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(data))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    // Reads while two or more bytes remain: 8 bytes give 2 values, and one
                    // trailing byte is ignored, but 2 or 3 trailing bytes make ReadUInt32 throw
                    // EndOfStreamException.
                    while (ms.Position < ms.Length - 1)
                    {
                        valueList.Add(br.ReadUInt32());
                    }
                }
            }
            return valueList.ToArray();
        }

        public uint[] DecodeStr(string val) => Decode(HexHelpers.GetStringToBytes(val));

        public byte[] Encode(uint[] val)
        {
            List<byte> outBytes = new List<byte>();
            foreach (uint item in val)
            {
                outBytes.AddRange(BitConverter.GetBytes(item));
            }
            return outBytes.ToArray();
        }

        public string EncodeStr(uint[] val) => HexHelpers.GetBytesToString(Encode(val));

    }
}
