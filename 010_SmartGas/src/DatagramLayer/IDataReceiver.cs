/*
 * Exposes one event, DataReceived, whose arguments carry a byte array.
 */
using System;
using EvmeLix;

namespace SmartGas.DatagramLayer
{
    public interface IDataReceiver
    {
        event EventHandler<EventArgs<Byte[]>> DataReceived;
    }
}
