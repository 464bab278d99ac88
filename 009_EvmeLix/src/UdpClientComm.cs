/*
 * UDP client channel on SocketBaseComm: Open creates an IPv4 datagram socket and connects it to
 * the configured address, Close closes it, and both raise IsOpen and Info changes.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using NLog;

namespace EvmeLix
{
    class UdpClientComm : SocketBaseComm
    {
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public UdpClientComm(string ip, int port, ManualResetEvent stopEv)
            : base(ip, port, stopEv)
        {
        }

        protected override Socket CreateSocket()
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.ReceiveTimeout = 6000;
            socket.SendTimeout = 6000;
            socket.ReceiveBufferSize = 16384;
            socket.SendBufferSize = 16384;       
            return socket;
        }

        public override bool Open()
        {
            lock (lockObj)
            {
                try
                {
                    m_Socket = CreateSocket();
                    // For UDP, Connect sends nothing; it sets the default destination and limits
                    // incoming datagrams to that peer, so success only means the address parsed
                    // and the socket was set up.
                    m_Socket.Connect(new IPEndPoint(IPAddress.Parse(m_IP), m_Port));
                         
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message); 
                    OnPropertyChanged("IsOpen");
                    OnPropertyChanged("Info");
                    return false;
                }
                   OnPropertyChanged("IsOpen");
                OnPropertyChanged("Info");
                return true;
            }
        }

        public override void Close()
        {
            lock (lockObj)
            {
                if (m_Socket != null)
                {
                    // The closed socket stays in m_Socket; the next Open replaces it with a new
                    // one.
                    m_Socket.Close();
                }
                OnPropertyChanged("IsOpen");
                OnPropertyChanged("Info");
            }
        }

        public override string Info
        {
            get
            {
                return "UDP: " + base.Info;
            }
        }
    }
}
