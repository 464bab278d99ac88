/*
 * Frames one IDatagram into bytes and finds datagrams in a buffer, returning an index through idx.
 */
using System;
using SmartGas.DatagramLayer.Datagrams;


namespace SmartGas.DatagramLayer
{
    public interface ISmartFrame
    {
        Byte[] PreapareSmartFrame(IDatagram datagram);
        IDatagram[] Find(Byte[] buffer, out int idx);
    }
}
