/*
 * Wraps an already connected socket like SocketComm, with IsOpen polling for a closed peer, except
 * that Close disconnects the socket.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace EvmeLix
{
    class SocketCommCTS04 : SocketBaseComm
    {
        bool isOpen;

        public SocketCommCTS04(Socket socket, ManualResetEvent stopEvent)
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
                    // Readable with no bytes available means the peer closed; once false, the flag
                    // stays false.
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
            if (m_Socket != null)
            {
                try
                {
                    // Errors from Disconnect are ignored, and isOpen is not cleared, so IsOpen
                    // depends on the next poll.
                    m_Socket.Disconnect(false);
                }
                catch (Exception)
                {
                }
            }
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
