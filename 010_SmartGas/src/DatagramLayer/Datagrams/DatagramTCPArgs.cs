using System;
using System.Net;
using System.Net.Sockets;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Represents event that contains information about datagram object
    /// </summary>
    [Serializable]
    public class DatagramTCPArgs : DatagramArgs
    {
        /// <summary>
        /// Destination or source socket of datagram TCP 
        /// </summary>
        public Socket EndPoint { get; private set; }
        
        /// <summary>
        /// Constructor of the object
        /// </summary>
        /// <param name="dir">datagram sending direction</param>
        /// <param name="dtg">datagram data</param>
        /// <param name="timestamp">datagram sending timestamp</param>
        /// <param name="endPoint">destination socket</param>
        public DatagramTCPArgs(Dir dir, IDatagram dtg, DateTime timestamp,Socket endPoint)
            : base(dir, dtg, timestamp) 
        {
            // The socket of the remote side: the destination when sent, the source when received.
            this.EndPoint = endPoint;
        }
    }
}
