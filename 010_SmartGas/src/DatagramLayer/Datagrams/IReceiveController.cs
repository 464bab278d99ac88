/*
 * Raises PacketReceived with a set of datagrams and notifies property changes; disposable.
 */
using System;

namespace SmartGas.DatagramLayer.Datagrams
{
    public interface IReceiveController : IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        event EventHandler<DatagramsArgs> PacketReceived;
    }
}
