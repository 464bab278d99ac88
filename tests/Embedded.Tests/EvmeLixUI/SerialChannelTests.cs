using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.Model;
using Xunit;

namespace Embedded.Tests.EvmeLixUI
{
    public class SerialChannelTests
    {
        [Fact]
        public void SerialChannel_ExchangesBytesWithDeviceOnPty()
        {
            using (var pty = new PtyPair())
            using (var dev = pty.OpenB(FileAccess.Read))
            using (var devOut = pty.OpenB(FileAccess.Write))
            {
                var comm = CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = pty.A, Baud = 19200, ReadTimeout = 2000 });
                var changed = new List<DataAllArg>();
                var received = new List<byte>();
                comm.DataChanged += (s, e) => changed.Add(e);
                comm.DataReceived += (s, e) => received.AddRange(e.Data);

                Assert.True(comm.Open());
                Assert.True(comm.IsOpen);
                Assert.Equal(19200, ((SerialPortSettings)comm.GetConfig()).Baud);

                comm.Write(Encoding.ASCII.GetBytes("PING"));
                var buf = new byte[4];
                int got = 0;
                while (got < 4) got += dev.Read(buf, got, 4 - got);
                Assert.Equal("PING", Encoding.ASCII.GetString(buf));

                devOut.Write(Encoding.ASCII.GetBytes("PONG!"), 0, 5);
                devOut.Flush();
                var rx = new byte[16];
                int n = comm.Read(rx, 2, 3);
                Thread.Sleep(100);
                var rest = comm.Read();
                Assert.Equal("PONG!", Encoding.ASCII.GetString(rx, 2, n) + Encoding.ASCII.GetString(rest));
                Assert.Equal("PONG!", Encoding.ASCII.GetString(received.ToArray()));
                Assert.Equal(DataDirection.Sended, changed[0].Direction);
                Assert.Equal(DataDirection.Received, changed.Last().Direction);

                // Nothing more comes: the blocking read ends after ReadTimeout with 0.
                comm.ReadTimeout = 200;
                Assert.Equal(0, comm.Read(rx, 0, 1));

                comm.Close();
                Assert.False(comm.IsOpen);
            }
        }

        [Fact]
        public void SerialChannel_OpenFailsOnMissingPort()
        {
            var comm = CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = "/tmp/evx-no-such-port" });
            Assert.False(comm.Open());
            Assert.False(comm.IsOpen);
        }

        [Fact]
        public void ModemChannel_EntersPinDialsExchangesAndHangsUp()
        {
            var log = new List<string>();
            var echo = Peers.EchoServer(log);
            using (var pty = new PtyPair())
            using (var line = pty.OpenB(FileAccess.Read))
            using (var lineOut = pty.OpenB(FileAccess.Write))
            {
                var modem = new ModemStandIn.Modem(line, lineOut, "127.0.0.1", ((IPEndPoint)echo.LocalEndpoint).Port, "1234");
                new Thread(modem.Run) { IsBackground = true }.Start();
                var stop = new ManualResetEvent(false);
                var comm = CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = pty.A, ReadTimeout = 3000 },
                    new ModemSettings { InitializationString = "AT&F", PIN = "1234", PhoneNumber = "48500000001" }, stop);

                Assert.True(comm.Open());
                comm.Read();
                comm.Write(Encoding.ASCII.GetBytes("frame"));
                var rx = new List<byte>();
                var buf = new byte[16];
                for (int i = 0; i < 20 && rx.Count < 5; i++)
                {
                    int n = comm.Read(buf, 0, buf.Length);
                    rx.AddRange(buf.Take(n));
                }
                Assert.Equal("frame", Encoding.ASCII.GetString(rx.ToArray()));

                comm.Close();
                Assert.False(comm.IsOpen);
                for (int i = 0; i < 40 && !log.Contains("<closed>"); i++) Thread.Sleep(50);
                Assert.Contains("<closed>", log);
                modem.Stop();
            }
            echo.Stop();
        }

        [Fact]
        public void ModemChannel_OpenFailsOnWrongPinOrNoCarrier()
        {
            using (var pty = new PtyPair())
            using (var line = pty.OpenB(FileAccess.Read))
            using (var lineOut = pty.OpenB(FileAccess.Write))
            {
                // Port 1 on this machine: nobody answers the call.
                var modem = new ModemStandIn.Modem(line, lineOut, "127.0.0.1", 1, "1234");
                new Thread(modem.Run) { IsBackground = true }.Start();
                var cfg = new SerialPortSettings { PortName = pty.A };

                var wrongPin = CommunicationFactorySerialPort.CreateCommunication(cfg, new ModemSettings { PIN = "0000", PhoneNumber = "1" }, null);
                Assert.False(wrongPin.Open());
                Assert.False(wrongPin.IsOpen);

                var noCarrier = CommunicationFactorySerialPort.CreateCommunication(cfg, new ModemSettings { PIN = "1234", PhoneNumber = "1" }, null);
                Assert.False(noCarrier.Open());
                Assert.False(noCarrier.IsOpen);
                modem.Stop();
            }
        }
    }
}
