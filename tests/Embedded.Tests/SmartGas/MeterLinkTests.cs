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
    /// The meter stand-in stubs/SmartGasMeter (the project's own simulator SlaveDevice) on a free
    /// TCP port of 127.0.0.1, one process for all tests of a class.
    /// </summary>
    public class MeterProcess : IDisposable
    {
        public const string Key = "000102030405060708090A0B0C0D0E0F";
        public const uint Serial = 4321;
        public static readonly string Exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SmartGasMeter/bin/Release/net48/SmartGasMeter.exe"));
        readonly Process process;

        public MeterProcess(string args)
        {
            process = Process.Start(new ProcessStartInfo("mono", $"\"{Exe}\" {args} --serial {Serial} --key {Key}")
            { UseShellExecute = false, RedirectStandardOutput = true });
            process.StandardOutput.ReadLine();
        }

        public static int FreePort()
        {
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.Dispose();
        }
    }

    public class TcpMeter : MeterProcess
    {
        public static readonly int MeterPort = FreePort();
        public TcpMeter() : base($"--tcp {MeterPort} --pass 3:777") { }
    }

    public class TcpMeterWithData : MeterProcess
    {
        public static readonly int MeterPort = FreePort();
        public TcpMeterWithData() : base($"--tcp {MeterPort} --data 45") { }
    }

    /// <summary>
    /// The master (SmartGasBase) talking to the meter stand-in.
    /// </summary>
    public abstract class MeterFixture : IDisposable
    {
        protected const string Key = MeterProcess.Key;
        protected const uint Serial = MeterProcess.Serial;
        protected MeterProcess ptyMeter;
        SynchronizationContext context;
        readonly int port;
        SmartGasBase master;

        internal Embedded.Tests.EvmeLixUI.PtyPair pty;

        protected MeterFixture(int port)
        {
            this.port = port;
        }

        protected SmartGasBase Connect(bool encrypted = true, byte level = 0, uint pass = 0, ICommunication comm = null, Action<SmartGasBase> prepare = null)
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
            prepare?.Invoke(master);
            comm = comm ?? CommunicationFactory.CreateCommunicationDebug(CommunicationFactory.CreateCommunication("127.0.0.1", port, InternetConnectionType.TCP, master.StopEvent));
            master.Connect(new DatagramsCommunication(comm, new DatagramReceiverStream(comm), new DatagramSenderStream(comm), DatagramCreationPolicy.Stream));
            Assert.True(master.IsConnected);
            return master;
        }

        public void Dispose()
        {
            if (master != null)
                master.Disconnect();
            if (ptyMeter != null)
                ptyMeter.Dispose();
            if (pty != null)
                pty.Dispose();
            if (context != null)
                SynchronizationContext.SetSynchronizationContext(context);
        }

    }

    public class MeterLinkTests : MeterFixture, IClassFixture<TcpMeter>
    {
        public MeterLinkTests(TcpMeter meter) : base(TcpMeter.MeterPort)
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
            ptyMeter = new MeterProcess($"--pty {pty.B}");
            var sg = Connect(comm: CommunicationFactory.CreateCommunicationDebug(CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = pty.A, Baud = 115200 })));
            Obj[] answer = sg.SmartGasSender.GetResponse(sg.ObjSet.InfoObjGroup.SERIAL_NBR.PreapareGetRequest());
            Assert.NotNull(answer);
            Assert.Equal(Serial, sg.ObjSet.InfoObjGroup.SERIAL_NBR.Value);
        }

        [Fact]
        public void Tcp_AnsweredBesideTheSerialLine()
        {
            pty = new Embedded.Tests.EvmeLixUI.PtyPair();
            int port = MeterProcess.FreePort();
            ptyMeter = new MeterProcess($"--tcp {port} --pty {pty.B}");
            Assert.True(SpinWait.SpinUntil(() => System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == port), 5000));
            var sg = Connect(comm: CommunicationFactory.CreateCommunicationDebug(CommunicationFactory.CreateCommunication("127.0.0.1", port, InternetConnectionType.TCP, new ManualResetEvent(false))));
            Assert.NotNull(sg.SmartGasSender.GetResponse(sg.ObjSet.InfoObjGroup.SERIAL_NBR.PreapareGetRequest()));
        }

        [Fact]
        public void Clock_Runs()
        {
            var sg = Connect();
            var clock = sg.ObjSet.ClockObjGroup.CLOCK;
            Assert.NotNull(sg.SmartGasSender.GetResponse(clock.PreapareGetRequest()));
            DateTime first = clock.Value;
            Thread.Sleep(3000);
            Assert.NotNull(sg.SmartGasSender.GetResponse(clock.PreapareGetRequest()));
            Assert.InRange((clock.Value - first).TotalSeconds, 2, 4.5);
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

        [Fact]
        public void FirmwareUpgrade_CorruptedImageRefused()
        {
            var sg = Connect();
            var info = sg.ObjSet.InfoObjGroup;
            Assert.NotNull(sg.SmartGasSender.GetResponse(info.FIRMWARE_VERSION.PreapareGetRequest(), info.HARDWARE_VERSION.PreapareGetRequest()));
            var pages = new[] { Enumerable.Range(0, 300).Select(i => (byte)i).ToArray() };
            byte[] data = FirmwareFile(new byte[] { 1, 2, 3, 4 }, pages);

            // A file whose image no longer gives its CRC is refused before the meter is asked.
            data[100] ^= 0x10;
            var file = new SmartGas.FirmwareUpgrade.CRS04FirmwareFile();
            using (var br = new BinaryReader(new MemoryStream(data)))
                Assert.True(file.Init(br));
            SmartGas.FirmwareUpgrade.CRS04UpgradeResult result = null;
            var upgrade = new SmartGas.FirmwareUpgrade.CRS04UpgradeService { Device = sg, Firmware = file, MaxPageSize = 128, StopEvent = new ManualResetEvent(false) };
            upgrade.UpgradeCompleted += (s, e) => result = e;
            upgrade.StartUpgradeSync();
            Assert.False(result.OK);
            Assert.Equal("błąd crc pliku", result.Exception.Message);

            // An image that reaches the meter damaged fails the meter's check of the confirmed CRC
            // until the page is sent again whole.
            var firmware = ((CRS04ObjSet)sg.ObjSet).CRS04TempGroup.FirmwareUpgrade2;
            var mode = new SmartGas.FirmwareUpgrade.FirmwareDef(SmartGas.FirmwareUpgrade.FirmwareMode.Firmware, TimeSpan.FromSeconds(2), TimeSpan.Zero, TimeSpan.FromSeconds(2), TimeSpan.Zero);
            var meter = new SmartGas.FirmwareUpgrade.CRS04SmartUpgradeV2(sg.SmartGasSender, firmware, mode, sg.StopEvent);
            ushort crc = EvmeLix.GazModem.GazModemHelpers.CalculateCRC16(pages[0].Select(b => (byte)(b ^ 0xA1)).ToArray());
            var damaged = (byte[])pages[0].Clone();
            damaged[7] ^= 1;
            Assert.True(meter.ClearFlashForNewFirmware());
            Assert.True(meter.SendFirmwareData(0x8000, damaged));
            Assert.False(meter.ExecuteFirmwareUpgrade(crc));
            Assert.Equal(ObjErrorCode.OBJD_ERR_WRONG_VALUE, firmware.LastOperation);
            Assert.True(meter.SendFirmwareData(0x8000, pages[0]));
            Assert.True(meter.ExecuteFirmwareUpgrade(crc));
        }

        [Fact]
        public void ConformanceTests_RunAgainstTheMeter()
        {
            var sg = Connect();
            var suite = new SmartGas.Tests.Base.TestSuite(sg);
            var chosen = suite.GetFlattenTests().Where(m => m.Id == 7 || m.Id == 19).ToArray();
            Assert.Equal(2, chosen.Length);
            var done = new System.Collections.Concurrent.ConcurrentBag<SmartGas.WinForms.HelpersUC.Base.TestModel>();
            var executor = new SmartGas.WinForms.HelpersUC.Base.TestExecutor();
            executor.TestCompleted += (s, e) => done.Add(e.Data);
            executor.StartAsync(sg, chosen);
            for (int i = 0; i < 300 && (done.Count < 2 || executor.IsActive); i++)
                Thread.Sleep(100);
            Assert.Equal(2, executor.Passed);
            Assert.All(chosen, m => Assert.Equal(SmartGas.WinForms.HelpersUC.Base.TestResultCode.Success, m.Result));
        }
    }

    /// <summary>
    /// The same link to a meter whose alarms, events and archives hold 45 days of data (one or two monthly records).
    /// </summary>
    public class MeterDataTests : MeterFixture, IClassFixture<TcpMeterWithData>
    {
        public MeterDataTests(TcpMeterWithData meter) : base(TcpMeterWithData.MeterPort)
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
        public void MonthlyArchive_ReadThroughTheReceiver()
        {
            // One record a month (latched on the 1st at 6:00), the same through the common archive
            // object and through the separate columns.
            var sg = Connect();
            int months = Enumerable.Range(0, 46).Select(i => DateTime.Today.AddDays(-i)).Count(d => d.Day == 1 && d.AddHours(6) <= DateTime.Now);
            SmartGas.Archive.ArchiveData[] Read(bool common)
            {
                var vm = new SmartGas.WinForms.Client.ArchiveVM(new SmartGas.Archive.SmartGasMonthlyArchiveReceiver(sg), new SmartGas.Archive.ReadDataConfiguration { isCommonObjUsed = common }, false)
                { StartTime = DateTime.Now.AddDays(-50), StopTime = DateTime.Now };
                vm.Get();
                return vm.ArchiveData;
            }
            var archive = Read(true);
            Assert.Equal(months, archive.Length);
            Assert.Equal(archive.Select(a => a.Volume), Read(false).Select(a => a.Volume));
            // Each record's daily growths add up to the rise of its volume since the record before
            // (the meter's counter started at 0).
            for (int i = 0; i < archive.Length; i++)
                Assert.InRange(archive[i].VolumeIncreases.Sum(x => x.Value) - (archive[i].Volume.Value - (i == 0 ? 0 : archive[i - 1].Volume.Value)), -0.05, 0.05);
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

        [Fact]
        public void Schedule2023_OnlyTheChangedFieldsWrittenAndReadBack()
        {
            var sg = Connect();
            var vm = new SmartGas.WinForms.MainModules.Schedules2023VM(sg) { From = 0, To = 3 };
            Assert.NotNull(vm.Get());
            Assert.Equal(4, vm.Schedules.Length);
            vm.Schedules[1].Hour = 9;
            vm.Schedules[1].Minute = 45;
            Assert.All(vm.Send(), a => Assert.Equal(ObjErrorCode.OBJD_OK, a.LastOperation));
            Assert.Throws<SmartGas.WinForms.MainModules.ExceptionNoDataToSend>(() => vm.Send());

            var again = new SmartGas.WinForms.MainModules.Schedules2023VM(sg) { From = 1, To = 1 };
            again.Get();
            Assert.Equal(9, again.Schedules[0].Hour);
            Assert.Equal(45, again.Schedules[0].Minute);
        }
    }
}
