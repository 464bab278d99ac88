/*
 * Exposes one event, DataSent, whose arguments carry a byte array.
 */
using System;
using EvmeLix;

namespace SmartGas.DatagramLayer
{
    public interface IDataSender
    {
        event EventHandler<EventArgs<Byte[]>> DataSent;
    }
}
