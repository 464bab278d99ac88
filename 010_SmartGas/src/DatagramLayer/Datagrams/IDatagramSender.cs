/*
 * Sends single datagrams and reports them through the DatagramSent event; implementers are
 * disposable.
 */
using System;

namespace SmartGas.DatagramLayer.Datagrams
{
    public interface IDatagramSender : IDisposable
    {
        void Send(IDatagram datagram);

        event EventHandler<DatagramArgs> DatagramSent;
    }
}
