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
        Process ptyMeter;
        readonly int port;
        SmartGasBase master;

        Embedded.Tests.EvmeLixUI.PtyPair pty;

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

        SmartGasBase Connect(bool encrypted = true, byte level = 0, uint pass = 0, ICommunication comm = null)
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
            comm = comm ?? CommunicationFactory.CreateCommunicationDebug(CommunicationFactory.CreateCommunication("127.0.0.1", port, InternetConnectionType.TCP, master.StopEvent));
            master.Connect(new DatagramsCommunication(comm, new DatagramReceiverStream(comm), new DatagramSenderStream(comm), DatagramCreationPolicy.Stream));
            Assert.True(master.IsConnected);
            return master;
        }

        public void Dispose()
        {
            if (master != null)
                master.Disconnect();
            foreach (var p in new[] { meter, ptyMeter })
                if (p != null)
                {
                    if (!p.HasExited)
                        p.Kill();
                    p.Dispose();
                }
            if (pty != null)
                pty.Dispose();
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
    
        [Fact]
        public void SerialLine_ReadsObjectsFromTheMeter()
        {
            pty = new Embedded.Tests.EvmeLixUI.PtyPair();
            string exe = meter.StartInfo.Arguments.Split('"')[1];
            ptyMeter = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" --pty {pty.B} --serial {Serial} --key {Key}")
            { UseShellExecute = false, RedirectStandardOutput = true });
            ptyMeter.StandardOutput.ReadLine();
            var sg = Connect(comm: CommunicationFactory.CreateCommunicationDebug(CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = pty.A, Baud = 115200 })));
            Obj[] answer = sg.SmartGasSender.GetResponse(sg.ObjSet.InfoObjGroup.SERIAL_NBR.PreapareGetRequest());
            Assert.NotNull(answer);
            Assert.Equal(Serial, sg.ObjSet.InfoObjGroup.SERIAL_NBR.Value);
        }

        [Fact]
        public void LargeAnswer_ComesInAcknowledgedDatagrams()
        {
            var sg = Connect();
            var protocol = sg.ObjSet.ProtocolParamsGroup;
            protocol.WDP_ARP.Value = (byte)AckPolicy.Every;
            Assert.NotNull(sg.SmartGasSender.GetResponse(protocol.WDP_ARP.PreaparePutRequest()));
            protocol.WPP_ACCESS_PERMISSIONS.Selections = new TableOption[] { new TBL_ACC_IDX(0, 99) };
            Obj[] answer = sg.SmartGasSender.GetResponse(protocol.WPP_ACCESS_PERMISSIONS.PreapareGetRequest());
            Assert.NotNull(answer);
            Assert.Equal(ObjErrorCode.OBJD_OK, protocol.WPP_ACCESS_PERMISSIONS.LastOperation);
            Assert.Equal(100, protocol.WPP_ACCESS_PERMISSIONS.ObjSaved.Count(r => r != null));
            var received = sg.Datagrams.Where(d => d.Direction == Dir.Received && d.Datagram.Header.DTG != null).ToArray();
            Assert.True(received.Length > 1);
            Assert.All(received, d => Assert.True(d.Datagram.Header.DTG.AR));
            Assert.Equal(received.Length, sg.Datagrams.Count(d => d.Direction == Dir.Sent && d.Datagram.IsAck));
        }

        [Fact]
        public void Write_RefusedWithoutTheLevelsPassword()
        {
            var sg = Connect(level: 3, pass: 777);
            var permissions = sg.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS;
            var tz = sg.ObjSet.ClockObjGroup.TIME_ZONE_OFFSET;
            var rows = SmartGasHelpers.CreatePrototypeTabObjects(permissions, tz.Id, tz.Id);
            rows.Item1[0][1].ValueStr = "3";
            permissions.Selections = rows.Item2;
            permissions.ObjSaved = rows.Item1.ToList();
            Assert.NotNull(sg.SmartGasSender.GetResponse(permissions.PreaparePutRequest()));
            Assert.Equal(ObjErrorCode.OBJD_OK, permissions.LastOperation);

            tz.Value = 4;
            sg.PacketFact.AccessPass = 778;
            sg.SmartGasSender.GetResponse(tz.PreaparePutRequest());
            Assert.Equal(ObjErrorCode.OBJD_ERR_ACCPASS_ERROR, tz.LastOperation);
            sg.PacketFact.AccessPass = 777;
            sg.SmartGasSender.GetResponse(tz.PreaparePutRequest());
            Assert.Equal(ObjErrorCode.OBJD_OK, tz.LastOperation);
        }
    }
}
