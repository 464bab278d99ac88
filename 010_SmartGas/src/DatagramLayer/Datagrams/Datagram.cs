using SmartGas.Common;
using EvmeLix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NLog;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Datagram class, contains all neccessary information about datagram
    /// </summary>
    [Serializable]
    public class Datagram : IDatagram, IBinary
    {
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="hdr">datagram header</param>
        public Datagram(IDatagramHeader hdr):this(hdr,new byte[0])
        {

        }

        /// <summary>
        /// Default constructor of the class
        /// </summary>
        public Datagram() : this(new byte[0])
        { 
        }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="data">Datagram data</param>
        public Datagram(byte[] data):this(new DatagramHeader(), data)
        {
            // The chained constructor already set both values; this repeats the assignment with a
            // second, fresh header.
            Header = new DatagramHeader();
            Data = data;
        }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="data">Datagram data</param>
        /// <param name="hdr">Datagram header</param>
        public Datagram(IDatagramHeader hdr,byte[] data)
        {
            Header = hdr;
            Data = data;
        }

        /// <summary>
        /// Verifies if datagram is a request for acknowledge
        /// </summary>
        public bool IsAck
        {
            // An ack is a header carrying a DTG element with AR set and no payload; a datagram
            // with data is never an ack.
            get { return Header.DTG != null &&  Data.Length == 0 && this.Header.DTG.AR; }
        }

        /// <summary>
        /// Datagram header
        /// </summary>
        public IDatagramHeader Header { get; protected set; }

        /// <summary>
        /// Datagram data
        /// </summary>
        public byte[] Data { get; protected set; }

        /// <summary>
        /// Initializes object informations based on binary stream data 
        /// </summary>
        /// <param name="inData">input stream</param>
        /// <returns>returns true if data initialization succeeded</returns>
        public bool InitBinary(System.IO.Stream inData)
        {
            try
            {
                // The header's own success flag is ignored; only an exception marks failure.
                // Whatever bytes remain after the header become Data.
                this.Header.InitBinary(inData);
                Data = StreamHelpers.ReadFully(inData);
                return true;
            }
            catch (Exception ex)
            {
                // Returns false after a partial read, which may leave Header half-initialized.
                logger.Error(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Prepares binary data from object information
        /// </summary>
        /// <returns>binary data in case of succeeded data preparation</returns>
        public byte[] GetBinary()
        {
            List<byte> data = new List<byte>();
            data.AddRange(this.Header.GetBinary());
            data.AddRange(this.Data);
            return data.ToArray();
        }

        /// <summary>
        /// Overridden ToString method, returns data bytes as decimal numbers together with header info.
        /// </summary>
        public override string ToString()
        {
            StringBuilder x = new StringBuilder();
            foreach(byte b in this.Data)
            {
                // The bytes are joined without separators, so the text cannot be split back into
                // bytes.
                x.Append(b.ToString());
            }
            return String.Format(" DATA: {0} HEADER: {1} IsAck {2} ", x.ToString(), this.Header.ToString(),this.IsAck.ToString());
        }
    }
}
