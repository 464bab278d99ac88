/*
 * Sends a group of datagrams together and reports the outcome for the group through PacketSent or
 * PacketError.
 */
using System;

namespace SmartGas.DatagramLayer.Datagrams
{
    public interface ISendController : IDisposable
    {
        void Send(IDatagram[] datagramsToSend);

        event EventHandler<DatagramsArgs> PacketSent;
        event EventHandler<DatagramsArgs> PacketError;
    }
}
