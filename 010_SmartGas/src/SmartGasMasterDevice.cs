using System;
using System.Linq;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.PacketLayer;

namespace SmartGas
{
    /// <summary>
    /// The master end of the packet layer: requests go out as one packet, each received packet is
    /// reported with the responses it carries.
    /// </summary>
    public class SmartGasMasterDevice : ISmartGasMasterDevice
    {
        readonly ITransferLayer<IPacket> layer;

        public event EventHandler<ObjBaseArgs> RequestSent;
        public event EventHandler<ObjArgs> ResponseArrived;

        public SmartGasMasterDevice(ITransferLayer<IPacket> packetLayer)
        {
            layer = packetLayer;
            layer.Received += layer_Received;
        }

        void layer_Received(object sender, DataRecArgs<IPacket> e)
        {
            ResponseArrived?.Invoke(this, new ObjArgs(Dir.Received, DateTime.Now, e.Data, PacketRepoHelper.ParseObjs(e.Data.Data, true)));
        }

        public IPacket SendRequest(params IObjBase[] rqsts)
        {
            IPacket packet = layer.Send(rqsts.SelectMany(r => r.GetBinary()).ToArray());
            RequestSent?.Invoke(this, new ObjBaseArgs(DateTime.Now, rqsts));
            return packet;
        }

        public void Dispose()
        {
            layer.Received -= layer_Received;
        }
    }
}
