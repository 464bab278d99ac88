using System;
using System.Collections.Generic;
using System.IO;

namespace SmartGas
{
    /// <summary>
    /// An object on the wire: its header followed by the extra data the subclass reads and writes.
    /// </summary>
    [Serializable]
    public class ObjMain : IObjBase
    {
        public ObjMain(IObjHdr hdr)
        {
            Header = hdr;
        }

        public IObjHdr Header { get; private set; }

        public byte[] ExtraData
        {
            get { return GetExtraData(); }
        }

        protected virtual bool InitExtraData(BinaryReader br)
        {
            return true;
        }

        protected virtual byte[] GetExtraData()
        {
            return new byte[0];
        }

        public bool InitBinary(Stream inData)
        {
            var hdr = new ObjHeader();
            hdr.InitBinary(inData);
            return InitBinary(hdr, inData);
        }

        public bool InitBinary(IObjHdr hdr, Stream inData)
        {
            Header = hdr;
            return InitExtraData(new BinaryReader(inData));
        }

        public byte[] GetBinary()
        {
            var result = new List<byte>(Header.GetBinary());
            result.AddRange(GetExtraData());
            return result.ToArray();
        }

        public override string ToString()
        {
            return Header.ToString();
        }
    }

    /// <summary>
    /// An object without a body: a get request or a put response.
    /// </summary>
    [Serializable]
    public class ObjMainNoData : ObjMain
    {
        public ObjMainNoData(bool isGet, ushort id)
            : base(new ObjHeader(isGet, id))
        {
        }
    }

    /// <summary>
    /// An object carrying a value body: a get response or a put request.
    /// </summary>
    [Serializable]
    public class ObjMainData<T> : ObjMain, IObjDataBase where T : ObjData
    {
        public ObjMainData(IObjHdr hdr, T data)
            : base(hdr)
        {
            Data = data;
        }

        public T Data { get; private set; }

        public byte[] ValueData
        {
            get { return Data.Data; }
            set { Data.Data = value; }
        }

        protected override bool InitExtraData(BinaryReader br)
        {
            return Data.InitBinary(br.BaseStream);
        }

        protected override byte[] GetExtraData()
        {
            return Data.GetBinary();
        }

        public override string ToString()
        {
            return base.ToString() + " Data: " + BitConverter.ToString(ValueData ?? new byte[0]).Replace("-", " ");
        }
    }

    /// <summary>
    /// An error response: the header with its error bit set, then the 16-bit error code.
    /// </summary>
    [Serializable]
    public class ObjResponseError : ObjMain, IObjError
    {
        public ObjResponseError()
            : base(new ObjHeader(false, 0, true))
        {
        }

        public ObjResponseError(ushort id, ushort errorCode, bool isGet = false)
            : base(new ObjHeader(isGet, id, true))
        {
            ErrorCode = errorCode;
        }

        public ushort ErrorCode { get; private set; }

        public Objects.ObjErrorCode Error
        {
            get { return (Objects.ObjErrorCode)ErrorCode; }
        }

        protected override bool InitExtraData(BinaryReader br)
        {
            ErrorCode = br.ReadUInt16();
            return true;
        }

        protected override byte[] GetExtraData()
        {
            return BitConverter.GetBytes(ErrorCode);
        }

        public override string ToString()
        {
            return base.ToString() + " " + Error;
        }
    }

    /// <summary>
    /// An error response to a table object: the selections the device answered with, then the
    /// 16-bit error code.
    /// </summary>
    [Serializable]
    public class ObjTabResponseError : ObjTab, IObjError
    {
        public ObjTabResponseError()
            : base(0, false, new TableOption[0], true, true)
        {
        }

        public ObjTabResponseError(ushort id, TableOption[] selections, ushort errorCode, bool isGet)
            : base(id, isGet, selections ?? new TableOption[0], true, true)
        {
            ErrorCode = errorCode;
        }

        public ushort ErrorCode { get; private set; }

        public Objects.ObjErrorCode Error
        {
            get { return (Objects.ObjErrorCode)ErrorCode; }
        }

        protected override bool InitExtraData(BinaryReader br)
        {
            base.InitExtraData(br);
            ErrorCode = br.ReadUInt16();
            return true;
        }

        protected override byte[] GetExtraData()
        {
            var result = new List<byte>(base.GetExtraData());
            result.AddRange(BitConverter.GetBytes(ErrorCode));
            return result.ToArray();
        }

        public override string ToString()
        {
            return base.ToString() + Error;
        }
    }

    /// <summary>
    /// Raised when no object body matches a header.
    /// </summary>
    [Serializable]
    public class NotFoundHandleProcedure : Exception
    {
        public IObjHdr Hdr { get; private set; }

        public NotFoundHandleProcedure(IObjHdr hdr)
            : base("Handler not found: " + hdr)
        {
            Hdr = hdr;
        }
    }
}
