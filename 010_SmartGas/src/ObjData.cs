using System;
using System.Collections.Generic;
using System.IO;
using SmartGas.Common;

namespace SmartGas
{
    /// <summary>
    /// The value body of an object.
    /// </summary>
    [Serializable]
    public abstract class ObjData : IBinary
    {
        byte[] data = new byte[0];

        public byte[] Data
        {
            get { return data; }
            set { data = value ?? new byte[0]; }
        }

        public abstract bool InitBinary(Stream inData);
        public abstract byte[] GetBinary();

        protected static byte[] ReadExactly(Stream inData, int count)
        {
            byte[] result = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = inData.Read(result, read, count - read);
                if (n <= 0)
                    throw new EndOfStreamException();
                read += n;
            }
            return result;
        }
    }

    /// <summary>
    /// A body of fixed length (1-4 bytes in the fixed id groups).
    /// </summary>
    [Serializable]
    public class ObjDataFixed : ObjData
    {
        public ObjDataFixed(int length, byte[] data)
        {
            Length = length;
            Data = data;
        }

        public int Length { get; private set; }

        public override bool InitBinary(Stream inData)
        {
            Data = ReadExactly(inData, Length);
            return true;
        }

        public override byte[] GetBinary()
        {
            byte[] result = new byte[Length];
            Array.Copy(Data, result, Math.Min(Length, Data.Length));
            return result;
        }
    }

    /// <summary>
    /// A body of up to 255 bytes after a one-byte length.
    /// </summary>
    [Serializable]
    public class ObjDataVar1B : ObjData
    {
        public ObjDataVar1B(byte[] data)
        {
            Data = data;
        }

        public override bool InitBinary(Stream inData)
        {
            int len = ReadExactly(inData, 1)[0];
            Data = ReadExactly(inData, len);
            return true;
        }

        public override byte[] GetBinary()
        {
            var result = new List<byte> { (byte)Data.Length };
            result.AddRange(Data);
            return result.ToArray();
        }
    }

    /// <summary>
    /// A body after a two-byte little-endian length.
    /// </summary>
    [Serializable]
    public class ObjDataVar2B : ObjData
    {
        public ObjDataVar2B(byte[] data)
        {
            Data = data;
        }

        public override bool InitBinary(Stream inData)
        {
            int len = BitConverter.ToUInt16(ReadExactly(inData, 2), 0);
            Data = ReadExactly(inData, len);
            return true;
        }

        public override byte[] GetBinary()
        {
            var result = new List<byte>(BitConverter.GetBytes((ushort)Data.Length));
            result.AddRange(Data);
            return result.ToArray();
        }
    }
}
