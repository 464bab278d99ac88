/*
 * Sends datagrams over one IDataTransfer channel, logging each one's bytes as hex before writing.
 * DatagramSent is raised only after a successful write, and a failed write is logged at error
 * level and then passed on to the caller.
 */
using System;
using NLog;
using SmartGas.DatagramLayer.Datagrams;
using EvmeLix;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Synchronized write to channel with datagram reading.
    /// </summary>
    public class DatagramSenderStream : IDatagramSender
    {
        IDataTransfer comm = null;
        object lockObj = new Object();

        static Logger logger = LogManager.GetCurrentClassLogger();

        public DatagramSenderStream(IDataTransfer commChannel)
        {
            comm = commChannel;
        }

        private void SmsDetector_DatagramSent(object sender, DatagramArgs e)
        {
            OnDatagramSent(e.Datagram, e.Timestamp);
        }

        /// <summary>
        /// The binary form is built once and used both for the log line and for the write, so the
        /// logged bytes are exactly the bytes handed to the channel.
        /// </summary>
        public void Send(IDatagram datagram)
        {
            byte[] data = datagram.GetBinary();
            logger.Log(LogLevel.Info, String.Format("Wysyłanie datagramu: {0}", BitConverter.ToString(data, 0).Replace("-", "")));
            try
            {
                comm.Write(data);
                // This runs only when Write returned without throwing, so listeners never see a
                // datagram whose write failed.
                OnDatagramSent(datagram, DateTime.Now);
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e, "Błąd wysyłania datagramu");
                throw e;
            }
        }

        protected void OnDatagramSent(IDatagram datagram, DateTime time)
        {
            DatagramSent?.Invoke(this, new DatagramArgs(Dir.Sent, datagram, time));
        }
        public event EventHandler<DatagramArgs> DatagramSent;

        /// <summary>
        /// Disposes the channel only when one was given; this object never subscribed to channel
        /// events, so there is nothing to detach.
        /// </summary>
        public void Dispose()
        {
            if (comm != null)
            {
                ((IDisposable)comm).Dispose();
            }
        }

        public override string ToString()
        {
            return $"com: {comm.ToString()}";
        }
    }
}
