/*
 * Disposable sender of IObjBase requests that returns an IPacket and raises RequestSent and
 * ResponseArrived events.
 */
using System;
using SmartGas.Objects;
using SmartGas.PacketLayer;

namespace SmartGas
{
    public interface ISmartGasMasterDevice:IDisposable
    {
        IPacket SendRequest(params IObjBase[] rqsts);
        event EventHandler<ObjBaseArgs> RequestSent;
        event EventHandler<ObjArgs> ResponseArrived;
    }
}
