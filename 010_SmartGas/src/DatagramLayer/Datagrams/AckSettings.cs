using System;
using EvmeLix;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Ack mode settings
    /// </summary>
    public class AckSettings:NotificationBase
    {
        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="timeout">ack timeout</param>
        /// <param name="retries">number of retries</param>
        public AckSettings(TimeSpan timeout, int retries)
        {
            // Values are stored without validation; zero or negative retries or timeouts are
            // accepted.
            this.AckTimeout = timeout;
            this.AckRetries = retries;
        }


        private TimeSpan ackTimeout;
        /// <summary>
        /// Ack timeout after which sending is considered as a failure
        /// </summary>
        public TimeSpan AckTimeout
        {
            get { return ackTimeout; }
            set { ackTimeout = value; OnPropertyChanged("AckTimeout"); }
        }

        private int ackRetries;

        /// <summary>
        /// Number of tries to send the datagram
        /// </summary>
        public int AckRetries
        {
            get { return ackRetries; }
            set { ackRetries = value; OnPropertyChanged("AckRetries"); }
        }
    }
}
