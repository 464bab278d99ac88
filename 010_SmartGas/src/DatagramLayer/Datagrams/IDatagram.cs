/*
 * Describes one datagram as a binary-serialisable unit made of a header, payload bytes and an
 * acknowledgement flag.
 */
using SmartGas.Common;

namespace SmartGas.DatagramLayer.Datagrams
{
    public interface IDatagram : IBinary
    {
        bool IsAck { get; }
        IDatagramHeader Header { get; }
        byte[] Data { get; }
    }
}
