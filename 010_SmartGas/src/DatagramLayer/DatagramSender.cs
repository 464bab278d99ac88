using EvmeLix;
using SmartGas.DatagramLayer.Datagrams;
using NLog;
using System;
using System.Runtime.Remoting.Messaging;
using System.Timers;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Writes raw datagram bytes with no framing; the receiver relies on a gap of at least
    /// silentTime between sends to split them.
    /// </summary>
    public class DatagramSender : IDatagramSender
    {
        /// <summary>
        /// Low level communication channel
        /// </summary>
        private IDataTransfer comm;

        /// <summary>
        /// Minimum time between sending datagrams
        /// </summary>
        private TimeSpan silentTime;

        /// <summary>
        /// Last time when data was sent
        /// </summary>
        private DateTime lastSentDataTime;

        /// <summary>
        /// Constructor of the object
        /// </summary>
        /// <param name="commChannel">communication channel</param>
        /// <param name="silentBetweenDatagrams">minimum time between datagrams</param>
        public DatagramSender(IDataTransfer commChannel, TimeSpan silentBetweenDatagrams)
        {
            comm = commChannel;
            silentTime = silentBetweenDatagrams;
        }


        /// <summary>
        /// Sends data to receiver
        /// Fires DatagramSent if Send operation succeeded 
        /// </summary>
        /// <param name="datagram">datagram that should be sent</param>
        public void Send(IDatagram datagram)
        {
            // The first call compares against DateTime.MinValue, so no delay is applied.
            TimeSpan diff = DateTime.Now - lastSentDataTime;
            if (diff < silentTime)
            {
                // Blocks the caller for the rest of the gap, e.g. 100 ms silence and a send 30 ms
                // ago gives a 70 ms wait.
                System.Threading.Thread.Sleep(silentTime - diff); 
            }
            // The timestamp is taken after Write, so the gap is measured from the end of the
            // previous write.
            comm.Write(datagram.GetBinary());
            lastSentDataTime = DateTime.Now;
            OnDatagramSent(datagram, lastSentDataTime);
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
            comm.Dispose();
        }
    }
}
