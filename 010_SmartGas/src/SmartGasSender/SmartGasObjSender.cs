using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EvmeLix;
using NLog;
using SmartGas;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Objects;
using SmartGas.PacketLayer;

namespace SmartGasSender
{
    /// <summary>
    /// Sends requests, at most MaxRequestsPerPacket to a packet, and waits for the packet that
    /// answers each (the one with its session id). A packet gets AckRetries more tries, each
    /// waiting AckTimeout after the last datagram heard. The answers are read into the objects by
    /// the IMaster. An unencrypted answer to an encrypted request that gives the device's last
    /// accepted IV (WPP_IV_IN) is reported through WrongIV.
    /// </summary>
    public class SmartGasObjSender : ISender
    {
        const ushort IvInId = 1062;

        readonly ISmartGasMasterDevice master;
        readonly IMaster iMaster;
        readonly ManualResetEvent stopEvent;
        readonly AckSettings timeoutRetries;
        readonly IDatagramReceiver receiver;
        readonly object sendLock = new object();
        readonly AutoResetEvent activity = new AutoResetEvent(false);
        readonly List<IPacket> arrived = new List<IPacket>();

        public event EventHandler<EventArgs<Obj[]>> ResponseArrived;
        public event EventHandler<EventArgs<uint>> WrongIV;

        public ushort MaxRequestsPerPacket { get; set; } = ushort.MaxValue;

        public SmartGasObjSender(ISmartGasMasterDevice master, IMaster iMaster, ManualResetEvent stopEvent, AckSettings timeoutRetries, IDatagramReceiver receiver)
        {
            this.master = master;
            this.iMaster = iMaster;
            this.stopEvent = stopEvent;
            this.timeoutRetries = timeoutRetries;
            this.receiver = receiver;
            master.ResponseArrived += master_ResponseArrived;
            if (receiver != null)
                receiver.DatagramReceived += receiver_DatagramReceived;
        }

        void receiver_DatagramReceived(object sender, DatagramArgs e)
        {
            activity.Set();
        }

        void master_ResponseArrived(object sender, ObjArgs e)
        {
            if (e.Packet == null)
                return;
            lock (arrived)
                arrived.Add(e.Packet);
            activity.Set();
        }

        public Obj[] GetResponse(params IObjBase[] rqst)
        {
            return GetResponse(null, rqst);
        }

        /// <summary>
        /// As GetResponse, handing each packet's answers to the callback as they arrive.
        /// </summary>
        public Obj[] GetResponse(Action<Obj[]> partAnswered, params IObjBase[] rqst)
        {
            var result = new List<Obj>();
            int perPacket = Math.Max(1, (int)MaxRequestsPerPacket);
            for (int i = 0; i < rqst.Length; i += perPacket)
            {
                Obj[] part = Exchange(rqst.Skip(i).Take(perPacket).ToArray());
                if (part == null)
                    return null;
                partAnswered?.Invoke(part);
                result.AddRange(part);
            }
            return result.ToArray();
        }

        Obj[] Exchange(IObjBase[] rqsts)
        {
            lock (sendLock)
            {
                for (int attempt = 0; attempt <= timeoutRetries.AckRetries; attempt++)
                {
                    IPacket response = SendAndWait(rqsts);
                    if (stopEvent != null && stopEvent.WaitOne(0))
                        return null;
                    if (response == null)
                        continue;
                    Obj[] objs = iMaster.InitData(response.Data);
                    if (awaitedEncrypted && !response.Encryption.IsOn)
                    {
                        var iv = objs.FirstOrDefault(o => o.Id == IvInId) as ObjVal<uint>;
                        if (iv != null)
                            WrongIV?.Invoke(this, new EventArgs<uint>(iv.Value));
                    }
                    ResponseArrived?.Invoke(this, new EventArgs<Obj[]>(objs));
                    return objs;
                }
                logger.Warn("Brak odpowiedzi urządzenia");
                return null;
            }
        }

        bool awaitedEncrypted;

        IPacket SendAndWait(IObjBase[] rqsts)
        {
            // Packets are collected from before the request goes out, so an answer that arrives
            // while it is still being sent is not missed.
            lock (arrived)
                arrived.Clear();
            activity.Reset();
            IPacket packet;
            try
            {
                packet = master.SendRequest(rqsts);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                return null;
            }
            awaitedEncrypted = packet.Encryption.IsOn;
            while (true)
            {
                lock (arrived)
                {
                    IPacket answer = arrived.FirstOrDefault(p => p.SESID == packet.SESID);
                    if (answer != null)
                        return answer;
                }
                int signalled = stopEvent != null
                    ? WaitHandle.WaitAny(new WaitHandle[] { activity, stopEvent }, timeoutRetries.AckTimeout)
                    : (activity.WaitOne(timeoutRetries.AckTimeout) ? 0 : WaitHandle.WaitTimeout);
                if (signalled != 0)
                {
                    lock (arrived)
                        return arrived.FirstOrDefault(p => p.SESID == packet.SESID);
                }
            }
        }

        public void Dispose()
        {
            master.ResponseArrived -= master_ResponseArrived;
            if (receiver != null)
                receiver.DatagramReceived -= receiver_DatagramReceived;
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
