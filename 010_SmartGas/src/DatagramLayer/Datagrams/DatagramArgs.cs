using System;
using System.Net.Sockets;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Represents event that contains information about datagram object
    /// </summary>
    [Serializable]
    public class DatagramArgs : EventArgs
    {
        /// <summary>
        /// Datagram sending direction
        /// </summary>
        public Dir Direction { get; private set; }

        /// <summary>
        /// Datagram sending or receiving timestamp
        /// </summary>
        public DateTime Timestamp { get; private set; }

        /// <summary>
        /// Datagram 
        /// </summary>
        public IDatagram Datagram { get; private set; }



        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="dir">datagram sending direction</param>
        /// <param name="dtg">datagram data</param>
        /// <param name="timestamp">datagram sending timestamp</param>
        public DatagramArgs(Dir dir, IDatagram dtg, DateTime timestamp)
        {
            Direction = dir;
            Datagram = dtg;
            // The timestamp is whatever the caller passes; receivers here use either the local
            // time or the SMS timestamp.
            Timestamp = timestamp;
        }
    }
}
