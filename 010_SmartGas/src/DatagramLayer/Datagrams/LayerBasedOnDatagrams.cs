using System;
using SmartGas.Common;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// A frame layer (packets) over datagrams: frames are cut into datagrams by the factory and
    /// sent through the send controller; whole packets from the receive controller are turned back
    /// into frames by the creator.
    /// </summary>
    public class LayerBasedOnDatagrams<T> : ITransferLayer<T> where T : IBinary
    {
        readonly DatagramFactoryBase factory;
        readonly ISendController sendCtrl;
        readonly IReceiveController rcvCtrl;
        readonly ICreator<T> creator;

        public event EventHandler<DataRecArgs<T>> Received;
        public event EventHandler<DataRecArgs<T>> PacketCreated;
        public event EventHandler<DataRecArgs<T>> Sent;

        public LayerBasedOnDatagrams(DatagramFactoryBase factory, ISendController sendCtrl, IReceiveController rcvCtrl, ICreator<T> creator)
        {
            this.factory = factory;
            this.sendCtrl = sendCtrl;
            this.rcvCtrl = rcvCtrl;
            this.creator = creator;
            if (rcvCtrl != null)
                rcvCtrl.PacketReceived += rcvCtrl_PacketReceived;
        }

        void rcvCtrl_PacketReceived(object sender, DatagramsArgs e)
        {
            T frame = creator.Init(e.Data);
            if (frame != null)
                Received?.Invoke(this, new DataRecArgs<T>(frame));
        }

        public T Send(byte[] frame)
        {
            T created = creator.Create(frame);
            PacketCreated?.Invoke(this, new DataRecArgs<T>(created));
            Send(created);
            return created;
        }

        public void Send(T frame)
        {
            sendCtrl.Send(factory.PreapareDatagrams(frame.GetBinary()));
            Sent?.Invoke(this, new DataRecArgs<T>(frame));
        }

        public void Dispose()
        {
            if (rcvCtrl != null)
                rcvCtrl.PacketReceived -= rcvCtrl_PacketReceived;
        }
    }
}
