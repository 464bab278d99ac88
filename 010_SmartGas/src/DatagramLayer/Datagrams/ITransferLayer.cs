/*
 * Moves frames of any IBinary type T: one Send builds and returns a frame from raw bytes, the
 * other sends a ready frame, and three events report frames.
 */
using System;
using SmartGas.Common;

namespace SmartGas.DatagramLayer.Datagrams
{
    public interface ITransferLayer<T> : IDisposable where T : IBinary
    {
        event EventHandler<DataRecArgs<T>> Received;
        event EventHandler<DataRecArgs<T>> PacketCreated;
        event EventHandler<DataRecArgs<T>> Sent;

        T Send(byte[] frame);
        void Send(T frame);
    }
}
