/*
 * Writes each datagram's binary form directly to the channel passed to the constructor, then
 * raises DatagramSent with Dir.Sent and the local time. Disposing this object disposes the
 * channel.
 */
using System;
using EvmeLix;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Synchronized write to channel with datagram reading.
    /// </summary>
    public class DatagramSenderNHdr : Datagrams.IDatagramSender
    {
        IDataTransfer comm = null;

        public DatagramSenderNHdr(IDataTransfer commChannel)
        {
            comm = commChannel;
        }

        public void Send(Datagrams.IDatagram datagram)
        {
            // If Write throws, the exception propagates and no DatagramSent event is raised.
            comm.Write(datagram.GetBinary());
            OnDatagramSent(datagram, DateTime.Now);
        }

        protected void OnDatagramSent(Datagrams.IDatagram datagram, DateTime time)
        {
            DatagramSent?.Invoke(this, new Datagrams.DatagramArgs(Datagrams.Dir.Sent, datagram, time));
        }
        public event EventHandler<Datagrams.DatagramArgs> DatagramSent;

        public void Dispose()
        {
            ((IDisposable)comm).Dispose();
        }
    }
}
