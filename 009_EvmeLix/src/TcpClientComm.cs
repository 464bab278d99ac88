/*
 * TCP client channel on SocketBaseComm. Open builds a new IPv4 socket and connects to the
 * configured address, polling the stop event. Close shuts the socket down, disconnects it and
 * drops it. Every exit from Open and Close raises IsOpen and Info changes, which DataProtocolBase
 * listens to in order to re-arm its send gate.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Threading;
using NLog;

namespace EvmeLix
{
    class TcpClientComm : SocketBaseComm
    {
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        public TcpClientComm(string ip, int port, ManualResetEvent stopEv)
            : base(ip, port, stopEv)
        {

        }



        protected override Socket CreateSocket()
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Timeouts of 6000 ms and 16384-byte buffers in each direction.
            socket.ReceiveTimeout = 6000;
            socket.SendTimeout = 6000;
            socket.ReceiveBufferSize = 16384;
            socket.SendBufferSize = 16384;
            try
            {
                // Linger on with 0 seconds makes Close drop unsent data and reset the connection
                // instead of waiting; failing to set it is only logged.
                socket.LingerState = new LingerOption(true, 0);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message); 
            }
            return socket;
        }

        public override bool Open()
        {
            lock (lockObj)
            {
                try
                {
                    // Any earlier socket is closed so reopening always starts a fresh connection.
                    if (m_Socket != null)
                    {
                        m_Socket.Close();
                    }
                    m_Socket = CreateSocket();            
                    // IPAddress.Parse accepts only a literal address; anything else throws, is
                    // caught and reported as false.
                    IAsyncResult res = m_Socket.BeginConnect(new IPEndPoint(IPAddress.Parse(m_IP), m_Port), null, null);
                    while (!res.IsCompleted)
                    {
                        if (stopEv!=null && stopEv.WaitOne(0,false))
                        {
                            m_Socket.Close();
                            OnPropertyChanged("IsOpen");
                            OnPropertyChanged("Info");
                            return false;
                        }
                        Thread.Sleep(1);
                    }

                    if (!(stopEv!=null && stopEv.WaitOne(0,false)))
                    {
                        // After the attempt completes, Connected false means the connect failed.
                        if (m_Socket.Connected)
                        {
                            m_Socket.EndConnect(res);
                        }
                        else
                        {
                            OnPropertyChanged("IsOpen");
                            OnPropertyChanged("Info");
                            return false;
                        }
                    }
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
                    try
                    {
                        if (m_Socket.Connected)
                        {
                            // Both directions are shut down before the disconnect; false tells it
                            // the socket will not be reused.
                            m_Socket.Shutdown(SocketShutdown.Both);
                            IAsyncResult res = m_Socket.BeginDisconnect(false, null, null);
                            while (!res.IsCompleted)
                            {
                                if (stopEv!=null && stopEv.WaitOne(0,false))
                                {
                                    if(m_Socket!=null)
                                    m_Socket.Close();
                                    OnPropertyChanged("IsOpen");
                                    OnPropertyChanged("Info");
                                    return;
                                }
                                Thread.Sleep(1);
                            }

                            if (!(stopEv!=null && stopEv.WaitOne(0,false)))
                                m_Socket.EndDisconnect(res);
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.Message); 
                    }
                }
                // Clearing the socket makes IsOpen false until Open creates a new one.
                m_Socket = null;
                OnPropertyChanged("IsOpen");
                OnPropertyChanged("Info");
            }
        }

        public override string Info
        {
            get
            {
                // Prefixes "TCP: " to the base host:port text.
                return "TCP: " + base.Info;
            }
        }

        public override string ToString()
        {
            return string.Format("{0}", Info);
        }
    }
}
