using System;
using System.Collections.Generic;
using System.Threading;
using NLog;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Sends the datagrams of a packet in order. A datagram that asks for an acknowledgement (AR)
    /// is sent again until it is acknowledged, up to AckRetries more times, AckTimeout apart; if
    /// it never is, or the stop event is set, the packet is reported through PacketError.
    /// </summary>
    public class SendController : ISendController
    {
        readonly IDatagramSender sender;
        readonly IAckWaiter ackWaiter;
        readonly AckSettings settings;
        readonly ManualResetEvent stopEvent;

        public event EventHandler<DatagramsArgs> PacketSent;
        public event EventHandler<DatagramsArgs> PacketError;

        public SendController(IDatagramSender sender, IAckWaiter ackWaiter, AckSettings settings, ManualResetEvent stopEvent)
        {
            this.sender = sender;
            this.ackWaiter = ackWaiter;
            this.settings = settings;
            this.stopEvent = stopEvent;
        }

        public void Send(IDatagram[] datagramsToSend)
        {
            var sent = new List<DatagramArgs>();
            foreach (IDatagram dtg in datagramsToSend)
            {
                Exception error = SendOne(dtg);
                sent.Add(new DatagramArgs(Dir.Sent, dtg, DateTime.Now));
                if (error != null)
                {
                    logger.Warn(error.Message);
                    PacketError?.Invoke(this, new DatagramsArgs(DateTime.Now, sent.ToArray(), error));
                    return;
                }
            }
            PacketSent?.Invoke(this, new DatagramsArgs(DateTime.Now, sent.ToArray(), null));
        }

        Exception SendOne(IDatagram dtg)
        {
            if (dtg.Header.DTG == null || !dtg.Header.DTG.AR || ackWaiter == null)
            {
                sender.Send(dtg);
                return null;
            }
            for (int attempt = 0; attempt <= settings.AckRetries; attempt++)
            {
                using (var acked = new ManualResetEvent(false))
                {
                    ackWaiter.WaitForAck(dtg.Header.DTG.REF, (nr, ex) => { try { acked.Set(); } catch (ObjectDisposedException) { } });
                    sender.Send(dtg);
                    int signalled = stopEvent != null
                        ? WaitHandle.WaitAny(new WaitHandle[] { acked, stopEvent }, settings.AckTimeout)
                        : (acked.WaitOne(settings.AckTimeout) ? 0 : WaitHandle.WaitTimeout);
                    if (signalled == 0)
                        return null;
                    if (signalled == 1)
                        return new OperationCanceledException("Przerwano wysyłanie");
                }
            }
            return new TimeoutException("Brak potwierdzenia datagramu " + dtg.Header.DTG);
        }

        public void Dispose()
        {
            var disposable = ackWaiter as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
