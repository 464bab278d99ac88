using System;
using System.Collections.Generic;
using System.Linq;
using SmartGas.Common;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// The datagrams of one packet, in order, with the error that stopped its transfer, if any.
    /// </summary>
    [Serializable]
    public class DatagramsArgs : EventArgs
    {
        public DatagramsArgs(DateTime timestamp, DatagramArgs[] datagrams, Exception error)
        {
            Timestamp = timestamp;
            Datagrams = datagrams;
            Error = error;
        }

        public DateTime Timestamp { get; private set; }
        public DatagramArgs[] Datagrams { get; private set; }
        public Exception Error { get; private set; }

        /// <summary>
        /// The packet bytes: the data of the datagrams joined in order.
        /// </summary>
        public byte[] Data
        {
            get { return Datagrams.SelectMany(d => d.Datagram.Data).ToArray(); }
        }
    }

    public class DataRecArgs<T> : EventArgs
    {
        public DataRecArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
