using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using EGMTester;
using EGMTester.UI;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using GazModemEmulator;
using Xunit;

namespace Embedded.Tests.ObraLixTests
{
    /// <summary>
    /// CPT-04 E firmware upgrade and calibration against the GazModem emulator on 127.0.0.1 playing a
    /// CPT-04 E (firmware 1.0, bootloader 1.0, password 1234).
    /// </summary>
    public class CPT04ETests : IDisposable
    {
        readonly Emulator emu = new Emulator { Password = "1234", CPT04E = true };
        readonly ICommunication comm;
        readonly GazModemProtocol protocol;

        public CPT04ETests()
        {
            emu.Plate = new[] { "Producent", "CPT-04 E", "00321", "26", "1", "1.0", "1.0" };
            emu.Start();
            comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, new ManualResetEvent(false));
            Assert.True(comm.Open());
            protocol = new GazModemProtocol(comm, 1000, 0, 1, new GazModemProtocolSettings(), 0);
        }

        public void Dispose()
        {
            comm.Close();
            emu.Stop();
        }

        /// <summary>A firmware file: "CPT04Firmware", algorithm 0, versions, sizes and CRC16s, then gzip data.</summary>
        static byte[] FirmwareFile(string blVer, byte[] bl, string fwVer, byte[] fw)
        {
            var ms = new MemoryStream();
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write("CPT04Firmware".ToCharArray());
                bw.Write((byte)0);
                bw.Write(blVer); bw.Write(bl.Length); bw.Write(GazModemHelpers.CalculateCRC16(bl));
                bw.Write(fwVer); bw.Write(fw.Length); bw.Write(GazModemHelpers.CalculateCRC16(fw));
                var gz = new MemoryStream();
                using (var g = new GZipStream(gz, CompressionMode.Compress)) { g.Write(bl, 0, bl.Length); g.Write(fw, 0, fw.Length); }
                bw.Write(gz.ToArray());
            }
            return ms.ToArray();
        }

        static byte[] Image(int len, int seed)
        {
            return Enumerable.Range(0, len).Select(i => (byte)(i * 7 + seed)).ToArray();
        }

        CPT04EUpgradeService Service(CPT04EFirmwareFile file, ManualResetEvent stop)
        {
            return new CPT04EUpgradeService(stop)
            {
                DService = CPT04EUpgradeService.GetDevice(protocol, 1, "SERVICE", "1234", stop),
                GMDev = new GazModem2Device(protocol, 1),
                FirmwareFile = file,
                BufferLength = 100,
                InterFrameDelay = TimeSpan.FromMilliseconds(1),
                EveryAck = 1,
            };
        }

        [Fact]
        public void Upgrade_FromDirectory_WritesBootloaderAndFirmwareChecksCrcAndResets()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                var bl = Image(150, 1);
                var fw = Image(333, 2);
                File.WriteAllBytes(Path.Combine(dir, "old.bin"), FirmwareFile("1.0", bl, "1.5", Image(10, 3)));
                File.WriteAllBytes(Path.Combine(dir, "new.bin"), FirmwareFile("1.1", bl, "2.0", fw));
                var file = new CPT04eDirectoryFirmwareDetector(dir).GetTheMostRecentFirmwareFile();
                Assert.Equal(new Version(2, 0), file.FWVer);

                var stop = new ManualResetEvent(false);
                var upgrade = Service(file, stop);
                var progress = new List<string>();
                CompletedUpgradeArgs completed = null;
                upgrade.Progress += (s, e) => { if (!progress.Contains(e.Text)) progress.Add(e.Text); };
                upgrade.Completed += (s, e) => completed = e;

                var plates = upgrade.Start();

                Assert.Null(completed.Error);
                Assert.Equal("CPT-04 E", plates.Item2.DeviceType);
                Assert.Equal(bl, emu.BootloaderImage.ToArray());
                Assert.Equal(fw, emu.FirmwareImage.ToArray());
                Assert.Equal(2, emu.FirmwareChecks);
                Assert.Equal(2, emu.SystemResets);
                Assert.Equal(new[] { "Odczyt tabliczki urządzenia", "Wgrywanie programu", "Weryfikacja programu", "Resetowanie urządzenia", "Oczekiwanie na urządzenie" }, progress);
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void Upgrade_FromHttp_SkipsOlderPartsAndStopsWhenCrcCheckIsRefused()
        {
            var fw = Image(200, 5);
            var bin = FirmwareFile("1.0", Image(50, 1), "3.0", fw);
            var listener = new HttpListener();
            int port = new Random().Next(20000, 40000);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var server = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var ctx = listener.GetContext();
                        var body = ctx.Request.Url.AbsolutePath.EndsWith(".bin") ? bin : Encoding.UTF8.GetBytes("Zmiany 3.0");
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            server.Start();
            var cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetTempPath();
            CPT04EFirmwareFile file;
            try
            {
                file = new CPT04eFirmwareDetector("http://127.0.0.1:" + port + "/CPT-04E_FIRMWARE.bin").GetFirmwareFile();
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                listener.Stop();
            }
            Assert.Equal(new Version(3, 0), file.FWVer);
            Assert.Equal("Zmiany 3.0", file.Desc);

            // The bootloader (1.0) is not newer than the device's, so only the firmware goes.
            var upgrade = Service(file, new ManualResetEvent(false));
            Assert.NotNull(upgrade.Start());
            Assert.Empty(emu.BootloaderImage);
            Assert.Equal(fw, emu.FirmwareImage.ToArray());

            // With a wrong password the device refuses the CRC check, and there is no reset.
            var bad = Service(file, new ManualResetEvent(false));
            bad.ForceUpgradeFW = true;
            bad.DService = CPT04EUpgradeService.GetDevice(protocol, 1, "SERVICE", "0000", new ManualResetEvent(false));
            CompletedUpgradeArgs completed = null;
            bad.Completed += (s, e) => completed = e;
            bad.Start();
            Assert.Equal("Dane autoryzacyjne (użytkownik lub hasło) są nieprawidłowe", completed.Error);
            Assert.Equal(1, emu.SystemResets);
        }

        [Fact]
        public void Calibration_ConstHFProtectionErasuresAndReset()
        {
            var calib = new DeviceCalibGMProtocol(protocol, 1, "SERVICE", "1234");
            Assert.Equal(1000u, calib.ReadCalib(new CalibStructProtocol<CALIB_ConstHF>(CalibStructCode.CALIB_ConstHF)).ConstHF);

            var rec = new CALIB_ConstHF { ConstHF = 2500 };
            Assert.True(calib.WriteCalib(new CalibStructProtocol<CALIB_ConstHF>(CalibStructCode.CALIB_ConstHF, new CALIB_DataStruct<CALIB_ConstHF>(rec))));
            Assert.Equal(2500u, emu.ConstHF);

            Assert.True(calib.ProtectCalib());
            Assert.True(calib.CheckProtectCalib());
            Assert.False(calib.WriteCalib(new CalibStructProtocol<CALIB_ConstHF>(CalibStructCode.CALIB_ConstHF, new CALIB_DataStruct<CALIB_ConstHF>(rec))));
            Assert.True(calib.UnprotectCalib());
            Assert.False(calib.CheckProtectCalib());

            Assert.True(calib.EraseEvents());
            Assert.True(calib.EraseDRO());
            Assert.True(calib.EraseDiagnosticData(false));
            Assert.Equal(new byte[] { 10, 12, 8 }, emu.CalibActions);
            Assert.True(calib.SystemReset());
            Assert.Equal(1, emu.SystemResets);

            Assert.False(new DeviceCalibGMProtocol(protocol, 1, "SERVICE", "0000").EraseEvents());

            // The metrological and technological access codes are not in the code: the request
            // cannot even be built.
            Assert.ThrowsAny<Exception>(() => calib.ReadCalib(new CalibStructProtocol<CALIB_Metrological>(CalibStructCode.CalibMetrological)));
            Assert.ThrowsAny<Exception>(() => calib.ReadCalib(new CalibStructProtocol<CALIB_Technological>(CalibStructCode.CalibTechnological)));
        }

        [Fact]
        public void KeyRequest_IsRefused()
        {
            var root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", ".."));
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libutility.so")))
            {
                var p = Process.Start(new ProcessStartInfo("sh", "\"" + Path.Combine(root, "stubs", "utility", "build.sh") + "\" \"" + AppDomain.CurrentDomain.BaseDirectory + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
                Assert.True(p.WaitForExit(30000));
            }
            var ex = Assert.Throws<Exception>(() => new KeyGenerator().CreateKey("00321"));
            Assert.Equal("Bład generowania klucza", ex.Message);
        }
    }
}
