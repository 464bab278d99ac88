using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using EvmeLix;
using EvmeLix.Factories;
using SmartGas;
using SmartGas.DatagramLayer;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Helpers;
using SmartGas.Objects;
using SmartGasMaster;
using Xunit;

namespace Embedded.Tests.SmartGasTests
{
    /// <summary>
    /// The master (SmartGasBase) talking to the meter stand-in stubs/SmartGasMeter, which runs the
    /// project's own simulator SlaveDevice.
    /// </summary>
    public sealed class MeterLinkTests : IDisposable
    {
        const string Key = "000102030405060708090A0B0C0D0E0F";
        const uint Serial = 4321;
        readonly Process meter;
        readonly int port;
        SmartGasBase master;

        public MeterLinkTests()
        {
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SmartGasMeter/bin/Release/net48/SmartGasMeter.exe"));
            meter = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" --tcp {port} --serial {Serial} --key {Key} --pass 3:777")
            { UseShellExecute = false, RedirectStandardOutput = true });
            meter.StandardOutput.ReadLine();
        }

        SmartGasBase Connect(bool encrypted = true, byte level = 0, uint pass = 0)
        {
            // The channel's reading BackgroundWorker would otherwise register with xunit's
            // synchronization context, which then waits for it before the test may end.
            SynchronizationContext.SetSynchronizationContext(null);
            master = new SmartGasBase();
            master.PacketFact.PrivateKey = SmartGasHelpers.GetPrivateKey(Key);
            master.PacketFact.Serial = Serial;
            master.PacketFact.SerialON = true;
            master.PacketFact.EncryptionON = encrypted;
            master.PacketFact.AccessLevelON = level > 0;
            master.PacketFact.AccessLevel = level;
            master.PacketFact.AccessPass = pass;
            master.TimeoutRetriesCfg.AckTimeout = TimeSpan.FromSeconds(5);
            var comm = CommunicationFactory.CreateCommunicationDebug(CommunicationFactory.CreateCommunication("127.0.0.1", port, InternetConnectionType.TCP, master.StopEvent));
            master.Connect(new DatagramsCommunication(comm, new DatagramReceiverStream(comm), new DatagramSenderStream(comm), DatagramCreationPolicy.Stream));
            Assert.True(master.IsConnected);
            return master;
        }

        public void Dispose()
        {
            if (master != null)
                master.Disconnect();
            if (!meter.HasExited)
                meter.Kill();
            meter.Dispose();
        }

        [Fact]
        public void Connect_ReadsObjectsFromTheMeter()
        {
            var sg = Connect();
            var info = sg.ObjSet.InfoObjGroup;
            Obj[] answer = sg.SmartGasSender.GetResponse(info.SERIAL_NBR.PreapareGetRequest(), sg.ObjSet.ClockObjGroup.TIME_ZONE_OFFSET.PreapareGetRequest());
            Assert.NotNull(answer);
            Assert.Equal(new[] { info.SERIAL_NBR.Id, sg.ObjSet.ClockObjGroup.TIME_ZONE_OFFSET.Id }, answer.Select(o => o.Id));
            Assert.Equal(Serial, info.SERIAL_NBR.Value);
            Assert.Equal(ObjErrorCode.OBJD_OK, info.SERIAL_NBR.LastOperation);
        }
    }
}
