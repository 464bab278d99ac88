using System;
using System.Net;
using System.Net.Sockets;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Represents event that contains information about datagram object
    /// </summary>
    [Serializable]
    public class DatagramUDPArgs : DatagramArgs
    {
        /// <summary>
        /// Destination or source IPEndpoint of datagram UDP 
        /// </summary>
        public IPEndPoint EndPoint { get; private set; }
        
        /// <summary>
        /// Constructor of the object
        /// </summary>
        /// <param name="dir">datagram sending direction</param>
        /// <param name="dtg">datagram data</param>
        /// <param name="timestamp">datagram sending timestamp</param>
        /// <param name="endPoint">destination endpoint</param>
        public DatagramUDPArgs(Dir dir, IDatagram dtg, DateTime timestamp,IPEndPoint endPoint)
            : base(dir, dtg, timestamp) 
        {
            // The address of the remote side: the destination when sent, the source when received.
            this.EndPoint = endPoint;
        }
    }
}
