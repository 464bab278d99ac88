/*
 * Sends datagrams to whichever TCP connection a TCPServerReceiver currently reports. Each
 * ClientAccepted event sets ActiveEndPoint, and the setter builds a fresh DatagramSenderStream on
 * that connection. That stream's DatagramSent events are re-raised with the original arguments.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using SmartGas.DatagramLayer.Datagrams;
using EvmeLix;

namespace SmartGas.DatagramLayer
{
    public class TCPSender : NotificationBase, IDatagramSender
    {
        TCPServerReceiver rec;

        public ICommunication[] COMMs => rec.COMMList.ToArray();

        ICommunication m_ActiveEndPoint;
        
        /// <summary>
        /// Aktywny puntk końcowy dla połączenia TCP
        /// </summary>
        public ICommunication ActiveEndPoint
        {
            get => m_ActiveEndPoint;
            // The previous inner sender is unhooked before it is replaced, so sends through an old
            // connection no longer surface here. Setting null leaves the old inner sender in
            // place, but Send checks ActiveEndPoint and skips it.
            set
            {
                if (dtl != null)
                    dtl.DatagramSent -= Dtl_DatagramSent;
                m_ActiveEndPoint = value;
                if (value != null)
                {
                    dtl = new DatagramSenderStream(ActiveEndPoint);
                    dtl.DatagramSent += Dtl_DatagramSent;
                }
                OnPropertyChanged(nameof(ActiveEndPoint));
            }
        }

        
        private void Dtl_DatagramSent(object sender, DatagramArgs e)
        {
            DatagramSent?.Invoke(this, e);
        }

        DatagramSenderStream dtl;

        public TCPSender(TCPServerReceiver receiver)
        {
            rec = receiver;
            rec.ClientAccepted += Rec_ClientAccepted;
        }

        private void Rec_ClientAccepted(object sender, CommArgs e)
        {
            ActiveEndPoint = e.COMM;
        }

        /// <summary>
        /// Only detaches from the receiver; the connections belong to TCPServerReceiver and are not
        /// disposed here.
        /// </summary>
        public void Dispose()
        {
            rec.ClientAccepted -= Rec_ClientAccepted;
        }

        public event EventHandler<DatagramArgs> DatagramSent;

        /// <summary>
        /// With no active connection, the datagram is dropped without an error and without an
        /// event.
        /// </summary>
        public void Send(IDatagram datagram)
        {
            if (ActiveEndPoint != null)
                dtl.Send(datagram);
        }
    }
}
