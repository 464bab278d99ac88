using System;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Represents event that contains information about datagram object
    /// </summary>
    [Serializable]
    public class DatagramSMSArgs : DatagramArgs
    {
        /// <summary>
        /// Phone number of the source message or destination message
        /// </summary>
        public string PhoneNbr { get; private set; }

        /// <summary>
        /// Constructor of the object
        /// </summary>
        /// <param name="dir">datagram sending direction</param>
        /// <param name="dtg">datagram data</param>
        /// <param name="time">datagram sending timestamp</param>
        /// <param name="phoneNbr">phone number</param>
        public DatagramSMSArgs(Dir dir, IDatagram dtg, DateTime time, string phoneNbr)
            : base(dir, dtg,time)
        {
            // The phone number is stored as given, with no normalization of a leading plus.
            PhoneNbr = phoneNbr;
        }
    }
}
