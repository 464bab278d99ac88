using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EvmeLix;
using NLog;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Acknowledges each received datagram that asks for it (AR), naming the last datagram of its
    /// packet received in order; gathers the parts of multi-datagram packets
    /// and reports each whole packet, in order, on a worker thread, so a handler may send and wait
    /// for acknowledgements meanwhile.
    /// </summary>
    public class ReceiveController : NotificationBase, IReceiveController
    {
        readonly IDatagramSender sender;
        readonly IDatagramReceiver receiver;
        readonly PacektDetector detector = new PacektDetector();
        SortedDictionary<byte, DatagramArgs[]> collected = new SortedDictionary<byte, DatagramArgs[]>();
        Task delivery = Task.FromResult(0);
        readonly object sync = new object();

        public event EventHandler<DatagramsArgs> PacketReceived;

        public ReceiveController(IDatagramSender sender, IDatagramReceiver receiver)
        {
            this.sender = sender;
            this.receiver = receiver;
            if (receiver != null)
                receiver.DatagramReceived += receiver_DatagramReceived;
        }

        void receiver_DatagramReceived(object s, DatagramArgs e)
        {
            IDatagram dtg = e.Datagram;
            if (dtg.IsAck)
                return;
            if (dtg.Header.DTG != null && dtg.Header.DTG.AR && sender != null)
            {
                var ackDtg = new DTG(dtg.Header.DTG.REF, true, dtg.Header.DTG.TC, InOrder(dtg.Header.DTG));
                IDatagramHeader hdr = dtg.Header is DatagramHeaderStream
                    ? new DatagramHeaderStream(new InformationElement[] { ackDtg, new DatagramDetails(new byte[0]) })
                    : new DatagramHeader(new InformationElement[] { ackDtg });
                try
                {
                    sender.Send(new Datagram(hdr, new byte[0]));
                }
                catch (Exception ex)
                {
                    logger.Warn(ex.Message);
                }
            }
            lock (sync)
            {
                foreach (DatagramsArgs packet in detector.GetPackets(new[] { dtg }, ref collected))
                {
                    var p = packet;
                    delivery = delivery.ContinueWith(t =>
                    {
                        try
                        {
                            PacketReceived?.Invoke(this, p);
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex);
                        }
                    }, TaskScheduler.Default);
                }
            }
        }

        /// <summary>
        /// The number of the last datagram of the packet received in order, counting this one.
        /// </summary>
        byte InOrder(DTG d)
        {
            DatagramArgs[] parts;
            lock (sync)
                collected.TryGetValue(d.REF, out parts);
            byte n = 0;
            while (n < d.TC && (n + 1 == d.NR || parts != null && n < parts.Length && parts[n] != null))
                n++;
            return n;
        }

        public void Dispose()
        {
            if (receiver != null)
                receiver.DatagramReceived -= receiver_DatagramReceived;
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
