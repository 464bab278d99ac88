/*
 * Sends datagrams over the UdpClient of a UDPServcerReceiver to the endpoint of the last datagram
 * that receiver delivered. ActiveEndPoint is updated from DatagramUDPArgs events, and Send does
 * nothing until an endpoint is known. Each send raises DataSent with the raw bytes and then
 * DatagramSent.
 */
using EvmeLix;
using NLog;
using SmartGas.DatagramLayer.Datagrams;
using System;
using System.Linq;
using System.Net;

namespace SmartGas.DatagramLayer
{
    public class UDPSender : NotificationBase, IDatagramSender, IDataSender
    {
        private static Logger logger = NLog.LogManager.GetCurrentClassLogger();
        UDPServcerReceiver rec;

        IPEndPoint m_ActiveEndPoint;

        /// <summary>
        /// Aktywny puntk końcowy dla połączenia UDP
        /// </summary>
        public IPEndPoint ActiveEndPoint
        {
            get => m_ActiveEndPoint;
            set
            {
                m_ActiveEndPoint = value;
                OnPropertyChanged(nameof(ActiveEndPoint));
            }
        }

        public UDPSender(UDPServcerReceiver receiver)
        {
            rec = receiver;
            rec.DatagramReceived += Rec_DatagramReceived;
        }

        /// <summary>
        /// Events whose arguments are not DatagramUDPArgs leave the current endpoint unchanged.
        /// </summary>
        private void Rec_DatagramReceived(object sender, DatagramArgs e)
        {
            var dar = e as DatagramUDPArgs;
            if (dar != null)
                ActiveEndPoint = dar.EndPoint;
        }

        /// <summary>
        /// Only detaches from the receiver and logs; the socket belongs to UDPServcerReceiver.
        /// </summary>
        public void Dispose()
        {
            rec.DatagramReceived -= Rec_DatagramReceived;
            logger.Info("Zakonczono polaczenie z odbiornikiem UDP");
        }

        public event EventHandler<DatagramArgs> DatagramSent;

        public void Send(IDatagram datagram)
        {
            if (ActiveEndPoint != null)
            {
                byte[] data = datagram.GetBinary();
                // The bytes are written with the receiver's own socket, so replies leave from the
                // port on which requests arrive.
                rec.Server.Send(data.ToArray(), data.Length, ActiveEndPoint);
                // DataSent is raised with a null sender, and before DatagramSent.
                DataSent?.Invoke(null, new EventArgs<byte[]>(data));
                DatagramSent?.Invoke(this, new DatagramArgs(Dir.Sent, datagram, DateTime.Now));
            }
        }

        public event EventHandler<EventArgs<byte[]>> DataSent;
    }
}
