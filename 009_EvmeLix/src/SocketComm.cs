/*
 * Wraps an already connected socket: Open only sets a flag, Close leaves the socket as it is, and
 * IsOpen polls the socket to see whether the peer has gone.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace EvmeLix
{
    class SocketComm : SocketBaseComm
    {
        bool isOpen;

        public SocketComm(Socket socket, ManualResetEvent stopEvent)
            : base("", 0, stopEvent)
        {
            m_Socket = socket;
        }



        public override bool IsOpen
        {
            get
            {
                if (!isOpen)
                    return false;
                try
                {
                    // Polls for 1000 µs; readable with nothing available means the peer closed,
                    // and a stored false stays because the check above returns early.
                    isOpen = !(m_Socket.Poll(1000, SelectMode.SelectRead) && (m_Socket.Available == 0)) && m_Socket.Connected;
                }
                catch (Exception)
                {
                }
                return isOpen;
            }
        }

        public override void Close()
        {
        }

        public override bool Open()
        {
            isOpen = true;
            return true;
        }

        protected override Socket CreateSocket()
        {
            return m_Socket;
        }
    }
}
