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
    public abstract class MeterFixture : IDisposable
    {
        protected const string Key = "000102030405060708090A0B0C0D0E0F";
        protected const uint Serial = 4321;
        protected readonly Process meter;
        protected Process ptyMeter;
        SynchronizationContext context;
        readonly int port;
        SmartGasBase master;

        internal Embedded.Tests.EvmeLixUI.PtyPair pty;

        protected MeterFixture(string extraArgs)
        {
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SmartGasMeter/bin/Release/net48/SmartGasMeter.exe"));
            meter = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" --tcp {port} --serial {Serial} --key {Key} --pass 3:777 " + extraArgs)
            { UseShellExecute = false, RedirectStandardOutput = true });
            meter.StandardOutput.ReadLine();
        }

        protected SmartGasBase Connect(bool encrypted = true, byte level = 0, uint pass = 0, ICommunication comm = null)
        {
            // The channel's reading BackgroundWorker would otherwise register with xunit's
            // synchronization context, which then waits for it before the test may end.
            context = SynchronizationContext.Current;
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
            if (context != null)
                SynchronizationContext.SetSynchronizationContext(context);
        }

    }

    public class MeterLinkTests : MeterFixture
    {
        public MeterLinkTests() : base("")
        {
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

        [Fact]
        public void AccessPermissionsAndConfiguration_WrittenAndReadBackThroughTheViewModels()
        {
            var sg = Connect();
            var permissions = new SmartGas.AccessPrermissionsVM(sg);
            var tz = permissions.AccessLvls.First(a => a.Id == sg.ObjSet.ClockObjGroup.TIME_ZONE_OFFSET.Id);
            tz.IsChecked = true;
            tz.WriteLvl = 2;
            permissions.Send();
            var again = new SmartGas.AccessPrermissionsVM(sg);
            var tzAgain = again.AccessLvls.First(a => a.Id == tz.Id);
            tzAgain.IsChecked = true;
            again.Get();
            Assert.Equal(2, tzAgain.WriteLvl);
            Assert.Equal(0, tzAgain.ReadLvl);

            var config = new SmartGas.WinForms.MainModules.Configuration.ConfigurationVM(sg);
            Obj[] read = config.Get();
            Assert.NotNull(read);
            Assert.NotEmpty(read);
            // Archives the meter has not latched yet answer that they are not initialised.
            Assert.All(read, o => Assert.Equal(o is ILatched ? ObjErrorCode.OBJD_ERR_NOT_INITIALISED : ObjErrorCode.OBJD_OK, o.LastOperation));
            var changed = config.Model.Objects.OfType<ObjVal<byte>>().First(o => o.CanWrite);
            changed.Value = (byte)(changed.Value + 1);
            Assert.Equal(1, config.CountElementsToSend());
            config.Send();
            Assert.Equal(0, config.CountElementsToSend());
            byte sent = changed.Value;
            changed.Value = 0;
            config.Get();
            Assert.Equal(sent, changed.Value);
        }

        /// <summary>
        /// A CRS04 firmware file: the pages (address, length, bytes) of the bootloader and of the
        /// firmware, then the 32-byte trailer "CRS04", structure version and both headers; the CRC
        /// is that of the flash image XORed with 0xA1, as the upgrade checks it.
        /// </summary>
        static byte[] FirmwareFile(byte[] firmwareVersion, params byte[][] pages)
        {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            uint address = 0x8000;
            foreach (var page in pages)
            {
                bw.Write(address);
                bw.Write((ushort)page.Length);
                bw.Write(page);
                address += (uint)page.Length;
            }
            uint dataCount = (uint)ms.Length;
            bw.Write(System.Text.Encoding.ASCII.GetBytes("CRS04"));
            bw.Write((byte)1);
            bw.Write(new byte[] { 0, 0 }); bw.Write((ushort)0); bw.Write((ushort)256); bw.Write((ushort)0); bw.Write(0u);
            bw.Write(firmwareVersion); bw.Write(EvmeLix.GazModem.GazModemHelpers.CalculateCRC16(pages.SelectMany(p => p).Select(b => (byte)(b ^ 0xA1)).ToArray()));
            bw.Write((ushort)256); bw.Write((ushort)pages.Length); bw.Write(dataCount);
            return ms.ToArray();
        }

        [Fact]
        public void FirmwareUpgrade_SendsEveryPageToTheMeter()
        {
            var sg = Connect();
            var info = sg.ObjSet.InfoObjGroup;
            Assert.NotNull(sg.SmartGasSender.GetResponse(info.FIRMWARE_VERSION.PreapareGetRequest(), info.HARDWARE_VERSION.PreapareGetRequest()));
            var file = new SmartGas.FirmwareUpgrade.CRS04FirmwareFile();
            var rnd = new Random(1);
            var pages = Enumerable.Range(0, 3).Select(i => { var b = new byte[200]; rnd.NextBytes(b); return b; }).ToArray();
            using (var br = new BinaryReader(new MemoryStream(FirmwareFile(new byte[] { 1, 2, 3, 4 }, pages))))
                Assert.True(file.Init(br));
            var sent = new System.Collections.Generic.List<int>();
            SmartGas.FirmwareUpgrade.CRS04UpgradeResult result = null;
            var upgrade = new SmartGas.FirmwareUpgrade.CRS04UpgradeService { Device = sg, Firmware = file, MaxPageSize = 128, StopEvent = new ManualResetEvent(false) };
            upgrade.Progress += (s, e) => sent.Add(e.Data2);
            upgrade.UpgradeCompleted += (s, e) => result = e;
            upgrade.StartUpgradeSync();
            Assert.NotNull(result);
            Assert.True(result.OK, result.Exception?.ToString());
            Assert.NotEmpty(sent);
        }
    }

    /// <summary>
    /// The same link to a meter whose alarms, events and archives hold two days of data.
    /// </summary>
    public class MeterDataTests : MeterFixture
    {
        public MeterDataTests() : base("--data 3")
        {
        }

        [Fact]
        public void AlarmsAndPeriodicArchive_ReadThroughTheViewModels()
        {
            var sg = Connect();
            var alarms = new SmartGas.AlarmsVM(sg) { ItemsToGet = 10, Step = 5 };
            alarms.Get(false);
            Assert.NotNull(alarms.Source);
            Assert.Equal(20, alarms.Source.Length);

            // One record a gas day (from 6:00), each with its hourly growths.
            var vm = new SmartGas.WinForms.Client.ArchiveVM(new SmartGas.Archive.SmartGasPeriodicArchiveReceiver(sg), new SmartGas.Archive.ReadDataConfiguration(), true)
            { StartTime = DateTime.Now.AddDays(-4), StopTime = DateTime.Now };
            vm.Get();
            var archive = vm.ArchiveData;
            Assert.InRange(archive.Length, 3, 4);
            var csv = new MemoryStream();
            vm.GenerateRaport(csv, SmartGas.WinForms.Client.ArchivesRaportMode.Simple);
            Assert.Equal(archive.Length + 1, System.Text.Encoding.UTF8.GetString(csv.ToArray()).Trim().Split('\n').Length);
            Assert.All(archive, a => Assert.NotNull(a.Volume));
            Assert.True(archive.Zip(archive.Skip(1), (a, b) => a.Volume <= b.Volume).All(x => x));
        }

        [Fact]
        public void Schedule_WrittenAndReadBack()
        {
            var sg = Connect();
            var vm = new SmartGas.WinForms.MainModules.SchedulesVM(sg) { From = 0, To = 3 };
            Assert.NotNull(vm.Get());
            Assert.Equal(4, vm.Schedules.Length);
            vm.Schedules[2].Hour = 7;
            vm.Schedules[2].Minute = 30;
            Assert.All(vm.Send(), a => Assert.Equal(ObjErrorCode.OBJD_OK, a.LastOperation));

            var again = new SmartGas.WinForms.MainModules.SchedulesVM(sg) { From = 2, To = 2 };
            again.Get();
            Assert.Equal(7, again.Schedules[0].Hour);
            Assert.Equal(30, again.Schedules[0].Minute);
        }
    }
}
