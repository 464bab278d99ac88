/*
 * Accepts TCP clients on Port on a thread-pool thread and turns each connection into a source of
 * datagrams. Every accepted socket is wrapped by CommunicationFactory, opened and given its own
 * DatagramReceiverStream, whose events are forwarded through DatagramReceived. A connection
 * becomes ActiveCOMM both when it is accepted and whenever it delivers a datagram, and each change
 * raises ClientAccepted, which TCPSender uses to choose where replies go. COMMList and allElements
 * are written by the accept thread and by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using EvmeLix;
using EvmeLix.Factories;
using NLog;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Helpers;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Carries the connection that just became active; COMM may be null when ActiveCOMM is cleared.
    /// </summary>
    public class CommArgs : EventArgs
    {
        public ICommunication COMM { get; set; }
    }

    public class TCPServerReceiver : IDatagramReceiver
    {
        public event EventHandler<DatagramArgs> DatagramReceived;

        public event EventHandler<CommArgs> ClientAccepted;

        private static Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public TcpListener Server { get; private set; }
        public int Port { get; set; }

        public List<ICommunication> COMMList { get; private set; } = new List<ICommunication>();
        ICommunication m_ActiveComm;

        /// <summary>
        /// Each entry keeps a connection, its receiver and the exact handler delegate attached to
        /// it, so the same delegate can be detached later.
        /// </summary>
        List<Tuple<ICommunication, DatagramReceiverStream, EventHandler<DatagramArgs>>> allElements = new List<Tuple<ICommunication, DatagramReceiverStream, EventHandler<DatagramArgs>>>();

        
        /// <summary>
        /// Aktywny puntk końcowy dla połączenia TCP
        /// </summary>
        public ICommunication ActiveCOMM
        {
            get => m_ActiveComm;
            // Adds a new connection to COMMList, and raises ClientAccepted only when the value
            // actually changes, so repeated datagrams from the same connection do not raise it
            // again.
            set
            {
                if (value != null && !COMMList.Contains(value))
                    COMMList.Add(value);
                if (m_ActiveComm != value)
                {
                    m_ActiveComm = value;
                    ClientAccepted?.Invoke(this, new CommArgs { COMM = value });
                }
            }
        }

        ManualResetEvent stopEv = new ManualResetEvent(false);

        public TCPServerReceiver(int port=5000)
        {
            Port = port;
         }

        /// <summary>
        /// A new stop event is created on each call and captured as ev, so each accept loop watches
        /// the event that belonged to its own Start call.
        /// </summary>
        public void Start()
        {
            stopEv = new ManualResetEvent(false);
            var ev = stopEv;
            ThreadPool.QueueUserWorkItem((w) =>
            {
                // The listener is created inside the work item; if starting it throws, the error
                // is logged and the work item ends with Server set but not listening.
                Server = new TcpListener(IPAddress.Any, Port);
                try
                {
                    Server.Start(10);
                }
                catch (Exception ex)
                {
                    logger.Log(LogLevel.Error, ex);
                    return;
                }
                // WaitOne(0) only polls the event, while AcceptSocket blocks until a client
                // arrives; Stop stops the listener and sets the event to end this loop.
                while (!ev.WaitOne(0,false))
                {
                    try
                    {
                        Socket client = Server.AcceptSocket();
                        if (client != null)
                        {
                            var comm = CommunicationFactory.CreateCommunication(client, ev);
                            var cdbg = CommunicationFactory.CreateCommunicationDebug(comm, 1, false);
                            cdbg.Open();
                            DatagramReceiverStream dtl = new DatagramReceiverStream(cdbg);

                            // Per-connection handler that makes its own connection active before
                            // forwarding, so the connection that most recently sent a datagram
                            // becomes the reply target.
                            EventHandler<DatagramArgs> dr = (s, e) =>
                            {
                                ActiveCOMM = cdbg;
                                DatagramReceived?.Invoke(s, e);
                            };
                            // Closed connections are cleaned up only here, when a new client is
                            // accepted.
                            if (allElements.Count > 0)
                            {
                                // Iterating backwards keeps the indexes still to be visited valid
                                // while entries are removed.
                                for (int i = allElements.Count - 1; i >= 0; i--)
                                {
                                    var element = allElements[i];
                                    if (!element.Item1.IsOpen)
                                    {
                                        element.Item2.DatagramReceived -= element.Item3;
                                        element.Item2.Dispose();
                                        element.Item1.Dispose();
                                        allElements.Remove(element);
                                    }
                                }
                                // Connections that are no longer open are disposed and removed
                                // from COMMList.
                                for (int i = COMMList.Count - 1; i >= 0; i--)
                                {
                                    var com = COMMList[i];
                                    if (com == null || !com.IsOpen)
                                    {
                                        com.Dispose();
                                        COMMList.Remove(com);
                                    }
                                }
                            }
                            allElements.Add(new Tuple<ICommunication, DatagramReceiverStream, EventHandler<DatagramArgs>>(cdbg, dtl, dr));
                            dtl.DatagramReceived += dr;
                            // The new client becomes active as soon as it is accepted, which
                            // raises ClientAccepted before it has sent anything.
                            ActiveCOMM = cdbg;
                        }
                        logger.Info("Zainicjalizowano polaczenie TCP");
                    }
                    catch (Exception ex)
                    {
                        logger.Log(LogLevel.Error, ex);
                    }
                }
            });
        }

        /// <summary>
        /// Does nothing unless Start has already created the listener.
        /// </summary>
        public void Stop()
        {
            if (Server != null)
            {
                Server.Stop();
                stopEv.Set();
                logger.Info("Zakonczono polaczenie TCP");
            }
        }

        /// <summary>
        /// Detaches and disposes every receiver, disposes every listed connection, clears both
        /// lists and then stops the listener.
        /// </summary>
        public void Dispose()
        {
            foreach (var comm in allElements)
            {
                comm.Item2.DatagramReceived -= comm.Item3;
                comm.Item2.Dispose();
            }
            foreach (var comm in COMMList)
                comm.Dispose();
            allElements.Clear();
            COMMList.Clear();
            Stop();
        }

        public override string ToString()
        {
            string res;
            if (ActiveCOMM != null)
                res = $"ActiveCOM: {ActiveCOMM.ToString()} Port: {Port.ToString()} Server: {Server.ToString()}";
            else
            {
                // When there is no active connection and building the text throws, for example
                // while Server is still null before Start, only the port is reported.
                try
                {
                    res = $"Port: {Port.ToString()} Server: {Server.ToString()}";
                }
                catch (Exception)
                {
                    res = $"Port: {Port.ToString()}";
                }
            }
            return res;
        }
    }
}
