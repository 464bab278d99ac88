 using GsmLink;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.DatagramLayer.ModemSenderReceiver.SMS;
using System;
using System.Threading;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Datagram sender class for sms data transfer
    /// </summary>
    public class ModemDatagramSender : IDatagramSender
    {
        /// <summary>
        /// Phone number to send data
        /// </summary>
        public string DestionationNumber { get; set; }

        /// <summary>
        /// Modem that's used to send data
        /// </summary>
        private IModem comm;

        /// <summary>
        /// Minimum time between sending datagrams
        /// </summary>
        private TimeSpan silentTime;

        /// <summary>
        /// Last time when data was sent
        /// </summary>
        private DateTime lastSentDataTime;

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="modem">modem object</param>
        /// <param name="destNumber">number to which data is sent</param>
        /// <param name="silentBetweenDatagrams">silent time between datagrams</param>
        public ModemDatagramSender(IModem modem, string destNumber, TimeSpan silentBetweenDatagrams)
        {
            comm = modem;
            this.DestionationNumber = destNumber;
            silentTime = silentBetweenDatagrams;
        }

        /// <summary>
        /// Sends datagram to destination
        /// Fires DatagramSent new datagram is successfully parsed 
        /// </summary>
        /// <param name="datagram">datagram data</param>
        public void Send(IDatagram datagram)
        {
            // On the first send lastSentDataTime is DateTime.MinValue, so diff is huge and no wait
            // happens.
            var diff = DateTime.Now - lastSentDataTime;
            if (diff < silentTime)
            {
                // Sleeping blocks the calling thread. With a silent time of 5 s and a previous
                // send 2 s ago, the wait is 3 s.
                Thread.Sleep(silentTime - diff);
            }
            // The binary is rebuilt for each attempt, so the retry sends the same bytes as the
            // first try.
            if (comm.SendSMS(new SmsMessage(DestionationNumber, datagram.GetBinary())))
            {
                lastSentDataTime = DateTime.Now;
                OnDatagramSent(datagram, lastSentDataTime);
            }
            else
            {
                // Exactly one retry is made. If it also fails, no event fires and an exception is
                // raised, so the caller can tell the send failed.
                if (comm.SendSMS(new SmsMessage(DestionationNumber, datagram.GetBinary())))//try to resend
                {
                    lastSentDataTime = DateTime.Now;
                    OnDatagramSent(datagram, lastSentDataTime);
                }
                else
                {
                    throw new InvalidOperationException("Datagram could not be sent to " + DestionationNumber);
                }
            }
        }

        /// <summary>
        /// Fires when datagram information is successfully written
        /// </summary>
        public event EventHandler<DatagramArgs> DatagramSent;

        /// <summary>
        /// Fires an event about datagram sending to all event subscribers
        /// </summary>
        /// <param name="datagram">datagram information</param>
        /// <param name="time">datagram sending timestamp</param>
        protected void OnDatagramSent(IDatagram datagram, DateTime time)
        {
            DatagramSent?.Invoke(this, new DatagramArgs(Dir.Sent, datagram, time));
        }

        /// <summary>
        /// Disposes unmanaged resources of the class
        /// </summary>
        public void Dispose()
        {
            // Unlike the receiver, the sender disposes the modem, which also affects any receiver
            // that shares it.
            comm.Dispose();
        }

        public override string ToString()
        {
            return String.Format("Modem : {0} DestNumber: {1} ",comm.ToString(),this.DestionationNumber);
        }

    }
}
