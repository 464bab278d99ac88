using System;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Interface for object that can wait for datagram acknowledge
    /// </summary>
    public interface IAckWaiter
    {
        void WaitForAck(Byte dtgRef, Action<Byte, Exception> acked);
    }
}
