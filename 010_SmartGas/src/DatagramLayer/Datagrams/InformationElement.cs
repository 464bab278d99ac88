using System;
using System.Collections.Generic;
using System.IO;
using EvmeLix;
using SmartGas.Helpers;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// One information element of a datagram header: type byte IE_I, length byte IE_L, then IE_L
    /// bytes of content.
    /// </summary>
    [Serializable]
    public abstract class InformationElement : NotificationBase
    {
        public abstract byte IE_I { get; }
        public abstract byte IE_L { get; }

        public byte Size
        {
            get { return (byte)(2 + IE_L); }
        }

        protected abstract byte[] Content { get; }
        /// <summary>The element's content (IE_L bytes).</summary>
        public byte[] IE_D { get { return Content; } }
        protected abstract bool InitContent(byte[] content);

        public virtual bool InitBinary(Stream inData)
        {
            var br = new BinaryReader(inData);
            byte ieI = br.ReadByte();
            byte ieL = br.ReadByte();
            byte[] content = br.ReadBytes(ieL);
            return ieI == IE_I && content.Length == ieL && InitContent(content);
        }

        public byte[] GetBinary()
        {
            var result = new List<byte> { IE_I, IE_L };
            result.AddRange(Content);
            return result.ToArray();
        }

        public override string ToString()
        {
            return string.Format("IE_I: {0} IE_L: {1} ", IE_I, IE_L);
        }
    }

    /// <summary>
    /// Part of a multi-datagram transfer: reference number REF, total count TC, position NR (1..TC)
    /// and AR, the request for an acknowledgement (top bit of the NR byte).
    /// </summary>
    [Serializable]
    public class DTG : InformationElement
    {
        public DTG()
        {
        }

        public DTG(byte reference, bool ackRequest, byte totalCount, byte number)
        {
            REF = reference;
            AR = ackRequest;
            TC = totalCount;
            NR = number;
        }

        public byte REF { get; private set; }
        public bool AR { get; set; }
        public byte TC { get; private set; }
        public byte NR { get; private set; }

        public override byte IE_I { get { return 0x00; } }
        public override byte IE_L { get { return 3; } }

        protected override byte[] Content
        {
            get { return new byte[] { REF, TC, (byte)((NR & 0x7F) | (AR ? 0x80 : 0)) }; }
        }

        protected override bool InitContent(byte[] content)
        {
            REF = content[0];
            TC = content[1];
            NR = (byte)(content[2] & 0x7F);
            AR = (content[2] & 0x80) != 0;
            return true;
        }

        public override string ToString()
        {
            return string.Format("REF: {0} TC: {1} NR: {2} AR: {3}", REF, TC, NR, AR);
        }
    }

    /// <summary>
    /// The length and CRC16 of the datagram's data.
    /// </summary>
    [Serializable]
    public class DatagramDetails : InformationElement
    {
        public DatagramDetails()
        {
        }

        public DatagramDetails(byte[] data)
        {
            DataLength = (byte)data.Length;
            CRC16 = SmartGasHelpers.CalculateCRC16(data);
        }

        public byte DataLength { get; set; }
        public ushort CRC16 { get; set; }

        public override byte IE_I { get { return 0x01; } }
        public override byte IE_L { get { return 3; } }

        protected override byte[] Content
        {
            get
            {
                var result = new List<byte> { DataLength };
                result.AddRange(BitConverter.GetBytes(CRC16));
                return result.ToArray();
            }
        }

        protected override bool InitContent(byte[] content)
        {
            DataLength = content[0];
            CRC16 = BitConverter.ToUInt16(content, 1);
            return true;
        }

        public override string ToString()
        {
            return string.Format("DataLength: {0} CRC16: 0x{1:X4}", DataLength, CRC16);
        }
    }

    /// <summary>
    /// An element of a type this side does not interpret; its content is kept as it came.
    /// </summary>
    [Serializable]
    public class UnknownIE : InformationElement
    {
        readonly byte ieI;
        byte[] data;

        public UnknownIE(byte ieI, byte ieL)
        {
            this.ieI = ieI;
            data = new byte[ieL];
        }

        public UnknownIE(byte ieI, byte[] data)
        {
            this.ieI = ieI;
            this.data = data;
        }

        public byte[] Data { get { return data; } }

        public override byte IE_I { get { return ieI; } }
        public override byte IE_L { get { return (byte)data.Length; } }
        protected override byte[] Content { get { return data; } }

        protected override bool InitContent(byte[] content)
        {
            data = content;
            return true;
        }

        public override string ToString()
        {
            return base.ToString() + "Data: " + HexHelpers.HexToString(data);
        }
    }

    /// <summary>
    /// Hands out the reference numbers of multi-datagram transfers in turn, 1 to 255 and again
    /// from 1 when skipZero is set.
    /// </summary>
    [Serializable]
    public class ReferenceDatagramNumber
    {
        byte next;
        readonly bool skipZero;

        public ReferenceDatagramNumber(byte first, bool skipZero)
        {
            next = first;
            this.skipZero = skipZero;
        }

        public byte GetNext()
        {
            lock (this)
            {
                byte result = next;
                next++;
                if (next == 0 && skipZero)
                    next = 1;
                return result;
            }
        }

        public override string ToString()
        {
            return next.ToString();
        }
    }

    public class DatagramSizeException : Exception
    {
        public DatagramSizeException(int maxSize, int minSize)
            : base(string.Format("Maksymalny rozmiar datagramu {0} jest mniejszy niż wymagane minimum {1}", maxSize, minSize))
        {
        }
    }

    public class TooManyDatagramsException : Exception
    {
        public TooManyDatagramsException(int count)
            : base(string.Format("Zbyt wiele datagramów do wysłania: {0}", count))
        {
        }
    }
}
