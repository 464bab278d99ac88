using System;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Contains one or combined datagrams  
    /// </summary>
    public class DataArgs : EventArgs
    {
        /// <summary>
        /// Received data or callected datagrams
        /// </summary>
        public byte[] AllData { get; private set; }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="data">datagram data, may be one normal or combined datagram</param>
        public DataArgs(byte[] data)
        {
            // The array is stored as given, so changes the caller makes later are visible through
            // AllData.
            AllData = data;
        }
    }
}
