/*
 * Raises DatagramReceived for incoming datagrams; implementers are disposable.
 */
using System;

namespace SmartGas.DatagramLayer.Datagrams
{
    public interface IDatagramReceiver : IDisposable
    {
        event EventHandler<DatagramArgs> DatagramReceived;
    }
}
