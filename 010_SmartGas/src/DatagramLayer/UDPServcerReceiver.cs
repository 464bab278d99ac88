/*
 * Listens for UDP packets on Port and treats each packet as at most one datagram. Start binds the
 * socket on the calling thread and then reads on a thread-pool thread. Every packet is first
 * raised raw through DataReceived; a packet whose first byte is StartByte is then parsed whole and
 * raised as DatagramUDPArgs carrying the sender's endpoint. Unlike the stream receiver, nothing is
 * buffered across packets and no CRC16 is checked here.
 */
using NLog;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Helpers;
using System.IO;
using System.Linq;
using EvmeLix;

namespace SmartGas.DatagramLayer
{
    public class UDPServcerReceiver : IDatagramReceiver, IDataReceiver
    {
        public event EventHandler<DatagramArgs> DatagramReceived;
        public event EventHandler<EventArgs<byte[]>> DataReceived;
        private static Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public UdpClient Server { get; private set; }
        public int Port { get; set; }
               
        ManualResetEvent stopEv = new ManualResetEvent(false);

        public UDPServcerReceiver(int port=5000)
        {
            Port = port;
         }

        public void Start()
        {
            stopEv = new ManualResetEvent(false);
            var ev = stopEv;
            // Creating the client here means a failure to bind the port throws to the caller of
            // Start instead of inside the work item.
            Server = new UdpClient(Port);
            // Any address with port 0 is only a starting value; each Receive call overwrites it
            // with the sender of that packet.
            IPEndPoint aClient = new IPEndPoint(IPAddress.Any, 0);

            ThreadPool.QueueUserWorkItem((w) =>
            {
                // Receive blocks, so Stop closes the socket to end the pending call; the resulting
                // exception is logged and the loop then sees the set event.
                while (!ev.WaitOne(0, false))
                {
                    try
                    {
                        var receivedData = Server.Receive(ref aClient);
                        // This event is raised for every packet before any check on its length or
                        // first byte.
                        DataReceived?.Invoke(null, new EventArgs<byte[]>(receivedData));
                        logger.Info("Serwer UDP odebrał dane od " + aClient.ToString());

                        if (receivedData != null && receivedData.Length != 0)
                        {
                            if (receivedData.First() == DatagramReceiverStream.StartByte)
                            {
                                //odebrano dane wskazujące na rozpoczęcie datagramu
                                Datagram res = new Datagram(new DatagramHeaderStream(null));
                                using (MemoryStream ms = new MemoryStream(receivedData.ToArray()))
                                {
                                    // A payload that InitBinary rejects is dropped without a log
                                    // entry.
                                    if (res.InitBinary(ms))
                                    {
                                        EventArgs args = new DatagramUDPArgs(Dir.Received, res, DateTime.Now, aClient);
                                        DatagramReceived?.Invoke(this, (DatagramArgs)args);
                                    }
                                }
                            }
                            else
                            {
                                logger.Info("Dane odebrane nie zaczynają się od 0xFE: " + BitConverter.ToString(receivedData).Replace("-", ""));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is logged, and the loop continues with the
                        // next packet.
                        logger.Error(ex.Message);
                    }
                }
            });
        }

        /// <summary>
        /// Does nothing unless Start has created the socket.
        /// </summary>
        public void Stop()
        {
            if (Server != null)
            {
                Server.Close();
                stopEv.Set();
                logger.Info("Zakonczono polaczenie z odbiornikiem UDP");
            }
        }

        public void Dispose()
        {
            Stop();
        }

        public override string ToString()
        {
            return $"Port: {Port.ToString()} Server: {Server.ToString()}";
        }
    }
}
