using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using EvmeLix;
using EvmeLix.Factories;
using Xunit;

namespace Embedded.Tests.EvmeLixTests
{
    /// <summary>
    /// Socket channels, their wrappers and the request/answer engine against peers on 127.0.0.1.
    /// </summary>
    public class ChannelTests
    {
        internal static bool WaitFor(Func<bool> cond, int ms = 3000)
        {
            var sw = Stopwatch.StartNew();
            while (!cond()) { if (sw.ElapsedMilliseconds > ms) return false; Thread.Sleep(5); }
            return true;
        }

        internal static byte[] ReadFrom(ICommunication comm, int count)
        {
            var got = new List<byte>();
            WaitFor(() => { got.AddRange(comm.Read()); return got.Count >= count; });
            return got.ToArray();
        }

        internal static byte[] ReadFrom(NetworkStream s, int count)
        {
            var buf = new byte[count]; int n = 0;
            s.ReadTimeout = 3000;
            while (n < count) { int r = s.Read(buf, n, count - n); if (r == 0) break; n += r; }
            return buf.Take(n).ToArray();
        }

        internal static TcpListener Listen(out int port)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            return l;
        }

        [Fact]
        public void TcpClient_OpensWritesReadsRaisesEventsAndCloses()
        {
            int port;
            var listener = Listen(out port);
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", port, InternetConnectionType.TCP, new ManualResetEvent(false));
            var events = new List<DataAllArg>();
            var rx = new List<byte>(); var tx = new List<byte>();
            comm.DataReceived += (s, e) => rx.AddRange(e.Data);
            comm.DataSended += (s, e) => tx.AddRange(e.Data);
            comm.DataChanged += (s, e) => events.Add(e);
            Assert.True(comm.Open());
            Assert.Equal("TCP: 127.0.0.1:" + port, comm.Info);
            using (var peer = listener.AcceptTcpClient())
            {
                comm.Write(new byte[] { 1, 2, 3, 4 }, 1, 2);
                Assert.Equal(new byte[] { 2, 3 }, ReadFrom(peer.GetStream(), 2));
                peer.GetStream().Write(new byte[] { 9, 8, 7 }, 0, 3);
                Assert.Equal(new byte[] { 9, 8, 7 }, ReadFrom(comm, 3));
            }
            Assert.Equal(new byte[] { 9, 8, 7 }, rx);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, tx);
            Assert.Equal(DataDirection.Sended, events[0].Direction);
            Assert.Equal(DataDirection.Received, events.Last().Direction);
            comm.Close();
            Assert.False(comm.IsOpen);
            listener.Stop();
        }

        [Fact]
        public void TcpClient_OpenFailsWithoutPeer()
        {
            int port;
            Listen(out port).Stop();
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", port, InternetConnectionType.TCP, new ManualResetEvent(false));
            Assert.False(comm.Open());
            Assert.False(comm.IsOpen);
        }

        [Fact]
        public void UdpClient_ExchangesDatagramsWithPeer()
        {
            using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int port = ((IPEndPoint)peer.Client.LocalEndPoint).Port;
                var comm = CommunicationFactory.CreateCommunication("127.0.0.1", port, InternetConnectionType.UDP, null);
                Assert.True(comm.Open());
                comm.Write(new byte[] { 0x68, 0x16 });
                var from = new IPEndPoint(IPAddress.Any, 0);
                peer.Client.ReceiveTimeout = 3000;
                Assert.Equal(new byte[] { 0x68, 0x16 }, peer.Receive(ref from));
                peer.Send(new byte[] { 5, 6 }, 2, from);
                Assert.Equal(new byte[] { 5, 6 }, ReadFrom(comm, 2));
                comm.Close();
                Assert.False(comm.IsOpen);
            }
        }

        [Fact]
        public void ServerChannels_AcceptedSocketsExchangeAndClose()
        {
            int port;
            var listener = Listen(out port);
            foreach (var cts04 in new[] { false, true })
            {
                using (var peer = new TcpClient("127.0.0.1", port))
                {
                    var sock = listener.AcceptSocket();
                    var comm = cts04 ? CommunicationFactory.CreateCommunicationCTS04(sock, new ManualResetEvent(false))
                                     : CommunicationFactory.CreateCommunication(sock, new ManualResetEvent(false));
                    Assert.True(comm.Open());
                    Assert.True(comm.IsOpen);
                    peer.GetStream().Write(new byte[] { 0x63, 1 }, 0, 2);
                    Assert.Equal(new byte[] { 0x63, 1 }, ReadFrom(comm, 2));
                    comm.Write(new byte[] { 0x10 });
                    Assert.Equal(new byte[] { 0x10 }, ReadFrom(peer.GetStream(), 1));
                    // The channel notices the peer going away.
                    peer.Close();
                    Assert.True(WaitFor(() => !comm.IsOpen));
                    comm.Close();
                }
            }
            listener.Stop();
        }

        [Fact]
        public void UdpServer_ReadsIntoCallerBufferAndWritesSlice()
        {
            using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                var serverEp = (IPEndPoint)server.Client.LocalEndPoint;
                var comm = new UDPServerComm(server, (IPEndPoint)peer.Client.LocalEndPoint, new byte[] { 1 });
                Assert.True(comm.Open());
                peer.Send(new byte[] { 7, 8, 9 }, 3, serverEp);
                Assert.True(WaitFor(() => server.Available > 0));
                var buf = new byte[5];
                Assert.Equal(3, comm.Read(buf, 2, 3));
                Assert.Equal(new byte[] { 0, 0, 7, 8, 9 }, buf);
                comm.Write(new byte[] { 1, 2, 3, 4 }, 1, 2);
                var from = new IPEndPoint(IPAddress.Any, 0);
                peer.Client.ReceiveTimeout = 3000;
                Assert.Equal(new byte[] { 2, 3 }, peer.Receive(ref from));
                comm.Close();
                Assert.False(comm.IsOpen);
            }
        }

        [Fact]
        public void CommunicationDebug_ReadsThroughReaderAndReportsBothDirections()
        {
            int port;
            var listener = Listen(out port);
            var inner = CommunicationFactory.CreateCommunication("127.0.0.1", port, InternetConnectionType.TCP, new ManualResetEvent(false));
            var dbg = CommunicationFactory.CreateCommunicationDebug(inner, 1, true);
            var events = new List<DataAllArg>();
            dbg.DataChanged += (s, e) => { lock (events) events.Add(e); };
            Assert.True(dbg.Open());
            using (var peer = listener.AcceptTcpClient())
            {
                dbg.Write(new byte[] { 0xAA });
                Assert.Equal(new byte[] { 0xAA }, ReadFrom(peer.GetStream(), 1));
                peer.GetStream().Write(new byte[] { 1, 2, 3 }, 0, 3);
                var buf = new byte[3];
                dbg.ReadTimeout = 3000;
                int n = 0;
                while (n < 3) n += dbg.Read(buf, n, 3 - n);
                Assert.Equal(new byte[] { 1, 2, 3 }, buf);
            }
            lock (events)
            {
                Assert.Contains(events, e => e.Direction == DataDirection.Sended && e.Data.SequenceEqual(new byte[] { 0xAA }));
                Assert.Equal(new byte[] { 1, 2, 3 }, events.Where(e => e.Direction == DataDirection.Received).SelectMany(e => e.Data).ToArray());
            }
            dbg.Close();
            Assert.False(dbg.IsOpen);
            listener.Stop();
        }

        /// <summary>A peer that answers each byte it gets with the byte <paramref name="map"/> gives.</summary>
        static Thread EchoPeer(TcpListener listener, Func<byte, byte> map, ManualResetEvent stop)
        {
            var t = new Thread(() =>
            {
                using (var c = listener.AcceptTcpClient())
                {
                    var s = c.GetStream(); var b = new byte[256];
                    while (!stop.WaitOne(0))
                    {
                        if (c.Available == 0) { Thread.Sleep(2); continue; }
                        int n = s.Read(b, 0, b.Length);
                        s.Write(b.Take(n).Select(map).ToArray(), 0, n);
                    }
                }
            }) { IsBackground = true };
            t.Start();
            return t;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WriterReaderAnalyzer_CompareEchoWithWhatWasSent(bool corrupt)
        {
            int port;
            var listener = Listen(out port);
            var stop = new ManualResetEvent(false);
            var peer = EchoPeer(listener, b => corrupt ? (byte)(b ^ 0xFF) : b, stop);
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", port, InternetConnectionType.TCP, stop);
            Assert.True(comm.Open());
            var writer = CommunicationAnalyzerFactory.GetWriter(comm, () => new byte[] { 0x55, 0xAA }, TimeSpan.FromMilliseconds(20));
            var reader = CommunicationAnalyzerFactory.GetReader(comm, false, 1);
            var analyzer = CommunicationAnalyzerFactory.GetAnalyzer(writer, reader);
            int ok = 0; AnalyzerArgs err = null;
            analyzer.AnalysisOK += (s, e) => ok++;
            analyzer.ErrorOccured += (s, e) => err = e;
            analyzer.Start();
            Assert.True(analyzer.IsAnalyzing);
            Assert.True(WaitFor(() => corrupt ? err != null : ok >= 3));
            analyzer.Stop();
            if (corrupt) Assert.Equal(ErrorCode.WrongValue, err.Code);
            else Assert.Null(err);
            stop.Set();
            peer.Join(2000);
            listener.Stop();
        }

        [Fact]
        public void KeepAlive_SendsZeroOnlyAfterSilence()
        {
            int port;
            var listener = Listen(out port);
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", port, InternetConnectionType.TCP, new ManualResetEvent(false));
            Assert.True(comm.Open());
            using (var peer = listener.AcceptTcpClient())
            {
                var ka = new CommunicationKeepAlive(comm, TimeSpan.FromMilliseconds(300));
                ka.Start();
                Assert.True(ka.IsBusy);
                var s = peer.GetStream();
                for (int i = 0; i < 4; i++) { Thread.Sleep(100); comm.Write(new byte[] { 0x41 }); }
                Assert.Equal(new byte[] { 0x41, 0x41, 0x41, 0x41 }, ReadFrom(s, 4));
                Assert.Equal(new byte[] { 0x00 }, ReadFrom(s, 1));
                ka.Stop();
                Assert.False(ka.IsBusy);
            }
            comm.Close();
            listener.Stop();
        }

        [Fact]
        public void StringProtocol_ReturnsAnswerOrNullAfterRetries()
        {
            int port;
            var listener = Listen(out port);
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", port, InternetConnectionType.TCP, new ManualResetEvent(false));
            var prot = new DataProtocolStringBase(comm, 300, 2, 0, new byte[] { 0x0D, 0x0A });
            Assert.True(comm.Open());
            using (var peer = listener.AcceptTcpClient())
            {
                var s = peer.GetStream();
                var answering = new Thread(() =>
                {
                    Assert.Equal("AT\r\n", System.Text.Encoding.ASCII.GetString(ReadFrom(s, 4)));
                    s.Write(System.Text.Encoding.ASCII.GetBytes("OK\r\nrest"), 0, 8);
                });
                answering.Start();
                var ans = prot.Send(new StringFrame("AT\r\n"), true);
                answering.Join();
                Assert.Equal("OK\r\n", ans.Command);

                // The peer stays silent: the request goes out 1 + 2 retries times, then null.
                int errors = 0;
                prot.Error += (o, e) => errors++;
                var sw = Stopwatch.StartNew();
                Assert.Null(prot.Send(new StringFrame("ATI\r\n"), true));
                Assert.True(sw.ElapsedMilliseconds >= 3 * 300);
                Assert.Equal("ATI\r\nATI\r\nATI\r\n", System.Text.Encoding.ASCII.GetString(ReadFrom(s, 15)));
                Assert.True(errors >= 3);
            }
            comm.Close();
            listener.Stop();
        }
        [Fact]
        public void CMBDiagProtocol_TakesThe24ByteDiagnosticFrameFromTheReply()
        {
            int port;
            var listener = Listen(out port);
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", port, InternetConnectionType.TCP, new ManualResetEvent(false));
            var prot = new CMBDiagProtocol(comm, 500, 0, 0);
            Assert.True(comm.Open());
            using (var peer = listener.AcceptTcpClient())
            {
                var s = peer.GetStream();
                var diag = System.Text.Encoding.ASCII.GetBytes("DGL").Concat(Enumerable.Range(1, 21).Select(i => (byte)i)).ToArray();
                var answering = new Thread(() =>
                {
                    ReadFrom(s, 4);
                    var reply = new byte[] { 0x0D, 0x0A, (byte)'D', (byte)'G' }.Concat(diag).ToArray();
                    s.Write(reply, 0, 10);
                    Thread.Sleep(50);
                    s.Write(reply, 10, reply.Length - 10);
                });
                answering.Start();
                var ans = prot.Send(new global::EvmeLix.Frames.TestRawFrame(System.Text.Encoding.ASCII.GetBytes("DIAG")), true);
                answering.Join();
                Assert.Equal(diag, ans.RawFrame);
            }
            comm.Close();
            listener.Stop();
        }
    }
}
