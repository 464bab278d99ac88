using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using EvmeLix;
using Xunit;

namespace Embedded.Tests.EvmeLixUI
{
    public class BluetoothSPTests
    {
        [Fact]
        public void BluetoothSP_ConnectsThroughStandInAndExchangesBytes()
        {
            var log = new List<string>();
            var echo = Peers.EchoServer(log);
            int port = ((IPEndPoint)echo.LocalEndpoint).Port;
            var bt = new global::EvmeLix.BluetoothSP.BluetoothSP("00:00:00:00:" + (port >> 8).ToString("X2") + ":" + (port & 0xFF).ToString("X2"), "1234", new ManualResetEvent(false));
            var changed = new List<DataAllArg>();
            bt.DataChanged += (s, e) => changed.Add(e);

            Assert.True(bt.Open());
            Assert.True(bt.IsOpen);
            bt.Write(Encoding.ASCII.GetBytes("hello"));
            var rx = new List<byte>();
            for (int i = 0; i < 100 && rx.Count < 5; i++)
            {
                rx.AddRange(bt.Read());
                Thread.Sleep(20);
            }
            Assert.Equal("hello", Encoding.ASCII.GetString(rx.ToArray()));
            Assert.Equal(new[] { DataDirection.Sended, DataDirection.Received }, new[] { changed[0].Direction, changed[changed.Count - 1].Direction });

            bt.Close();
            Assert.False(bt.IsOpen);
            echo.Stop();
        }

        [Fact]
        public void BluetoothSP_ClearDropsWhatCame_AStoppedReadLosesNothing()
        {
            var echo = Peers.EchoServer(new List<string>());
            int port = ((IPEndPoint)echo.LocalEndpoint).Port;
            var stop = new ManualResetEvent(false);
            var bt = new global::EvmeLix.BluetoothSP.BluetoothSP("00:00:00:00:" + (port >> 8).ToString("X2") + ":" + (port & 0xFF).ToString("X2"), "1234", stop);
            Assert.True(bt.Open());
            bt.Write(Encoding.ASCII.GetBytes("old"));
            Thread.Sleep(300);
            bt.ClearInBuffer();

            var buf = new byte[16];
            int read = -1;
            var reading = new Thread(() => read = bt.Read(buf, 0, buf.Length));
            reading.Start();
            Thread.Sleep(200);
            stop.Set();
            Assert.True(reading.Join(5000));
            Assert.Equal(0, read);
            stop.Reset();
            bt.Write(Encoding.ASCII.GetBytes("new"));
            var rx = new List<byte>();
            for (int i = 0; i < 100 && rx.Count < 3; i++)
            {
                rx.AddRange(bt.Read());
                Thread.Sleep(20);
            }
            Assert.Equal("new", Encoding.ASCII.GetString(rx.ToArray()));
            bt.Close();
            echo.Stop();
        }
    }
}
